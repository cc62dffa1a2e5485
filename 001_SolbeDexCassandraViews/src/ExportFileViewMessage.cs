/*
 * Carries one status update from a file export to the code that displays it, built only through
 * static factories or the public message-and-error constructor. The factories start from the
 * private constructor, which empties the string fields. Each then sets the fields and the single
 * flag its kind needs: plain, error, important, per-table state, or row progress. All setters are
 * private, so callers only read the result.
 */
namespace SolbeDex.Cassandra.Views
{
    public class ExportFileViewMessage
    {
        /// <summary>
        /// Set only by CreateState and CreateProgress; other kinds keep it empty, or null when
        /// built by the public constructor.
        /// </summary>
        private string tableName;
        /// <summary>
        /// Row counts stay zero for every kind except progress messages.
        /// </summary>
        private long processedRows;
        private long totalRows;
        private bool isProgress;
        private string message;
        private bool isImportant;
        private bool isError;
        private string state;
        private bool isState;

        /// <summary>
        /// Fields that a factory leaves untouched then read as empty strings rather than null.
        /// </summary>
        private ExportFileViewMessage()
        {
            SetTableName(string.Empty);
            SetMessage(string.Empty);
            SetState(string.Empty);
        }

        /// <summary>
        /// Does not chain to the private constructor, so TableName and State remain null rather
        /// than empty.
        /// </summary>
        public ExportFileViewMessage(string message, bool isError)
        {
            SetMessage(message);
            SetIsError(isError);
        }

        public static ExportFileViewMessage CreateMessage(string message)
        {
            var _m = new ExportFileViewMessage();
            _m.SetMessage(message);
            return _m;
        }

        public static ExportFileViewMessage CreateError(string message)
        {
            var _m = new ExportFileViewMessage();
            _m.SetMessage(message);
            _m.SetIsError(true);
            return _m;
        }

        public static ExportFileViewMessage CreateImportantMessage(string message)
        {
            var _m = new ExportFileViewMessage();
            _m.SetMessage(message);
            _m.SetIsImportant(true);
            return _m;
        }

        /// <summary>
        /// CreateState("t", "started") gives IsState true, TableName "t", zero row counts and an
        /// empty Message.
        /// </summary>
        public static ExportFileViewMessage CreateState(string tableName, string state)
        {
            var _m = new ExportFileViewMessage();
            _m.SetTableName(tableName);
            _m.SetState(state);
            _m.SetIsState(true);
            return _m;
        }

        /// <summary>
        /// processedDocs and documentsCount are stored as ProcessedRows and TotalRows exactly as
        /// passed. CreateProgress("t", 250, 1000) yields IsProgress true with 250 and 1000.
        /// </summary>
        public static ExportFileViewMessage CreateProgress(string tableName, long processedDocs, long documentsCount)
        {
            var _m = new ExportFileViewMessage();
            _m.SetTableName(tableName);
            _m.SetProcessedRows(processedDocs);
            _m.SetTotalRows(documentsCount);
            _m.SetIsProgress(true);
            return _m;
        }

        public string TableName
        {
            get
            {
                return this.tableName;
            }
        }

        /// <summary>
        /// Private, so a message cannot be changed after a factory returns it.
        /// </summary>
        private void SetTableName(string value)
        {
            this.tableName = value;
        }

        public long ProcessedRows
        {
            get
            {
                return this.processedRows;
            }
        }

        private void SetProcessedRows(long value)
        {
            this.processedRows = value;
        }

        public long TotalRows
        {
            get
            {
                return this.totalRows;
            }
        }

        private void SetTotalRows(long value)
        {
            this.totalRows = value;
        }

        public bool IsProgress
        {
            get
            {
                return this.isProgress;
            }
        }

        private void SetIsProgress(bool value)
        {
            this.isProgress = value;
        }

        public string Message
        {
            get
            {
                return this.message;
            }
        }

        private void SetMessage(string value)
        {
            this.message = value;
        }

        public bool IsImportant
        {
            get
            {
                return this.isImportant;
            }
        }

        private void SetIsImportant(bool value)
        {
            this.isImportant = value;
        }

        public bool IsError
        {
            get
            {
                return this.isError;
            }
        }

        private void SetIsError(bool value)
        {
            this.isError = value;
        }

        public string State
        {
            get
            {
                return this.state;
            }
        }

        private void SetState(string value)
        {
            this.state = value;
        }

        public bool IsState
        {
            get
            {
                return this.isState;
            }
        }

        private void SetIsState(bool value)
        {
            this.isState = value;
        }
    }
}
