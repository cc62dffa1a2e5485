/*
 * Declares the database copy wizard. The presenter fills the keyspace lists, switches pages, reads
 * the destination server, drop-existing and thread-count settings, and starts the copy with the
 * chosen keyspaces. The view raises an event whenever a keyspace is ticked or unticked, so the
 * presenter can keep track of the selection.
 */
using System.Collections.Generic;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    /// <summary>
    /// Both delegates carry only the name of the keyspace that changed.
    /// </summary>
    public delegate void CopyDatabaseViewKeyspaceSelectedEvent(string keyspaceName);
    public delegate void CopyDatabaseViewKeyspaceUnselectedEvent(string keyspaceName);

    public interface ICopyDatabaseView : IWindowView
    {
        void SelectPage(CopyDatabaseViewPage page);
        /// <summary>
        /// Takes every available keyspace together with the subset to show as already selected.
        /// </summary>
        void SetKeyspaces(IEnumerable<string> availableKeyspaces, IEnumerable<string> selectedKeyspaces);
        void StartCopy(IEnumerable<string> keyspaces);
        void SetMessages(IEnumerable<CopyDatabaseViewMessage> messages);
        IButtonViewControl NextButton { get; }
        IButtonViewControl PrevButton { get; }
        IButtonViewControl ExecuteButton { get; }
        IButtonViewControl AbortButton { get; }
        IComboEditViewControl DestinationServer { get; }
        ICheckViewControl DropExistedKeyspaces { get; }
        IComboEditViewControl ThreadCount { get; }
        event CopyDatabaseViewKeyspaceSelectedEvent OnKeyspaceSelected;
        event CopyDatabaseViewKeyspaceUnselectedEvent OnKeyspaceUnselected;
    }
}
