/*
 * Declares the CQL dump window that a presenter drives. Check boxes choose which keyspace objects
 * and which table data go into the dump, a text control holds the output file name, and buttons
 * start, abort or go back a page.
 */
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public interface ICQLDumpView : IWindowView
    {
        IButtonViewControl ExecuteControl { get; }
        IButtonViewControl Execute2Control { get; }
        IButtonViewControl AbortControl { get; }
        IButtonViewControl PrevControl { get; }
        ITextViewControl FileNameControl { get; }
        ICheckViewControl OverwriteExisted { get; }
        ICheckViewControl AddCreateKeyspace { get; }
        ICheckViewControl AddDropKeyspace { get; }
        ICheckViewControl DumpTablesMetadata { get; }
        ICheckViewControl DumpTablesData { get; }
        ICheckViewControl DumpUDTs { get; }
        ICheckViewControl DumpUDFs { get; }
        ICheckViewControl DumpAggregates { get; }
        ICheckViewControl DumpViews { get; }
        void StartExecuting();
        /// <summary>
        /// Each log line carries an isError flag so the view can show errors apart from ordinary
        /// messages.
        /// </summary>
        void AddLogMessage(string message, bool isError);
        void FinishExecuting();
        /// <summary>
        /// Switches the window between its objects page and its log page.
        /// </summary>
        void SetActivePage(CQLDumpViewPage page);
    }
}
