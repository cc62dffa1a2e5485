/*
 * Declares the file import wizard. The presenter sets the file type and reads that type's source
 * settings (CSV, JSON or Excel). It then shows a preview and maps file columns onto table columns,
 * and reports progress with PrintMessage and PrintError. Changes to the file type and edits to the
 * column mapping come back through OnFileTypeChanged and OnColumnChanged.
 */
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;
using System.Collections;
using System.Collections.Generic;

namespace SolbeDex.Cassandra.Views
{
    public delegate void ImportFileViewFileTypeChangedDelegate(ImportFileViewFileType fileType);
    /// <summary>
    /// Carries the file field, the data type chosen for it, the target table column, and whether to
    /// create a new column for the field.
    /// </summary>
    public delegate void ImportFileViewColumnChangedEvent(ImportFileViewField fileColumn, string dataType, string tableColumn, bool createNewColumn);
    public interface IImportFileView : IWindowView
    {
        void SelectPage(ImportFileViewPage page);
        void ImportStared();
        void PrintMessage(string message, bool important);
        void PrintError(string error);
        void SetFilePreview(List<List<string>> preview);
        /// <summary>
        /// Pairs the file fields with the table's column names so each field can be mapped to a
        /// column.
        /// </summary>
        void SetColumns(List<ImportFileViewField> fields, IEnumerable<string> tableColumns);
        /// <summary>
        /// Updates the mapping of one file column, given the table columns it can be mapped to.
        /// </summary>
        void ChangeFileColumn(string fileColumnName, string dataType, string tableColumn, IEnumerable<string> tableColumns);

        IButtonViewControl ExecuteButton { get; }
        IButtonViewControl AbortButton { get; }
        IButtonViewControl PrevButton { get; }
        IButtonViewControl NextButton { get; }

        ImportFileViewFileType FileType { get; set; }

        ITextViewControl FileName { get; }

        IComboEditViewControl CsvFieldDelimiter { get; }
        IComboEditViewControl CsvEncoding { get; }
        IComboEditViewControl CsvStringQuote { get; }
        /// <summary>
        /// Number of leading rows to skip before reading, as with ExcelSkipRows for sheets.
        /// </summary>
        INumberViewControl CsvSkipRows { get; }
        ICheckViewControl CsvFirstRowHasNames { get; }
        ITextViewControl CsvNullValue { get; }

        IComboEditViewControl JsonEncoding { get; }

        IComboEditViewControl ExcelSheetName { get; }
        INumberViewControl ExcelSkipRows { get; }
        ICheckViewControl ExcelFirstRowHasNames { get; }
        ITextViewControl ExcelNullValue { get; }

        IComboEditViewControl DestTableName { get; }
        IButtonViewControl CreateNewTable { get; }

        IComboEditViewControl InsertMode { get; }

        ICheckViewControl AbortImportOnError { get; }

        event ImportFileViewFileTypeChangedDelegate OnFileTypeChanged;

        event ImportFileViewColumnChangedEvent OnColumnChanged;
    }
}
