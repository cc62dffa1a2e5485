/*
 * Declares the export wizard. Its pages are table selection, format choice (CSV, JSON, XML,
 * Excel), per-format options and a log. The presenter fills the table lists, switches pages with
 * SelectPage, passes the chosen tables to StartImport and shows results through SetMessages.
 * OnTableSelected and OnTableUnselected report each change the user makes to the selection.
 */
using System.Collections.Generic;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public delegate void ExportFileViewTableSelectedDelegate(string table);
    public delegate void ExportFileViewTableUnselectedDelegate(string table);

    public interface IExportFileView : IWindowView
    {
        void SelectPage(ExportFileViewPage page);
        /// <summary>
        /// Takes every table along with the subset to show as already ticked.
        /// </summary>
        void SetTables(IEnumerable<string> availableTables, IEnumerable<string> selectedTables);
        void StartImport(IEnumerable<string> tables);
        void SetMessages(IEnumerable<ExportFileViewMessage> messages);
        IButtonViewControl NextButton { get; }
        IButtonViewControl PrevButton { get; }
        IButtonViewControl ExecuteButton { get; }
        IButtonViewControl AbortButton { get; }
        ICheckViewControl CsvExport { get; }
        ICheckViewControl JsonExport { get; }
        ICheckViewControl XmlExport { get; }
        ICheckViewControl ExcelExport { get; }

        /// <summary>
        /// CSV settings: field and line delimiters, quote character, whether to write a header row
        /// of field names, and file encoding.
        /// </summary>
        IComboEditViewControl CsvFieldDelimiter { get; }
        IComboEditViewControl CsvLineDelimiter { get; }
        IComboEditViewControl CsvQuoteChar { get; }
        ICheckViewControl CsvExportFieldNames { get; }
        IComboEditViewControl CsvFileEncoding { get; }

        /// <summary>
        /// JSON settings: indented output, encoding, and whether to write the rows as a single
        /// array.
        /// </summary>
        ICheckViewControl JsonPrettyFormat { get; }
        IComboEditViewControl JsonFileEncoding { get; }
        ICheckViewControl JsonWriteAsArray { get; }

        ICheckViewControl XmlUseIndents { get; }
        IComboEditViewControl XmlFileEncoding { get; }

        ICheckViewControl ExcelExportFieldNames { get; }
        ITextViewControl ExcelSheetName { get; }

        /// <summary>
        /// Output folder and file name, and whether to replace files that already exist.
        /// </summary>
        ITextViewControl OutputFolder { get; }
        ITextViewControl OutputFile { get; }
        ICheckViewControl OverwriteExistedFiles { get; }
        event ExportFileViewTableSelectedDelegate OnTableSelected;
        event ExportFileViewTableUnselectedDelegate OnTableUnselected;
    }
}
