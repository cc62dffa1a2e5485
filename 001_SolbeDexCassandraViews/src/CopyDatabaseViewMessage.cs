/*
 * Carries one status update from a database copy to the code that displays it, as an object that
 * cannot change once built and whose kind is marked by a flag. The static factories build each
 * kind: a plain message, an error, an important message, a per-keyspace state change, or a
 * progress report with processed and total table counts. Each factory starts from the private
 * constructor, which makes all string fields empty. It then sets only the fields its kind needs,
 * through private setters.
 */
namespace SolbeDex.Cassandra.Views
{
    public class CopyDatabaseViewMessage
    {
        private string keyspaceName;
        /// <summary>
        /// Filled, together with tablesCount, only by CreateProgress; every other kind of message
        /// leaves both at zero.
        /// </summary>
        private long processedTables;
        private long tablesCount;
        private string copyDataStatus;
        /// <summary>
        /// Each factory sets at most one of isProgress, isImportant, isError and isState, and a
        /// CreateMessage result has all four false.
        /// </summary>
        private bool isProgress;
        private string message;
        private bool isImportant;
        private bool isError;
        private string state;
        private bool isState;

        /// <summary>
        /// Fields that a factory does not set then read as empty strings rather than null.
        /// </summary>
        private CopyDatabaseViewMessage()
        {
            SetKeyspaceName(string.Empty);
            SetMessage(string.Empty);
            SetState(string.Empty);
            SetCopyDataStatus(string.Empty);
        }

        /// <summary>
        /// This constructor does not chain to the private one, so KeyspaceName, State and
        /// CopyDataStatus stay null here, not empty. With isError false, the result differs from a
        /// CreateMessage result only in those nulls.
        /// </summary>
        public CopyDatabaseViewMessage(string message, bool isError)
        {
            SetMessage(message);
            SetIsError(isError);
        }

        public static CopyDatabaseViewMessage CreateMessage(string message)
        {
            var _m = new CopyDatabaseViewMessage();
            _m.SetMessage(message);
            return _m;
        }

        public static CopyDatabaseViewMessage CreateError(string message)
        {
            var _m = new CopyDatabaseViewMessage();
            _m.SetMessage(message);
            _m.SetIsError(true);
            return _m;
        }

        public static CopyDatabaseViewMessage CreateImportantMessage(string message)
        {
            var _m = new CopyDatabaseViewMessage();
            _m.SetMessage(message);
            _m.SetIsImportant(true);
            return _m;
        }

        /// <summary>
        /// State messages carry no counts: CreateState("ks", "done") gives IsState true,
        /// ProcessedTables and TablesCount 0, and an empty Message.
        /// </summary>
        public static CopyDatabaseViewMessage CreateState(string keyspaceName, string state)
        {
            var _m = new CopyDatabaseViewMessage();
            _m.SetKeyspaceName(keyspaceName);
            _m.SetState(state);
            _m.SetIsState(true);
            return _m;
        }

        /// <summary>
        /// The counts are stored as given, so CreateProgress("ks", 3, 10, s) yields IsProgress
        /// true, ProcessedTables 3, TablesCount 10 and an empty Message. A display can derive "3 of
        /// 10 tables" from these itself.
        /// </summary>
        public static CopyDatabaseViewMessage CreateProgress(string keyspaceName, long processedTables, long tablesCount, string copyDataStatus)
        {
            var _m = new CopyDatabaseViewMessage();
            _m.SetKeyspaceName(keyspaceName);
            _m.SetProcessedTables(processedTables);
            _m.SetTablesCount(tablesCount);
            _m.SetCopyDataStatus(copyDataStatus);
            _m.SetIsProgress(true);
            return _m;
        }

        public string KeyspaceName
        {
            get
            {
                return this.keyspaceName;
            }
        }

        /// <summary>
        /// The setters are private, so only the constructors and factories write fields and a
        /// returned message stays as built.
        /// </summary>
        private void SetKeyspaceName(string value)
        {
            this.keyspaceName = value;
        }

        public long ProcessedTables
        {
            get
            {
                return this.processedTables;
            }
        }

        private void SetProcessedTables(long value)
        {
            this.processedTables = value;
        }

        public long TablesCount
        {
            get
            {
                return this.tablesCount;
            }
        }

        private void SetTablesCount(long value)
        {
            this.tablesCount = value;
        }

        public string CopyDataStatus
        {
            get
            {
                return this.copyDataStatus;
            }
        }

        private void SetCopyDataStatus(string value)
        {
            this.copyDataStatus = value;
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
