/*
 * A DevExpress WinForms control that lays three panels (file list, parameters, progress) over one
 * area and shows one at a time through SetPanelKind. The binder constructor ties four toolbar
 * buttons to command sources and three editors to bindings, and the getters hand these out.
 * ApplySelection fills the file list, ReloadItems builds one tree row per key and fills
 * nodesByKey, and ApplyProgressUpdates then looks rows up by key to write status and progress or
 * to append log lines. The progress column is painted by hand as a proportional bar, and folder
 * and format change notifications are muted while notificationSuppression is above zero.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Text;
using System.Drawing;

internal sealed partial class QueueView : ShortcutHostControl, IViewModel, IPanelHost
{
    /// <summary>
    /// The four command sources are assigned only by the binder constructor, so with the
    /// parameterless constructor they stay null.
    /// </summary>
    private INodeSource clearCommand;

    private INodeSource exportCommand;

    private INodeSource refreshCommand;

    private INodeSource retryCommand;

    private readonly IStringListStore folderBinding;

    private readonly CheckBinding checkBinding;

    private readonly IStringListStore formatBinding;

    private NameNotifier folderChanged;

    private NameHandler2 formatChanged;

    /// <summary>
    /// Counter rather than flag, so nested muting works; OnFolderChanged and OnFormatChanged
    /// forward only when it is zero.
    /// </summary>
    private int notificationSuppression;

    private System.ComponentModel.IContainer components;

    private DevExpress.XtraEditors.PanelControl listPanel;

    private DevExpress.XtraBars.BarManager barManager;

    private DevExpress.XtraBars.Bar mainBar;

    private DevExpress.XtraBars.BarDockControl barDockControlTop;

    private DevExpress.XtraBars.BarDockControl barDockControlBottom;

    private DevExpress.XtraBars.BarDockControl barDockControlLeft;

    private DevExpress.XtraBars.BarDockControl barDockControlRight;

    private DevExpress.XtraBars.PopupMenu popupMenu;

    private DevExpress.Utils.ImageCollection imageCollection;

    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;

    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;

    private DevExpress.XtraBars.BarButtonItem refreshButton;

    private DevExpress.XtraBars.BarButtonItem retryButton;

    private DevExpress.XtraBars.BarButtonItem exportButton;

    private DevExpress.XtraBars.BarButtonItem clearButton;

    private DevExpress.XtraEditors.PanelControl progressPanel;

    private RotatingTipControl listHeader;

    private RotatingTipControl progressHeader;

    private DevExpress.XtraEditors.SplitContainerControl progressSplit;

    private DevExpress.XtraTreeList.TreeList processTree;

    private DevExpress.XtraTreeList.Columns.TreeListColumn processColumn;

    private DevExpress.XtraTreeList.Columns.TreeListColumn statusColumn;

    private DevExpress.XtraTreeList.Columns.TreeListColumn totalColumn;

    private DevExpress.XtraTreeList.Columns.TreeListColumn progressColumn;

    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressBarItem;

    private OutputView logView;

    private DevExpress.XtraEditors.LabelControl logLabel;

    private DevExpress.XtraEditors.PanelControl parametersPanel;

    private RotatingTipControl parametersHeader;

    private SeparatorLine listSeparator;

    private SeparatorLine parametersSeparator;

    private SeparatorLine progressSeparator;

    private FileListView fileList;

    private DevExpress.XtraEditors.ComboBoxEdit folderCombo;

    private DevExpress.XtraEditors.ComboBoxEdit formatCombo;

    private DevExpress.XtraEditors.LabelControl formatLabel;

    private DevExpress.XtraEditors.CheckEdit optionCheck;

    private DevExpress.XtraEditors.LabelControl folderLabel;

    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

    private System.Windows.Forms.SaveFileDialog saveFileDialog;

    private DevExpress.XtraEditors.LabelControl formatSuffixLabel;

    private DevExpress.XtraTreeList.Columns.TreeListColumn stateColumn;

    private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit stateMemoItem;

    /// <summary>
    /// Maps each key given to ReloadItems to its tree row; with duplicate keys the later row
    /// replaces the earlier in the map, so updates reach only the last row for that key.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<string, DevExpress.XtraTreeList.Nodes.TreeListNode> nodesByKey = new System.Collections.Generic.Dictionary<string, DevExpress.XtraTreeList.Nodes.TreeListNode>();

    /// <summary>
    /// Builds the layout only; commands and bindings remain null, and the readonly bindings can
    /// never be set afterwards.
    /// </summary>
    public QueueView()
    {
        InitializeComponent();
    }

    public QueueView(ControlBinder binder)
    {
        InitializeComponent();
        SetRefreshCommand(binder.BindBarItem(refreshButton));
        SetRetryCommand(binder.BindBarItem(retryButton));
        SetClearCommand(binder.BindBarItem(clearButton));
        SetExportCommand(binder.BindBarItem(exportButton));
        folderBinding = binder.BindCombo(folderCombo, null);
        checkBinding = binder.BindCheck(optionCheck, null);
        formatBinding = binder.BindCombo(formatCombo, null);
    }

    /// <summary>
    /// The panels share one area, so bringing one to the front is what shows it; any other kind
    /// value throws.
    /// </summary>
    public void SetPanelKind(PanelKind kind)
    {
        switch (kind)
        {
            case PanelKind.List:
                listPanel.BringToFront();
                break;
            case PanelKind.Parameters:
                parametersPanel.BringToFront();
                break;
            case PanelKind.Progress:
                progressPanel.BringToFront();
                break;
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324698224));
        }
    }

    /// <summary>
    /// Rebuilds the file list from scratch, marking as selected each entry that also appears in
    /// CurrentList; e.g. ProcessList a, b, c with CurrentList b adds a at 0, b selected at 1, c at
    /// 2.
    /// </summary>
    public void ApplySelection(IEnumerable<string> ProcessList, IEnumerable<string> CurrentList)
    {
        // Raised before touching the list so change events caused by the rebuild are not forwarded
        // as user changes.
        notificationSuppression++;
        fileList.BeginUpdate();
        try
        {
            // CurrentList is copied once so it is enumerated a single time; each Contains is still
            // a linear search over the copy.
            var cl = new List<string>(CurrentList);
            fileList.ClearItems();

            var j = 0;
            foreach (var i in ProcessList)
            {
                if (cl.Contains(i))
                {
                    fileList.AddSelectedItem(i, 0, j);
                }
                else
                {
                    fileList.AddItem(i, 0, j);
                }
                j++;
            }
        }
        finally
        {
            // Runs even if an item fails, so the list leaves update mode and the counter returns
            // to its prior value instead of muting notifications for good.
            fileList.EndUpdate();
            notificationSuppression--;
        }
    }

    /// <summary>
    /// Resets the tree and the log for a new run; each phrase gets a root row with a fixed status
    /// text and no progress or total, which the custom draw treats as zero.
    /// </summary>
    public void ReloadItems(IEnumerable<string> _Phrases)
    {
        nodesByKey.Clear();
        logView.GetTextBox().Clear();

        // Batching the appends means the tree redraws once at EndUnboundLoad rather than per row.
        processTree.BeginUnboundLoad();
        try
        {
            // Clear the existing nodes.
            processTree.ClearNodes();

            foreach (var i in _Phrases)
            {
                var n = processTree.AppendNode(null, null);
                n.SetValue(processColumn, i);
                n.SetValue(statusColumn, EmbeddedStringTable.GetString(1324672785));
                nodesByKey[i] = n;
            }
        }
        finally
        {
            processTree.EndUnboundLoad();
        }
    }

    /// <summary>
    /// Routes each fragment by the first test it passes: marked goes to the primary log, valid or
    /// ranged updates its tree row, flagged goes to the secondary log, anything else to the plain
    /// log; a marked fragment therefore never touches the tree.
    /// </summary>
    public void ApplyProgressUpdates(IEnumerable<Fragment> Items)
    {
        void action()
        {
            processTree.BeginUpdate();
            logView.GetTextBox().BeginUpdate();

            // Holds the last row in this batch whose label equals the fixed text tested below.
            DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode = null;
            try
            {
                foreach (var i in Items)
                {
                    if (i.IsMarked())
                    {
                        logView.AppendPrimary(i.GetFileName() + EmbeddedStringTable.GetString(1324675686));
                        logView.ScrollToEnd();
                    }
                    else if (i.IsValid() || i.IsRanged())
                    {
                        // Fragments whose key has no row from ReloadItems are dropped without
                        // notice.
                        if (nodesByKey.TryGetValue(i.GetKey(), out var n))
                        {
                            if (i.IsValid())
                            {
                                n.SetValue(statusColumn, i.GetLabel());
                                if (i.GetLabel() == EmbeddedStringTable.GetString(1324723223))
                                {
                                    focusedNode = n;
                                }
                            }

                            if (i.IsRanged())
                            {
                                // Progress only moves forward: with 500 stored and an offset of
                                // 300 the cell keeps 500; a missing or non-long value counts as 0.
                                long currentValue = 0;
                                var currentValueObject = n.GetValue(progressColumn);
                                if (currentValueObject is long value)
                                {
                                    currentValue = value;
                                }

                                if (i.GetOffset() > currentValue)
                                {
                                    n.SetValue(progressColumn, i.GetOffset());
                                }

                                // A negative length leaves the existing total in place.
                                if (i.GetLength() >= 0)
                                {
                                    n.SetValue(totalColumn, i.GetLength());
                                }

                                n.SetValue(stateColumn, i.GetText());
                            }

                        }
                    }
                    else if (i.IsFlagged())
                    {
                        logView.AppendSecondary(i.GetFileName() + EmbeddedStringTable.GetString(1324675686));
                        logView.ScrollToEnd();
                    }
                    else
                    {
                        logView.Append(i.GetFileName() + EmbeddedStringTable.GetString(1324675686));
                        logView.ScrollToEnd();
                    }
                }
            }
            finally
            {
                logView.GetTextBox().EndUpdate();
                processTree.EndUpdate();
            }

            // Focus is set after EndUpdate, once the batch is applied, and lands on the last
            // matching row.
            if (focusedNode != null)
            {
                processTree.SetFocusedNode(focusedNode);
            }
        }
        // Invoke is synchronous, so a caller on another thread waits until the UI thread has
        // applied the whole batch.
        if (this.InvokeRequired)
        {
            this.Invoke(action);
        }
        else
        {
            action();
        }
    }

    /// <summary>
    /// Forwards the folder name to subscribers unless ApplySelection is repopulating the list.
    /// </summary>
    private void OnFolderChanged(string name)
    {
        if (notificationSuppression == 0)
        {
            folderChanged?.Invoke(name);
        }
    }

    /// <summary>
    /// Same muting rule as OnFolderChanged, for the format editor.
    /// </summary>
    private void OnFormatChanged(string name)
    {
        if (notificationSuppression == 0)
        {
            formatChanged?.Invoke(name);
        }
    }

    /// <summary>
    /// Paints only the progress column: a green share of the cell width equal to finished over
    /// total, white for the rest, then the cell text on top.
    /// </summary>
    private void OnProcessTreeCustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
    {
        if (e.Column != progressColumn)
        {
            return;
        }

        long total = 0;
        var totalObject = e.Node.GetValue(totalColumn);
        if (totalObject is long valueTotal)
        {
            total = valueTotal;
        }

        long finished = 0;
        var finishedObject = e.Node.GetValue(progressColumn);
        if (finishedObject is long valueFinished)
        {
            finished = valueFinished;
        }

        var width = 0;
        if (total > 0 && finished > 0)
        {
            // The product is computed in long before dividing, so large byte counts do not
            // overflow int; e.g. width 200, finished 50, total 200 gives 50 green pixels and 150
            // white.
            var b = (int)(e.Bounds.Width * finished / total);
            width = b;
        }

        // With no total or no progress yet, width stays 0 and the whole cell is white.
        if (width != 0)
        {
        var fill = new SolidBrush(Color.Green);
        e.Graphics.FillRectangle(fill, new Rectangle(e.Bounds.X, e.Bounds.Y, width, e.Bounds.Height));
        }

        var fill2 = new SolidBrush(Color.White);
        e.Graphics.FillRectangle(fill2, new Rectangle(e.Bounds.X + width, e.Bounds.Y, e.Bounds.Width - width, e.Bounds.Height));

        // Draw the node's text string in the cell.
        Brush textBrush = Brushes.Black;
        e.Graphics.DrawString(e.CellText, e.Appearance.Font, textBrush, e.Bounds, e.Appearance.GetStringFormat());
        // Marks the cell as drawn so the tree does not paint its default content over the bar.
        e.Handled = true;
    }

    protected override System.Drawing.Image GetSessionImage()
    {
        return ImageResources4.GetBitmap04();
    }

    public INodeSource GetClearCommand()
    {
        return clearCommand;
    }

    private void SetClearCommand(INodeSource command)
    {
        clearCommand = command;
    }

    public INodeSource GetExportCommand()
    {
        return exportCommand;
    }

    private void SetExportCommand(INodeSource command)
    {
        exportCommand = command;
    }

    public INodeSource GetRefreshCommand()
    {
        return refreshCommand;
    }

    private void SetRefreshCommand(INodeSource command)
    {
        refreshCommand = command;
    }

    public INodeSource GetRetryCommand()
    {
        return retryCommand;
    }

    private void SetRetryCommand(INodeSource command)
    {
        retryCommand = command;
    }

    public IStringListStore GetFolderBinding()
    {
        return folderBinding;
    }

    /// <summary>
    /// Returns the binding made for optionCheck in the binder constructor.
    /// </summary>
    public CheckBinding GetOverwriteBinding()
    {
        return checkBinding;
    }

    public IStringListStore GetFormatBinding()
    {
        return formatBinding;
    }

    /// <summary>
    /// The base class receives the single bar manager that owns this control's toolbar and popup
    /// menu.
    /// </summary>
    protected override DevExpress.XtraBars.BarManager[] GetBarManagers()
    {
        return new DevExpress.XtraBars.BarManager[1] { barManager };
    }

    /// <summary>
    /// Adds without a lock: combines the handler onto a snapshot and stores it only if the field
    /// still holds that snapshot, otherwise retries with the newer value, so concurrent adds are
    /// not lost.
    /// </summary>
    public void AddFolderChanged(NameNotifier handler)
    {
        NameNotifier val = folderChanged;
        NameNotifier val2;
        do
        {
            val2 = val;
            NameNotifier value = (NameNotifier)global::System.Delegate.Combine((global::System.Delegate)val2, (global::System.Delegate)handler);
            val = global::System.Threading.Interlocked.CompareExchange<NameNotifier>(ref folderChanged, value, val2);
        }
        while ((object)val != val2);
    }

    /// <summary>
    /// Same retry loop with Delegate.Remove; removing a handler that is not subscribed leaves the
    /// list as it was.
    /// </summary>
    public void RemoveFolderChanged(NameNotifier handler)
    {
        NameNotifier val = folderChanged;
        NameNotifier val2;
        do
        {
            val2 = val;
            NameNotifier value = (NameNotifier)global::System.Delegate.Remove((global::System.Delegate)val2, (global::System.Delegate)handler);
            val = global::System.Threading.Interlocked.CompareExchange<NameNotifier>(ref folderChanged, value, val2);
        }
        while ((object)val != val2);
    }

    /// <summary>
    /// Lock-free add for format subscribers, following the pattern of AddFolderChanged.
    /// </summary>
    public void AddFormatChanged(NameHandler2 handler)
    {
        NameHandler2 val = formatChanged;
        NameHandler2 val2;
        do
        {
            val2 = val;
            NameHandler2 value = (NameHandler2)global::System.Delegate.Combine((global::System.Delegate)val2, (global::System.Delegate)handler);
            val = global::System.Threading.Interlocked.CompareExchange<NameHandler2>(ref formatChanged, value, val2);
        }
        while ((object)val != val2);
    }

    /// <summary>
    /// Lock-free removal for format subscribers, retrying until the swap succeeds.
    /// </summary>
    public void RemoveFormatChanged(NameHandler2 handler)
    {
        NameHandler2 val = formatChanged;
        NameHandler2 val2;
        do
        {
            val2 = val;
            NameHandler2 value = (NameHandler2)global::System.Delegate.Remove((global::System.Delegate)val2, (global::System.Delegate)handler);
            val = global::System.Threading.Interlocked.CompareExchange<NameHandler2>(ref formatChanged, value, val2);
        }
        while ((object)val != val2);
    }
}
