/*
 * Declares the table duplication window: source table, destination server, keyspace and table,
 * overwrite and thread-count settings, and labels for connection state, rows copied and copy
 * speed. AddLogMessage marks important lines, while AddErrorMessage takes error text separately.
 */
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public interface IDuplicateTableView : IWindowView
    {
        void StartExecuting();
        void AddLogMessage(string message, bool isImportant);
        void AddErrorMessage(string message);
        void FinishExecuting();
        IButtonViewControl ExecuteControl { get; }
        IButtonViewControl AbortControl { get; }
        ITextViewControl SourceTableControl { get; }
        IComboEditViewControl DestinationServerControl { get; }
        ILabelViewControl DestinationServerConnectingControl { get; }
        IComboEditViewControl DestinationKeyspaceControl { get; }
        ITextViewControl DestinationTableControl { get; }
        ICheckViewControl OverwriteExistedControl { get; }
        IComboEditViewControl ThreadCountControl { get; }
        ILabelViewControl CopiedRowsControl { get; }
        ILabelViewControl CopySpeedControl { get; }
    }
}
