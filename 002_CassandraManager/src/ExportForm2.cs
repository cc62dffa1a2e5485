/*
 * Hosts a multi-page export wizard as a control. Its pages are a checkable file list, a page
 * choosing one of four output kinds with an output folder or file name, one options page per kind,
 * and a task page with a status tree and an output log. The binder-taking constructor wraps each
 * input control and toolbar button in a binding object that the getters hand out, so an outside
 * caller reads and drives the form through them. The caller fills the file list with SetColumns,
 * seeds one tree row per item with SetHeaders, then streams progress through SetRows, which finds
 * those rows by name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using System.Collections.Generic;
using System.IO;

internal sealed class ExportForm2 : ShortcutHostControl, IExportView, IPanelHost
{
    /// <summary>
    /// Toolbar buttons as wrapped by the binder; the panel getters hand them out in the order next,
    /// previous, start, stop, which is not the field order.
    /// </summary>
    private INodeSource _nextSource;
    private INodeSource _previousSource;
    private INodeSource _startSource;
    private INodeSource _stopSource;
    /// <summary>
    /// Binding for the output folder combo; GetEditG returns it.
    /// </summary>
    private readonly IStringListStore _outputDirBinding;
    private readonly ControlBinding _fileNameBinding;
    private readonly CheckBinding _outputOptionBinding;
    private readonly CheckBinding _xlsBinding;
    private readonly CheckBinding _cassandraBinding;
    private readonly CheckBinding _csvBinding;
    private readonly CheckBinding _copyBinding;
    private readonly IStringListStore _xlsFirstBinding;
    private readonly IStringListStore _xlsSecondBinding;
    private readonly IStringListStore _xlsThirdBinding;
    private readonly CheckBinding _xlsOptionBinding;
    private readonly IStringListStore _xlsTargetBinding;
    private readonly CheckBinding _cassandraFirstBinding;
    private readonly IStringListStore _cassandraTargetBinding;
    private readonly CheckBinding _cassandraSecondBinding;
    private readonly CheckBinding _csvOptionBinding;
    private readonly IStringListStore _csvTargetBinding;
    private readonly ControlBinding _copyOptionTextBinding;
    private readonly CheckBinding _copyOptionBinding;
    /// <summary>
    /// Subscribers for the file list's folder and format change events; OnFolderChanged and
    /// OnFormatChanged call them only while _importCount is zero.
    /// </summary>
    private WarningHandler2 _folderChanged;
    private WarningHandler _formatChanged;

    /// <summary>
    /// Depth of programmatic refills of the file list; while it is above zero, change events raised
    /// by the refill are dropped instead of reaching subscribers.
    /// </summary>
    private int _importCount;

    /// <summary>
    /// Maps each item name from the last SetHeaders call to its tree row, so SetRows can update
    /// status and progress by name; a repeated name keeps only its last row.
    /// </summary>
    private readonly Dictionary<string, TreeListNode> _storedItems = new Dictionary<string, TreeListNode>();

    private System.ComponentModel.IContainer components;
    private PanelControl tabImport;
    private BarManager barManager1;
    private Bar barTools;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private PopupMenu popupMenu1;
    private ImageCollection imageCollection1;
    private RepositoryItemComboBox repositoryItemComboBox1;
    private RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private BarButtonItem btnStart;
    private BarButtonItem btnStop;
    private BarButtonItem btnPrevious;
    private BarButtonItem btnNext;
    private PanelControl tabTask;
    private PanelControl tabExport;
    private PanelControl tabOptionsForCopy;
    private PanelControl tabOptionsForExpToCassandra;
    private RotatingTipControl tipImport;
    private RotatingTipControl tipCopy;
    private RotatingTipControl tipExport;
    private RotatingTipControl tipTask;
    private RotatingTipControl tipCassandra;
    private SplitContainerControl splitContainer;
    private TreeList tvTaskStatus;
    private TreeListColumn colName;
    private TreeListColumn colStatus;
    private TreeListColumn colTotal;
    private TreeListColumn colProgress;
    private RepositoryItemProgressBar repositoryItemProgressBar1;
    private OutputView txtOutput;
    private LabelControl lblOutput;
    private PanelControl tabOptionsForExpToXls;
    private RotatingTipControl tipXls;
    private PanelControl tabOptionsForExpcCsv;
    private RotatingTipControl tipCsv;
    private SeparatorLine sepImport;
    private SeparatorLine sepCsv;
    private SeparatorLine sepCassandra;
    private SeparatorLine sepExport;
    private SeparatorLine sepXls;
    private SeparatorLine sepTask;
    private SeparatorLine sepCopy;
    private FileListView auChekouts;
    private CheckEdit ckbOutputOption;
    private LabelControl lblOptFileDir;
    private CheckEdit ckbCassandraSecond;
    private ComboBoxEdit cmbCassandraTarget;
    private LabelControl lblCassandraTarget;
    private CheckEdit ckbCassandraFirst;
    private ComboBoxEdit cmbCsvTarget;
    private LabelControl lblCsvTarget;
    private CheckEdit ckbCsvOption;
    private ComboBoxEdit cmbXlsFirst;
    private ComboBoxEdit cmbXlsSecond;
    private ComboBoxEdit cmbXlsTarget;
    private LabelControl lblXlsTarget;
    private CheckEdit ckbXlsOption;
    private LabelControl lblXlsSecond;
    private LabelControl lblXlsFirst;
    private CheckEdit ckbCopyOption;
    private ComboBoxEdit txtOptFileDir;
    private SimpleButton btnOptFileDir;
    private FolderBrowserDialog folderBrowserDialog1;
    private CheckEdit rdCopyToFile;
    private CheckEdit rdExportToCsv;
    private CheckEdit rdToCassandra;
    private CheckEdit rdExportToXls;
    private ComboBoxEdit cmbXlsThird;
    private LabelControl lblXlsThird;
    private ButtonEdit btnFileName;
    private SaveFileDialog saveFileDialog1;
    private TextEdit txtCopyOption;
    private LabelControl lblCopyOption;

    /// <summary>
    /// Builds the controls only; every binding field stays null when the form is created this way.
    /// </summary>
    public ExportForm2()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Chains to the parameterless constructor first because the binder needs the controls that
    /// InitializeComponent creates.
    /// </summary>
    public ExportForm2(
        ControlBinder binder) : this()
    {
        _startSource = binder.BindBarItem(btnStart);
        _stopSource = binder.BindBarItem(btnStop);
        _nextSource = binder.BindBarItem(btnNext);
        _previousSource = binder.BindBarItem(btnPrevious);
        _xlsBinding = binder.BindCheck(rdExportToXls, null);
        _cassandraBinding = binder.BindCheck(rdToCassandra, null);
        _csvBinding = binder.BindCheck(rdExportToCsv, null);
        _copyBinding = binder.BindCheck(rdCopyToFile, null);
        _xlsFirstBinding = binder.BindCombo(cmbXlsFirst, null);
        _xlsSecondBinding = binder.BindCombo(cmbXlsSecond, null);
        _xlsTargetBinding = binder.BindCombo(cmbXlsTarget, null);
        _xlsOptionBinding = binder.BindCheck(ckbXlsOption, null);
        _xlsThirdBinding = binder.BindCombo(cmbXlsThird, null);
        _cassandraFirstBinding = binder.BindCheck(ckbCassandraFirst, null);
        _cassandraTargetBinding = binder.BindCombo(cmbCassandraTarget, null);
        _cassandraSecondBinding = binder.BindCheck(ckbCassandraSecond, null);
        _csvOptionBinding = binder.BindCheck(ckbCsvOption, null);
        _csvTargetBinding = binder.BindCombo(cmbCsvTarget, null);
        _copyOptionTextBinding = binder.BindText(txtCopyOption, null);
        _copyOptionBinding = binder.BindCheck(ckbCopyOption, null);
        _outputDirBinding = binder.BindCombo(txtOptFileDir, null);
        _fileNameBinding = binder.BindButton(btnFileName, null);
        // Runs after _fileNameBinding is set, because GetComboB returns that field; the captions
        // then follow whether the file-name box is visible.
        GetComboB().AddObserver(new ObserverHandler(OnFileNameVisibilityChanged));
        _outputOptionBinding = binder.BindCheck(ckbOutputOption, null);
        // Puts the file-name box exactly over the folder combo so whichever is shown takes the
        // same place; the file-name box starts hidden.
        btnFileName.Location = txtOptFileDir.Location;
        // Sets the save dialog to match the radio checked in the designer, the XLS one, before any
        // CheckedChanged event fires.
        ChooseFileExtension();
    }

    /// <summary>
    /// Picks the save dialog's filter and default extension from the first checked radio, tested in
    /// the order XLS, Cassandra, CSV, copy. If none is checked, the previous values stay. It runs
    /// on every CheckedChanged of the four radios, so it also runs for the radio being unchecked
    /// and simply reads whichever one is now checked.
    /// </summary>
    private void ChooseFileExtension()
    {
        if (rdExportToXls.Checked)
        {
            saveFileDialog1.Filter = HiddenText.ToFilter(EmbeddedStringTable.GetString(1324703244));
            saveFileDialog1.DefaultExt = EmbeddedStringTable.GetString(1324670301);
        }
        else if (rdToCassandra.Checked)
        {
            saveFileDialog1.Filter = HiddenText.ToFilter(EmbeddedStringTable.GetString(1324703710));
            saveFileDialog1.DefaultExt = EmbeddedStringTable.GetString(1324670402);
        }
        else if (rdExportToCsv.Checked)
        {
            saveFileDialog1.Filter = HiddenText.ToFilter(EmbeddedStringTable.GetString(1324703637));
            saveFileDialog1.DefaultExt = EmbeddedStringTable.GetString(1324670337);
        }
        else if (rdCopyToFile.Checked)
        {
            saveFileDialog1.Filter = HiddenText.ToFilter(EmbeddedStringTable.GetString(1324703591));
            saveFileDialog1.DefaultExt = EmbeddedStringTable.GetString(1324670234);
        }
    }

    /// <summary>
    /// All pages are docked to fill the same area, so the page brought to the front is the one
    /// shown. Any value not handled throws.
    /// </summary>
    public void SetPageIndex(PageIndex page)
    {
        switch (page)
        {
            case PageIndex.Import:
                tabImport.BringToFront(); break;

            case PageIndex.Export:
                tabExport.BringToFront(); break;

            case PageIndex.ToCsv:
                // The options page depends on the chosen output kind, checked in the order
                // Cassandra, CSV, XLS, copy; with no radio checked the current page stays in
                // front.
                if (rdToCassandra.Checked) { tabOptionsForExpToCassandra.BringToFront(); } else
                if (rdExportToCsv.Checked) { tabOptionsForExpcCsv.BringToFront(); } else
                if (rdExportToXls.Checked) { tabOptionsForExpToXls.BringToFront(); } else
                if (rdCopyToFile.Checked) { tabOptionsForCopy.BringToFront(); } break;

            case PageIndex.Task:
                tabTask.BringToFront(); break;

            default: throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324703549));
        }
    }

    /// <summary>
    /// Replaces the file list with isSelected in order, checking the names that also appear in
    /// isExcluded. For example, isSelected a, b, c with isExcluded b gives a unchecked at 0, b
    /// checked at 1 and c unchecked at 2. A duplicate in isExcluded makes SortedList.Add throw
    /// before the list is cleared, so the old items stay.
    /// </summary>
    public void SetColumns(IEnumerable<string> isSelected, IEnumerable<string> isExcluded)
    {
        // Raised before the refill so change events from the file list are suppressed; the finally
        // block lowers it again even if the refill throws.
        _importCount ++;
        auChekouts.BeginUpdate();
        try
        {
            // Used only as a key lookup; every value is null.
            var selItems = new SortedList<string, string>();
            foreach (var directory in isExcluded)
                selItems.Add(directory, null);

            auChekouts.ClearItems();

            int i = 0;
            foreach (var directory in isSelected)
            {
                if (selItems.ContainsKey(directory))
                    auChekouts.AddCheckedItem(directory, 0, i);
                else
                    auChekouts.AddItem(directory, 0, i);
                i++;
            }
        }
        finally
        {
            auChekouts.EndUpdate();
            _importCount--;
        }
    }

    /// <summary>
    /// Clears the name map and the log, then rebuilds the tree with one root row per item, each
    /// showing the same initial status text. Unbound-load batching defers redrawing until all rows
    /// exist.
    /// </summary>
    public void SetHeaders(
        IEnumerable<string> isSelected)
    {
        _storedItems.Clear();
        txtOutput.GetTextBox().Clear();
        tvTaskStatus.BeginUnboundLoad();
        try
        {
            tvTaskStatus.ClearNodes();
            foreach (var item in isSelected)
            {
                var node = tvTaskStatus.AppendNode(null, (TreeListNode) null);
                node.SetValue(colName, item);
                node.SetValue(colStatus, EmbeddedStringTable.GetString(1324672785));
                // The indexer overwrites on a repeated name, so the earlier row stays in the tree
                // but no longer receives updates.
                _storedItems[item] = node;
            }
        }
        finally
        {
            tvTaskStatus.EndUnboundLoad();
        }
    }

    /// <summary>
    /// Each descriptor takes the first branch whose flag matches. An enabled one is logged as a
    /// primary line. A marked or inclusive one updates its tree row. A flagged one is logged as a
    /// secondary line. Any other is logged as a plain line. Every log line ends with the same
    /// suffix from the string table.
    /// </summary>
    public void SetRows(
        IEnumerable<ColumnDescriptor> source)
    {
        // Progress batches may arrive from a worker thread; the call is marshalled to the UI
        // thread and re-enters this method, because the tree and log controls must only be touched
        // there. It does not wait: the worker holds the controller's log lock, which the UI thread
        // may be waiting for.
        if (InvokeRequired)
        {
            BeginInvoke(new Action(() => SetRows(source)));
            return;
        }

        // Both controls are batched for the whole pass and released in finally, even if a
        // descriptor throws.
        tvTaskStatus.BeginUpdate();
        txtOutput.GetTextBox().BeginUpdate();
        // Holds the last row whose new status equals one particular status text; it gets focus
        // only after updates end.
        TreeListNode lastCompletedTask = null;
        try
        {
            foreach (var task in source)
            {
                if (task.GetEnabled())
                {
                    txtOutput.AppendPrimary(task.GetLabel() + EmbeddedStringTable.GetString(1324675686));
                    txtOutput.ScrollToEnd();
                }
                else if (task.GetMarked() || task.GetInclusive())
                {
                    // Names not seeded by SetHeaders are skipped without error.
                    if (_storedItems.TryGetValue(task.GetName(), out var node))
                    {
                        if (task.GetMarked())
                        {
                            node.SetValue(colStatus, task.GetTag());
                            if (task.GetTag() == EmbeddedStringTable.GetString(1324670780))
                                lastCompletedTask = node;
                        }

                        if (task.GetInclusive())
                        {
                            // The progress value is always written. The total is written only when
                            // the upper bound is zero or more, so a negative bound keeps the
                            // previous total.
                            node.SetValue(colProgress, task.GetLowerBound());
                            if (task.GetUpperBound() >= 0L)
                                node.SetValue(colTotal, task.GetUpperBound());
                        }
                    }
                }
                else if (task.GetFlagged())
                {
                    txtOutput.AppendSecondary(task.GetLabel() + EmbeddedStringTable.GetString(1324675686));
                    txtOutput.ScrollToEnd();
                }
                else
                {
                    txtOutput.Append(task.GetLabel() + EmbeddedStringTable.GetString(1324675686));
                    txtOutput.ScrollToEnd();
                }
            }
        }
        finally
        {
            txtOutput.GetTextBox().EndUpdate();
            tvTaskStatus.EndUpdate();
        }

        // Focus is set after EndUpdate so the tree can scroll to a laid-out row.
        if (lastCompletedTask != null)
        {
            tvTaskStatus.SetFocusedNode(lastCompletedTask);
        }
    }

    /// <summary>
    /// Registered on the file list in InitializeComponent.
    /// </summary>
    private void OnFolderChanged(string value)
    {
        // suppress event if it was not triggered by user's change
        if (_importCount == 0)
            _folderChanged?.Invoke(value);
    }

    private void OnFormatChanged(string value)
    {
        if (_importCount == 0)
            _formatChanged?.Invoke(value);
    }

    /// <summary>
    /// Paints the progress column as a green bar over the themed background, then draws the cell
    /// text. Setting Handled skips the default drawing. Both values must be boxed longs; an empty
    /// cell counts as zero.
    /// </summary>
    private void lvTaskStatus_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
        if (e.Column != colProgress)
            return;

        var total = e.Node.GetValue(colTotal);
        long itemTotal = 0;
        if (total != null)
            itemTotal = (long) total;

        var current = e.Node.GetValue(colProgress);
        long itemCount = 0;
        if (current != null)
            itemCount = (long) current;

        int drawLength;
        // Multiplies before dividing so small ratios are not cut to zero. For example, width 110,
        // progress 30 and total 120 give 3300 / 120 = 27 pixels.
        if (itemTotal > 0 && itemCount > 0)
            drawLength = (int) ((e.Bounds.Width * itemCount) / itemTotal);
        else
            drawLength = 0;

        // With no measurable progress, a row showing one particular status text is drawn as a full
        // bar.
        if (drawLength == 0)
        {
            var status = e.Node.GetValue(colStatus) as string;
            if (status != null && status == EmbeddedStringTable.GetString(1324723205))
                drawLength = e.Bounds.Width;
        }

        // Draw a custom progress bar and text.
        if (drawLength != 0)
        {
            SolidBrush progressBrush = new SolidBrush(Color.Green);
            e.Graphics.FillRectangle(progressBrush, new Rectangle(e.Bounds.X, e.Bounds.Y, drawLength, e.Bounds.Height));
        }

        SolidBrush backgroundBrush = new SolidBrush(ThemedForm.GetSurfaceColor());
        e.Graphics.FillRectangle(backgroundBrush, new Rectangle(e.Bounds.X + drawLength, e.Bounds.Y, e.Bounds.Width - drawLength, e.Bounds.Height));

        SolidBrush foregroundBrush = new SolidBrush(ThemedForm.GetForeColor());
        e.Graphics.DrawString(e.CellText, e.Appearance.Font, foregroundBrush, e.Bounds, e.Appearance.GetStringFormat());

        e.Handled = true;
    }

    protected override Image GetSessionImage()
    {
        return ImageResources4.GetBitmap11();
    }

    /// <summary>
    /// Starts the folder browser at the current text when there is one, and writes the choice back
    /// only on OK.
    /// </summary>
    private void btnExpCsvOptDir_Click(object sender, EventArgs e)
    {
        if (txtOptFileDir.Text != String.Empty)
        {
            folderBrowserDialog1.SelectedPath = txtOptFileDir.Text;
        }

        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
        {
            this.txtOptFileDir.Text = folderBrowserDialog1.SelectedPath;
        }
    }

    private void ChooseCopyToMigrationType(object sender, EventArgs e)
    {
        ChooseFileExtension();
    }

    /// <summary>
    /// Splits the current path into the dialog's start folder and file name; the box changes only
    /// on OK.
    /// </summary>
    private void btnCopyFileName_Click(object sender, ButtonPressedEventArgs e)
    {
        if (btnFileName.Text != string.Empty)
        {
            saveFileDialog1.InitialDirectory = Path.GetDirectoryName(btnFileName.Text);
            saveFileDialog1.FileName = Path.GetFileName(btnFileName.Text);
        }

        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {
            this.btnFileName.Text = saveFileDialog1.FileName;
        }
    }

    /// <summary>
    /// Both captions switch between two texts depending on whether the file-name binding reports
    /// itself visible.
    /// </summary>
    private void OnFileNameVisibilityChanged(IObservableSource source)
    {
        lblOptFileDir.Text = GetComboB().IsVisible()
            ? EmbeddedStringTable.GetString(1324700974)
            : EmbeddedStringTable.GetString(1324700325);
        ckbOutputOption.Text = GetComboB().IsVisible()
            ? EmbeddedStringTable.GetString(1324705359)
            : EmbeddedStringTable.GetString(1324700928);
    }

    /// <summary>
    /// Returns the next button's source; the second, third and fourth panels are previous, start
    /// and stop.
    /// </summary>
    public INodeSource GetFirstPanel()
    {
        return _nextSource;
    }

    public INodeSource GetSecondPanel()
    {
        return _previousSource;
    }

    public INodeSource GetThirdPanel()
    {
        return _startSource;
    }

    public INodeSource GetFourthPanel()
    {
        return _stopSource;
    }

    public IStringListStore GetEditG()
    {
        return _outputDirBinding;
    }

    public ControlBinding GetComboB()
    {
        return _fileNameBinding;
    }

    public CheckBinding GetLabelJ()
    {
        return _outputOptionBinding;
    }

    public CheckBinding GetLabelA()
    {
        return _xlsBinding;
    }

    public CheckBinding GetLabelB()
    {
        return _cassandraBinding;
    }

    public CheckBinding GetLabelC()
    {
        return _csvBinding;
    }

    public CheckBinding GetLabelD()
    {
        return _copyBinding;
    }

    public IStringListStore GetEditA()
    {
        return _xlsFirstBinding;
    }

    public IStringListStore GetEditB()
    {
        return _xlsSecondBinding;
    }

    public IStringListStore GetEditC()
    {
        return _xlsThirdBinding;
    }

    public CheckBinding GetLabelE()
    {
        return _xlsOptionBinding;
    }

    public IStringListStore GetEditD()
    {
        return _xlsTargetBinding;
    }

    public CheckBinding GetLabelF()
    {
        return _cassandraFirstBinding;
    }

    public IStringListStore GetEditE()
    {
        return _cassandraTargetBinding;
    }

    public CheckBinding GetLabelG()
    {
        return _cassandraSecondBinding;
    }

    public CheckBinding GetLabelH()
    {
        return _csvOptionBinding;
    }

    public IStringListStore GetEditF()
    {
        return _csvTargetBinding;
    }

    public ControlBinding GetComboA()
    {
        return _copyOptionTextBinding;
    }

    public CheckBinding GetLabelI()
    {
        return _copyOptionBinding;
    }

    /// <summary>
    /// Gives the base class the one bar manager, which holds the toolbar buttons and the F5
    /// shortcut on the start button.
    /// </summary>
    protected override BarManager[] GetBarManagers()
    {
        return new BarManager[] { barManager1 };
    }

    /// <summary>
    /// Delegate combination; adding the same handler twice means it is called twice until removed
    /// twice.
    /// </summary>
    public void AddHandlerA(WarningHandler2 handler)
    {
        _folderChanged += handler;
    }

    public void RemoveHandlerA(WarningHandler2 handler)
    {
        _folderChanged -= handler;
    }

    public void AddHandlerB(WarningHandler handler)
    {
        _formatChanged += handler;
    }

    public void RemoveHandlerB(WarningHandler handler)
    {
        _formatChanged -= handler;
    }

    /// <summary>
    /// The components container owns the bar manager, image collection and popup menu created with
    /// it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out every page and control. All pages fill the area below the 30-pixel
    /// toolbar dock, and SetPageIndex chooses which one is in front. The designer also wires the
    /// radio, browse, folder, format and cell-drawing events used by the methods above.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportForm2));
        SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
        SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
        SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
        SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
        this.tabImport = new PanelControl();
        this.auChekouts = new FileListView();
        this.sepImport = new SeparatorLine();
        this.tipImport = new RotatingTipControl();
        this.barManager1 = new BarManager(this.components);
        this.barTools = new Bar();
        this.btnPrevious = new BarButtonItem();
        this.btnNext = new BarButtonItem();
        this.btnStart = new BarButtonItem();
        this.btnStop = new BarButtonItem();
        this.barDockControlTop = new BarDockControl();
        this.barDockControlBottom = new BarDockControl();
        this.barDockControlLeft = new BarDockControl();
        this.barDockControlRight = new BarDockControl();
        this.imageCollection1 = new ImageCollection(this.components);
        this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
        this.repositoryItemComboBox1 = new RepositoryItemComboBox();
        this.popupMenu1 = new PopupMenu(this.components);
        this.tabOptionsForCopy = new PanelControl();
        this.lblCopyOption = new LabelControl();
        this.txtCopyOption = new TextEdit();
        this.ckbCopyOption = new CheckEdit();
        this.sepCopy = new SeparatorLine();
        this.tipCopy = new RotatingTipControl();
        this.tabExport = new PanelControl();
        this.btnFileName = new ButtonEdit();
        this.rdCopyToFile = new CheckEdit();
        this.rdExportToCsv = new CheckEdit();
        this.rdToCassandra = new CheckEdit();
        this.rdExportToXls = new CheckEdit();
        this.btnOptFileDir = new SimpleButton();
        this.txtOptFileDir = new ComboBoxEdit();
        this.ckbOutputOption = new CheckEdit();
        this.lblOptFileDir = new LabelControl();
        this.sepExport = new SeparatorLine();
        this.tipExport = new RotatingTipControl();
        this.tabTask = new PanelControl();
        this.sepTask = new SeparatorLine();
        this.splitContainer = new SplitContainerControl();
        this.tvTaskStatus = new TreeList();
        this.colName = new TreeListColumn();
        this.colStatus = new TreeListColumn();
        this.colTotal = new TreeListColumn();
        this.colProgress = new TreeListColumn();
        this.repositoryItemProgressBar1 = new RepositoryItemProgressBar();
        this.txtOutput = new OutputView();
        this.lblOutput = new LabelControl();
        this.tipTask = new RotatingTipControl();
        this.tabOptionsForExpToCassandra = new PanelControl();
        this.ckbCassandraSecond = new CheckEdit();
        this.cmbCassandraTarget = new ComboBoxEdit();
        this.lblCassandraTarget = new LabelControl();
        this.ckbCassandraFirst = new CheckEdit();
        this.sepCassandra = new SeparatorLine();
        this.tipCassandra = new RotatingTipControl();
        this.tabOptionsForExpToXls = new PanelControl();
        this.cmbXlsThird = new ComboBoxEdit();
        this.lblXlsThird = new LabelControl();
        this.cmbXlsFirst = new ComboBoxEdit();
        this.cmbXlsSecond = new ComboBoxEdit();
        this.cmbXlsTarget = new ComboBoxEdit();
        this.lblXlsTarget = new LabelControl();
        this.ckbXlsOption = new CheckEdit();
        this.lblXlsSecond = new LabelControl();
        this.lblXlsFirst = new LabelControl();
        this.sepXls = new SeparatorLine();
        this.tipXls = new RotatingTipControl();
        this.tabOptionsForExpcCsv = new PanelControl();
        this.cmbCsvTarget = new ComboBoxEdit();
        this.lblCsvTarget = new LabelControl();
        this.ckbCsvOption = new CheckEdit();
        this.sepCsv = new SeparatorLine();
        this.tipCsv = new RotatingTipControl();
        this.folderBrowserDialog1 = new FolderBrowserDialog();
        this.saveFileDialog1 = new SaveFileDialog();
        ((ISupportInitialize)this.tabImport).BeginInit();
        this.tabImport.SuspendLayout();
        ((ISupportInitialize)this.barManager1).BeginInit();
        ((ISupportInitialize)this.imageCollection1).BeginInit();
        ((ISupportInitialize)this.repositoryItemCheckEdit1).BeginInit();
        ((ISupportInitialize)this.repositoryItemComboBox1).BeginInit();
        ((ISupportInitialize)this.popupMenu1).BeginInit();
        ((ISupportInitialize)this.tabOptionsForCopy).BeginInit();
        this.tabOptionsForCopy.SuspendLayout();
        ((ISupportInitialize)this.txtCopyOption.Properties).BeginInit();
        ((ISupportInitialize)this.ckbCopyOption.Properties).BeginInit();
        ((ISupportInitialize)this.tabExport).BeginInit();
        this.tabExport.SuspendLayout();
        ((ISupportInitialize)this.btnFileName.Properties).BeginInit();
        ((ISupportInitialize)this.rdCopyToFile.Properties).BeginInit();
        ((ISupportInitialize)this.rdExportToCsv.Properties).BeginInit();
        ((ISupportInitialize)this.rdToCassandra.Properties).BeginInit();
        ((ISupportInitialize)this.rdExportToXls.Properties).BeginInit();
        ((ISupportInitialize)this.txtOptFileDir.Properties).BeginInit();
        ((ISupportInitialize)this.ckbOutputOption.Properties).BeginInit();
        ((ISupportInitialize)this.tabTask).BeginInit();
        this.tabTask.SuspendLayout();
        ((ISupportInitialize)this.splitContainer).BeginInit();
        ((ISupportInitialize)this.splitContainer.Panel1).BeginInit();
        this.splitContainer.Panel1.SuspendLayout();
        ((ISupportInitialize)this.splitContainer.Panel2).BeginInit();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        ((ISupportInitialize)this.tvTaskStatus).BeginInit();
        ((ISupportInitialize)this.repositoryItemProgressBar1).BeginInit();
        ((ISupportInitialize)this.tabOptionsForExpToCassandra).BeginInit();
        this.tabOptionsForExpToCassandra.SuspendLayout();
        ((ISupportInitialize)this.ckbCassandraSecond.Properties).BeginInit();
        ((ISupportInitialize)this.cmbCassandraTarget.Properties).BeginInit();
        ((ISupportInitialize)this.ckbCassandraFirst.Properties).BeginInit();
        ((ISupportInitialize)this.tabOptionsForExpToXls).BeginInit();
        this.tabOptionsForExpToXls.SuspendLayout();
        ((ISupportInitialize)this.cmbXlsThird.Properties).BeginInit();
        ((ISupportInitialize)this.cmbXlsFirst.Properties).BeginInit();
        ((ISupportInitialize)this.cmbXlsSecond.Properties).BeginInit();
        ((ISupportInitialize)this.cmbXlsTarget.Properties).BeginInit();
        ((ISupportInitialize)this.ckbXlsOption.Properties).BeginInit();
        ((ISupportInitialize)this.tabOptionsForExpcCsv).BeginInit();
        this.tabOptionsForExpcCsv.SuspendLayout();
        ((ISupportInitialize)this.cmbCsvTarget.Properties).BeginInit();
        ((ISupportInitialize)this.ckbCsvOption.Properties).BeginInit();
        this.SuspendLayout();
        // 
        // tabImport
        // 
        this.tabImport.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tabImport.Appearance.Options.UseFont = true;
        this.tabImport.BorderStyle = BorderStyles.NoBorder;
        this.tabImport.Controls.Add(this.auChekouts);
        this.tabImport.Controls.Add(this.sepImport);
        this.tabImport.Controls.Add(this.tipImport);
        this.tabImport.Dock = DockStyle.Fill;
        this.tabImport.Location = new Point(0, 30);
        this.tabImport.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this.tabImport.LookAndFeel.UseDefaultLookAndFeel = false;
        this.tabImport.Name = EmbeddedStringTable.GetString(1324703526);
        this.tabImport.Size = new Size(765, 435);
        this.tabImport.TabIndex = 0;
        // 
        // auChekouts
        // 
        this.auChekouts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.auChekouts.BackColor = SystemColors.ControlLightLight;
        this.auChekouts.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.auChekouts.Images = null;
        this.auChekouts.TitleText = EmbeddedStringTable.GetString(1324703510);
        this.auChekouts.Location = new Point(12, 78);
        this.auChekouts.Margin = new System.Windows.Forms.Padding(0);
        this.auChekouts.Name = EmbeddedStringTable.GetString(1324653838);
        this.auChekouts.ShowHeader = false;
        this.auChekouts.HintText = EmbeddedStringTable.GetString(1324703503);
        this.auChekouts.Size = new Size(741, 348);
        this.auChekouts.TabIndex = 36;
        this.auChekouts.AddFolderChangedHandler(new FolderChangedHandler(OnFolderChanged));
        this.auChekouts.AddFormatChangedHandler(new FormatChangedHandler(OnFormatChanged));
        // 
        // sepImport
        // 
        this.sepImport.BackColor = SystemColors.Control;
        this.sepImport.Dock = DockStyle.Top;
        this.sepImport.SetLineColor(SystemColors.ScrollBar);
        this.sepImport.Location = new Point(0, 68);
        this.sepImport.Margin = new System.Windows.Forms.Padding(4);
        this.sepImport.Name = EmbeddedStringTable.GetString(1324653246);
        this.sepImport.Size = new Size(765, 2);
        this.sepImport.TabIndex = 35;
        // 
        // tipImport
        // 
        this.tipImport.BackColor = SystemColors.ControlLightLight;
        this.tipImport.SetTitleText(EmbeddedStringTable.GetString(1324699877));
        this.tipImport.SetTitleFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F, FontStyle.Bold));
        this.tipImport.SetMessageText(EmbeddedStringTable.GetString(1324699864));
        this.tipImport.SetMessageFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F));
        this.tipImport.Dock = DockStyle.Top;
        this.tipImport.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tipImport.Location = new Point(0, 0);
        this.tipImport.Margin = new System.Windows.Forms.Padding(5);
        this.tipImport.Name = EmbeddedStringTable.GetString(1324710063);
        this.tipImport.SetIndex(0);
        this.tipImport.Size = new Size(765, 68);
        this.tipImport.TabIndex = 34;
        // 
        // barManager1
        // 
        this.barManager1.AllowCustomization = false;
        this.barManager1.AllowQuickCustomization = false;
        this.barManager1.Bars.AddRange(new Bar[] { this.barTools });
        this.barManager1.DockControls.Add(this.barDockControlTop);
        this.barManager1.DockControls.Add(this.barDockControlBottom);
        this.barManager1.DockControls.Add(this.barDockControlLeft);
        this.barManager1.DockControls.Add(this.barDockControlRight);
        this.barManager1.Form = this;
        this.barManager1.Images = this.imageCollection1;
        this.barManager1.Items.AddRange(new BarItem[] { this.btnStart, this.btnStop, this.btnPrevious, this.btnNext });
        this.barManager1.MaxItemId = 13;
        this.barManager1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemCheckEdit1, this.repositoryItemComboBox1 });
        // 
        // barTools
        // 
        this.barTools.BarAppearance.Normal.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.barTools.BarAppearance.Normal.Options.UseFont = true;
        this.barTools.BarName = EmbeddedStringTable.GetString(1324653504);
        this.barTools.CanDockStyle = BarCanDockStyle.Top;
        this.barTools.DockCol = 0;
        this.barTools.DockRow = 0;
        this.barTools.DockStyle = BarDockStyle.Top;
        this.barTools.FloatLocation = new Point(49, 167);
        this.barTools.FloatSize = new Size(46, 24);
        this.barTools.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.btnPrevious, true),
            new LinkPersistInfo(this.btnNext, true),
            new LinkPersistInfo(this.btnStart, true),
            new LinkPersistInfo(this.btnStop)});
        this.barTools.OptionsBar.AllowQuickCustomization = false;
        this.barTools.OptionsBar.DisableClose = true;
        this.barTools.OptionsBar.DisableCustomization = true;
        this.barTools.OptionsBar.DrawDragBorder = false;
        this.barTools.OptionsBar.UseWholeRow = true;
        this.barTools.Text = EmbeddedStringTable.GetString(1324653504);
        // 
        // btnPrevious
        // 
        this.btnPrevious.Caption = EmbeddedStringTable.GetString(1324653518);
        this.btnPrevious.Hint = EmbeddedStringTable.GetString(1324653499);
        this.btnPrevious.Id = 11;
        this.btnPrevious.ImageOptions.ImageIndex = 2;
        this.btnPrevious.ItemAppearance.Normal.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.btnPrevious.ItemAppearance.Normal.Options.UseFont = true;
        this.btnPrevious.Name = EmbeddedStringTable.GetString(1324653487);
        this.btnPrevious.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // btnNext
        // 
        this.btnNext.Caption = EmbeddedStringTable.GetString(1324649509);
        this.btnNext.Hint = EmbeddedStringTable.GetString(1324653466);
        this.btnNext.Id = 12;
        this.btnNext.ImageOptions.ImageIndex = 3;
        this.btnNext.Name = EmbeddedStringTable.GetString(1324653450);
        this.btnNext.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // btnStart
        // 
        this.btnStart.Caption = EmbeddedStringTable.GetString(1324653433);
        this.btnStart.Hint = EmbeddedStringTable.GetString(1324653433);
        this.btnStart.Id = 7;
        this.btnStart.ImageOptions.ImageIndex = 0;
        this.btnStart.ItemShortcut = new BarShortcut(Keys.F5);
        this.btnStart.Name = EmbeddedStringTable.GetString(1324653415);
        this.btnStart.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // btnStop
        // 
        this.btnStop.Caption = EmbeddedStringTable.GetString(1324672851);
        this.btnStop.Hint = EmbeddedStringTable.GetString(1324653399);
        this.btnStop.Id = 10;
        this.btnStop.ImageOptions.ImageIndex = 1;
        this.btnStop.Name = EmbeddedStringTable.GetString(1324653386);
        this.btnStop.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = DockStyle.Top;
        this.barDockControlTop.Location = new Point(0, 0);
        this.barDockControlTop.Manager = this.barManager1;
        this.barDockControlTop.Size = new Size(765, 30);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = DockStyle.Bottom;
        this.barDockControlBottom.Location = new Point(0, 465);
        this.barDockControlBottom.Manager = this.barManager1;
        this.barDockControlBottom.Size = new Size(765, 0);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = DockStyle.Left;
        this.barDockControlLeft.Location = new Point(0, 30);
        this.barDockControlLeft.Manager = this.barManager1;
        this.barDockControlLeft.Size = new Size(0, 435);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = DockStyle.Right;
        this.barDockControlRight.Location = new Point(765, 30);
        this.barDockControlRight.Manager = this.barManager1;
        this.barDockControlRight.Size = new Size(0, 435);
        // 
        // imageCollection1
        // 
        this.imageCollection1.ImageStream = (ImageCollectionStreamer)resources.GetObject(EmbeddedStringTable.GetString(1324653368));
        this.imageCollection1.Images.SetKeyName(0, EmbeddedStringTable.GetString(1324653331));
        this.imageCollection1.Images.SetKeyName(1, EmbeddedStringTable.GetString(1324649980));
        this.imageCollection1.Images.SetKeyName(2, EmbeddedStringTable.GetString(1324653317));
        this.imageCollection1.Images.SetKeyName(3, EmbeddedStringTable.GetString(1324653810));
        this.imageCollection1.Images.SetKeyName(4, EmbeddedStringTable.GetString(1324640191));
        // 
        // repositoryItemCheckEdit1
        // 
        this.repositoryItemCheckEdit1.AutoHeight = false;
        this.repositoryItemCheckEdit1.Name = EmbeddedStringTable.GetString(1324653795);
        // 
        // repositoryItemComboBox1
        // 
        this.repositoryItemComboBox1.AutoHeight = false;
        this.repositoryItemComboBox1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.repositoryItemComboBox1.ImmediatePopup = true;
        this.repositoryItemComboBox1.Name = EmbeddedStringTable.GetString(1324653760);
        this.repositoryItemComboBox1.TextEditStyle = TextEditStyles.DisableTextEditor;
        // 
        // popupMenu1
        // 
        this.popupMenu1.Manager = this.barManager1;
        this.popupMenu1.Name = EmbeddedStringTable.GetString(1324653623);
        // 
        // tabOptionsForCopy
        // 
        this.tabOptionsForCopy.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tabOptionsForCopy.Appearance.Options.UseFont = true;
        this.tabOptionsForCopy.BorderStyle = BorderStyles.NoBorder;
        this.tabOptionsForCopy.Controls.Add(this.lblCopyOption);
        this.tabOptionsForCopy.Controls.Add(this.txtCopyOption);
        this.tabOptionsForCopy.Controls.Add(this.ckbCopyOption);
        this.tabOptionsForCopy.Controls.Add(this.sepCopy);
        this.tabOptionsForCopy.Controls.Add(this.tipCopy);
        this.tabOptionsForCopy.Dock = DockStyle.Fill;
        this.tabOptionsForCopy.Location = new Point(0, 30);
        this.tabOptionsForCopy.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this.tabOptionsForCopy.LookAndFeel.UseDefaultLookAndFeel = false;
        this.tabOptionsForCopy.Name = EmbeddedStringTable.GetString(1324699791);
        this.tabOptionsForCopy.Size = new Size(765, 435);
        this.tabOptionsForCopy.TabIndex = 5;
        // 
        // lblCopyOption
        // 
        this.lblCopyOption.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.lblCopyOption.Appearance.Options.UseFont = true;
        this.lblCopyOption.Location = new Point(12, 111);
        this.lblCopyOption.Margin = new System.Windows.Forms.Padding(4);
        this.lblCopyOption.Name = EmbeddedStringTable.GetString(1324699749);
        this.lblCopyOption.Size = new Size(88, 21);
        this.lblCopyOption.TabIndex = 41;
        this.lblCopyOption.Text = EmbeddedStringTable.GetString(1324699739);
        // 
        // txtCopyOption
        // 
        this.txtCopyOption.Location = new Point(114, 110);
        this.txtCopyOption.MenuManager = this.barManager1;
        this.txtCopyOption.Name = EmbeddedStringTable.GetString(1324699722);
        this.txtCopyOption.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.txtCopyOption.Properties.Appearance.Options.UseFont = true;
        this.txtCopyOption.Size = new Size(158, 28);
        this.txtCopyOption.TabIndex = 39;
        // 
        // ckbCopyOption
        // 
        this.ckbCopyOption.Location = new Point(10, 78);
        this.ckbCopyOption.Margin = new System.Windows.Forms.Padding(4);
        this.ckbCopyOption.Name = EmbeddedStringTable.GetString(1324699683);
        this.ckbCopyOption.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.ckbCopyOption.Properties.Appearance.Options.UseFont = true;
        this.ckbCopyOption.Properties.Caption = EmbeddedStringTable.GetString(1324647698);
        this.ckbCopyOption.Size = new Size(408, 25);
        this.ckbCopyOption.TabIndex = 37;
        // 
        // sepCopy
        // 
        this.sepCopy.BackColor = SystemColors.Control;
        this.sepCopy.Dock = DockStyle.Top;
        this.sepCopy.SetLineColor(SystemColors.ScrollBar);
        this.sepCopy.Location = new Point(0, 68);
        this.sepCopy.Margin = new System.Windows.Forms.Padding(4);
        this.sepCopy.Name = EmbeddedStringTable.GetString(1324653596);
        this.sepCopy.Size = new Size(765, 2);
        this.sepCopy.TabIndex = 36;
        // 
        // tipCopy
        // 
        this.tipCopy.BackColor = SystemColors.ControlLightLight;
        this.tipCopy.SetTitleText(EmbeddedStringTable.GetString(1324699649));
        this.tipCopy.SetTitleFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F, FontStyle.Bold));
        this.tipCopy.SetMessageText(EmbeddedStringTable.GetString(1324700157));
        this.tipCopy.SetMessageFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F));
        this.tipCopy.Dock = DockStyle.Top;
        this.tipCopy.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tipCopy.Location = new Point(0, 0);
        this.tipCopy.Margin = new System.Windows.Forms.Padding(5);
        this.tipCopy.Name = EmbeddedStringTable.GetString(1324700095);
        this.tipCopy.SetIndex(0);
        this.tipCopy.Size = new Size(765, 68);
        this.tipCopy.TabIndex = 35;
        // 
        // tabExport
        // 
        this.tabExport.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tabExport.Appearance.Options.UseFont = true;
        this.tabExport.BorderStyle = BorderStyles.NoBorder;
        this.tabExport.Controls.Add(this.btnFileName);
        this.tabExport.Controls.Add(this.rdCopyToFile);
        this.tabExport.Controls.Add(this.rdExportToCsv);
        this.tabExport.Controls.Add(this.rdToCassandra);
        this.tabExport.Controls.Add(this.rdExportToXls);
        this.tabExport.Controls.Add(this.btnOptFileDir);
        this.tabExport.Controls.Add(this.txtOptFileDir);
        this.tabExport.Controls.Add(this.ckbOutputOption);
        this.tabExport.Controls.Add(this.lblOptFileDir);
        this.tabExport.Controls.Add(this.sepExport);
        this.tabExport.Controls.Add(this.tipExport);
        this.tabExport.Dock = DockStyle.Fill;
        this.tabExport.Location = new Point(0, 30);
        this.tabExport.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this.tabExport.LookAndFeel.UseDefaultLookAndFeel = false;
        this.tabExport.Name = EmbeddedStringTable.GetString(1324700056);
        this.tabExport.Size = new Size(765, 435);
        this.tabExport.TabIndex = 6;
        // 
        // btnFileName
        // 
        this.btnFileName.Location = new Point(38, 289);
        this.btnFileName.Margin = new System.Windows.Forms.Padding(4);
        this.btnFileName.Name = EmbeddedStringTable.GetString(1324700044);
        this.btnFileName.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.btnFileName.Properties.Appearance.Options.UseFont = true;
        editorButtonImageOptions1.Image = (Image)resources.GetObject(EmbeddedStringTable.GetString(1324646854));
        this.btnFileName.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, string.Empty, -1, true, true, false, editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, string.Empty, null, null, ToolTipAnchor.Default)});
        this.btnFileName.Size = new Size(550, 28);
        this.btnFileName.TabIndex = 41;
        this.btnFileName.Visible = false;
        this.btnFileName.ButtonClick += new ButtonPressedEventHandler(this.btnCopyFileName_Click);
        // 
        // rdCopyToFile
        // 
        this.rdCopyToFile.Location = new Point(15, 166);
        this.rdCopyToFile.Margin = new System.Windows.Forms.Padding(4);
        this.rdCopyToFile.Name = EmbeddedStringTable.GetString(1324700001);
        this.rdCopyToFile.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.rdCopyToFile.Properties.Appearance.Options.UseFont = true;
        this.rdCopyToFile.Properties.Caption = EmbeddedStringTable.GetString(1324646900);
        this.rdCopyToFile.Properties.CheckStyle = CheckStyles.Radio;
        this.rdCopyToFile.Size = new Size(448, 25);
        this.rdCopyToFile.TabIndex = 3;
        this.rdCopyToFile.CheckedChanged += new EventHandler(this.ChooseCopyToMigrationType);
        // 
        // rdExportToCsv
        // 
        this.rdExportToCsv.Location = new Point(15, 137);
        this.rdExportToCsv.Margin = new System.Windows.Forms.Padding(4);
        this.rdExportToCsv.Name = EmbeddedStringTable.GetString(1324699989);
        this.rdExportToCsv.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.rdExportToCsv.Properties.Appearance.Options.UseFont = true;
        this.rdExportToCsv.Properties.Caption = EmbeddedStringTable.GetString(1324646465);
        this.rdExportToCsv.Properties.CheckStyle = CheckStyles.Radio;
        this.rdExportToCsv.Size = new Size(448, 25);
        this.rdExportToCsv.TabIndex = 2;
        this.rdExportToCsv.CheckedChanged += new EventHandler(this.ChooseCopyToMigrationType);
        // 
        // rdToCassandra
        // 
        this.rdToCassandra.Location = new Point(15, 108);
        this.rdToCassandra.Margin = new System.Windows.Forms.Padding(4);
        this.rdToCassandra.Name = EmbeddedStringTable.GetString(1324699975);
        this.rdToCassandra.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.rdToCassandra.Properties.Appearance.Options.UseFont = true;
        this.rdToCassandra.Properties.Caption = EmbeddedStringTable.GetString(1324646514);
        this.rdToCassandra.Properties.CheckStyle = CheckStyles.Radio;
        this.rdToCassandra.Size = new Size(448, 25);
        this.rdToCassandra.TabIndex = 1;
        this.rdToCassandra.CheckedChanged += new EventHandler(this.ChooseCopyToMigrationType);
        // 
        // rdExportToXls
        // 
        this.rdExportToXls.EditValue = true;
        this.rdExportToXls.Location = new Point(15, 80);
        this.rdExportToXls.Margin = new System.Windows.Forms.Padding(4);
        this.rdExportToXls.Name = EmbeddedStringTable.GetString(1324699960);
        this.rdExportToXls.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.rdExportToXls.Properties.Appearance.Options.UseFont = true;
        this.rdExportToXls.Properties.Caption = EmbeddedStringTable.GetString(1324646445);
        this.rdExportToXls.Properties.CheckStyle = CheckStyles.Radio;
        this.rdExportToXls.Size = new Size(448, 25);
        this.rdExportToXls.TabIndex = 0;
        this.rdExportToXls.CheckedChanged += new EventHandler(this.ChooseCopyToMigrationType);
        // 
        // btnOptFileDir
        // 
        this.btnOptFileDir.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.btnOptFileDir.Appearance.Options.UseFont = true;
        this.btnOptFileDir.CausesValidation = false;
        this.btnOptFileDir.ImageOptions.ImageIndex = 4;
        this.btnOptFileDir.ImageOptions.ImageList = this.imageCollection1;
        this.btnOptFileDir.ImageOptions.Location = ImageLocation.MiddleCenter;
        this.btnOptFileDir.Location = new Point(539, 228);
        this.btnOptFileDir.Name = EmbeddedStringTable.GetString(1324699946);
        this.btnOptFileDir.Size = new Size(22, 23);
        this.btnOptFileDir.TabIndex = 5;
        this.btnOptFileDir.Click += new EventHandler(this.btnExpCsvOptDir_Click);
        // 
        // txtOptFileDir
        // 
        this.txtOptFileDir.Location = new Point(11, 228);
        this.txtOptFileDir.Name = EmbeddedStringTable.GetString(1324699932);
        this.txtOptFileDir.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.txtOptFileDir.Properties.Appearance.Options.UseFont = true;
        this.txtOptFileDir.Properties.AppearanceDropDown.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.txtOptFileDir.Properties.AppearanceDropDown.Options.UseFont = true;
        this.txtOptFileDir.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.txtOptFileDir.Size = new Size(529, 28);
        this.txtOptFileDir.TabIndex = 4;
        // 
        // ckbOutputOption
        // 
        this.ckbOutputOption.Location = new Point(13, 260);
        this.ckbOutputOption.Margin = new System.Windows.Forms.Padding(4);
        this.ckbOutputOption.Name = EmbeddedStringTable.GetString(1324700403);
        this.ckbOutputOption.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.ckbOutputOption.Properties.Appearance.Options.UseFont = true;
        this.ckbOutputOption.Properties.Caption = EmbeddedStringTable.GetString(1324700369);
        this.ckbOutputOption.Size = new Size(448, 25);
        this.ckbOutputOption.TabIndex = 6;
        // 
        // lblOptFileDir
        // 
        this.lblOptFileDir.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.lblOptFileDir.Appearance.Options.UseFont = true;
        this.lblOptFileDir.Location = new Point(15, 205);
        this.lblOptFileDir.Margin = new System.Windows.Forms.Padding(4);
        this.lblOptFileDir.Name = EmbeddedStringTable.GetString(1324700366);
        this.lblOptFileDir.Size = new Size(98, 21);
        this.lblOptFileDir.TabIndex = 40;
        this.lblOptFileDir.Text = EmbeddedStringTable.GetString(1324700325);
        // 
        // sepExport
        // 
        this.sepExport.BackColor = SystemColors.Control;
        this.sepExport.Dock = DockStyle.Top;
        this.sepExport.SetLineColor(SystemColors.ScrollBar);
        this.sepExport.Location = new Point(0, 68);
        this.sepExport.Margin = new System.Windows.Forms.Padding(4);
        this.sepExport.Name = EmbeddedStringTable.GetString(1324653925);
        this.sepExport.Size = new Size(765, 2);
        this.sepExport.TabIndex = 37;
        // 
        // tipExport
        // 
        this.tipExport.BackColor = SystemColors.ControlLightLight;
        this.tipExport.SetTitleText(EmbeddedStringTable.GetString(1324700313));
        this.tipExport.SetTitleFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F, FontStyle.Bold));
        this.tipExport.SetMessageText(EmbeddedStringTable.GetString(1324700275));
        this.tipExport.SetMessageFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F));
        this.tipExport.Dock = DockStyle.Top;
        this.tipExport.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tipExport.Location = new Point(0, 0);
        this.tipExport.Margin = new System.Windows.Forms.Padding(5);
        this.tipExport.Name = EmbeddedStringTable.GetString(1324700230);
        this.tipExport.SetIndex(0);
        this.tipExport.Size = new Size(765, 68);
        this.tipExport.TabIndex = 36;
        // 
        // tabTask
        // 
        this.tabTask.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tabTask.Appearance.Options.UseFont = true;
        this.tabTask.BorderStyle = BorderStyles.NoBorder;
        this.tabTask.ContentImageAlignment = ContentAlignment.BottomCenter;
        this.tabTask.Controls.Add(this.sepTask);
        this.tabTask.Controls.Add(this.splitContainer);
        this.tabTask.Controls.Add(this.tipTask);
        this.tabTask.Dock = DockStyle.Fill;
        this.tabTask.Location = new Point(0, 30);
        this.tabTask.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this.tabTask.LookAndFeel.UseDefaultLookAndFeel = false;
        this.tabTask.Name = EmbeddedStringTable.GetString(1324700218);
        this.tabTask.Size = new Size(765, 435);
        this.tabTask.TabIndex = 7;
        // 
        // sepTask
        // 
        this.sepTask.BackColor = SystemColors.Control;
        this.sepTask.Dock = DockStyle.Top;
        this.sepTask.SetLineColor(SystemColors.ScrollBar);
        this.sepTask.Location = new Point(0, 68);
        this.sepTask.Margin = new System.Windows.Forms.Padding(4);
        this.sepTask.Name = EmbeddedStringTable.GetString(1324654296);
        this.sepTask.Size = new Size(765, 2);
        this.sepTask.TabIndex = 38;
        // 
        // splitContainer
        // 
        this.splitContainer.Dock = DockStyle.Fill;
        this.splitContainer.FixedPanel = SplitFixedPanel.Panel2;
        this.splitContainer.Horizontal = false;
        this.splitContainer.Location = new Point(0, 68);
        this.splitContainer.Name = EmbeddedStringTable.GetString(1324654283);
        this.splitContainer.Panel1.Controls.Add(this.tvTaskStatus);
        this.splitContainer.Panel1.MinSize = 50;
        this.splitContainer.Panel1.Text = EmbeddedStringTable.GetString(1324654263);
        this.splitContainer.Panel2.Controls.Add(this.txtOutput);
        this.splitContainer.Panel2.Controls.Add(this.lblOutput);
        this.splitContainer.Panel2.MinSize = 50;
        this.splitContainer.Panel2.Text = EmbeddedStringTable.GetString(1324654242);
        this.splitContainer.Size = new Size(765, 367);
        this.splitContainer.SplitterPosition = 206;
        this.splitContainer.TabIndex = 37;
        this.splitContainer.Text = EmbeddedStringTable.GetString(1324654225);
        // 
        // tvTaskStatus
        // 
        this.tvTaskStatus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.tvTaskStatus.Appearance.HeaderPanel.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tvTaskStatus.Appearance.HeaderPanel.Options.UseFont = true;
        this.tvTaskStatus.Appearance.Row.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tvTaskStatus.Appearance.Row.Options.UseFont = true;
        this.tvTaskStatus.Columns.AddRange(new TreeListColumn[] { this.colName, this.colStatus, this.colTotal, this.colProgress });
        this.tvTaskStatus.Location = new Point(12, 10);
        this.tvTaskStatus.Name = EmbeddedStringTable.GetString(1324654220);
        this.tvTaskStatus.OptionsBehavior.Editable = false;
        this.tvTaskStatus.OptionsMenu.EnableColumnMenu = false;
        this.tvTaskStatus.OptionsMenu.EnableFooterMenu = false;
        this.tvTaskStatus.OptionsView.ShowRoot = false;
        this.tvTaskStatus.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemProgressBar1 });
        this.tvTaskStatus.Size = new Size(740, 149);
        this.tvTaskStatus.TabIndex = 22;
        this.tvTaskStatus.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.lvTaskStatus_CustomDrawNodeCell);
        // 
        // colName
        // 
        this.colName.Caption = EmbeddedStringTable.GetString(1324700201);
        this.colName.FieldName = EmbeddedStringTable.GetString(1324654200);
        this.colName.Name = EmbeddedStringTable.GetString(1324654187);
        this.colName.Visible = true;
        this.colName.VisibleIndex = 0;
        this.colName.Width = 316;
        // 
        // colStatus
        // 
        this.colStatus.Caption = EmbeddedStringTable.GetString(1324654171);
        this.colStatus.FieldName = EmbeddedStringTable.GetString(1324654171);
        this.colStatus.Name = EmbeddedStringTable.GetString(1324654150);
        this.colStatus.OptionsColumn.FixedWidth = true;
        this.colStatus.UnboundType = UnboundColumnType.String;
        this.colStatus.Visible = true;
        this.colStatus.VisibleIndex = 1;
        this.colStatus.Width = 120;
        // 
        // colTotal
        // 
        this.colTotal.AppearanceCell.Options.UseTextOptions = true;
        this.colTotal.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
        this.colTotal.Caption = EmbeddedStringTable.GetString(1324654136);
        this.colTotal.FieldName = EmbeddedStringTable.GetString(1324654123);
        this.colTotal.Name = EmbeddedStringTable.GetString(1324654107);
        this.colTotal.OptionsColumn.FixedWidth = true;
        this.colTotal.Width = 110;
        // 
        // colProgress
        // 
        this.colProgress.AppearanceCell.Options.UseTextOptions = true;
        this.colProgress.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
        this.colProgress.Caption = EmbeddedStringTable.GetString(1324654094);
        this.colProgress.FieldName = EmbeddedStringTable.GetString(1324654565);
        this.colProgress.Name = EmbeddedStringTable.GetString(1324654546);
        this.colProgress.OptionsColumn.FixedWidth = true;
        this.colProgress.Visible = true;
        this.colProgress.VisibleIndex = 2;
        this.colProgress.Width = 110;
        // 
        // repositoryItemProgressBar1
        // 
        this.repositoryItemProgressBar1.Name = EmbeddedStringTable.GetString(1324654522);
        this.repositoryItemProgressBar1.PercentView = false;
        this.repositoryItemProgressBar1.ProgressViewStyle = ProgressViewStyle.Broken;
        this.repositoryItemProgressBar1.ShowTitle = true;
        // 
        // txtOutput
        // 
        this.txtOutput.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.txtOutput.BackColor = SystemColors.ControlLightLight;
        this.txtOutput.Font = new Font(EmbeddedStringTable.GetString(1324672742), 10F);
        this.txtOutput.Location = new Point(13, 29);
        this.txtOutput.Margin = new System.Windows.Forms.Padding(4);
        this.txtOutput.Name = EmbeddedStringTable.GetString(1324654406);
        this.txtOutput.SetReadOnly(true);
        this.txtOutput.Size = new Size(739, 164);
        this.txtOutput.TabIndex = 24;
        // 
        // lblOutput
        // 
        this.lblOutput.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.lblOutput.Appearance.Options.UseFont = true;
        this.lblOutput.Location = new Point(12, 6);
        this.lblOutput.Name = EmbeddedStringTable.GetString(1324654393);
        this.lblOutput.Size = new Size(26, 21);
        this.lblOutput.TabIndex = 23;
        this.lblOutput.Text = EmbeddedStringTable.GetString(1324654381);
        // 
        // tipTask
        // 
        this.tipTask.BackColor = SystemColors.ControlLightLight;
        this.tipTask.SetTitleText(EmbeddedStringTable.GetString(1324700165));
        this.tipTask.SetTitleFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F, FontStyle.Bold));
        this.tipTask.SetMessageText(EmbeddedStringTable.GetString(1324700643));
        this.tipTask.SetMessageFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F));
        this.tipTask.Dock = DockStyle.Top;
        this.tipTask.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tipTask.Location = new Point(0, 0);
        this.tipTask.Margin = new System.Windows.Forms.Padding(5);
        this.tipTask.Name = EmbeddedStringTable.GetString(1324700608);
        this.tipTask.SetIndex(0);
        this.tipTask.Size = new Size(765, 68);
        this.tipTask.TabIndex = 36;
        // 
        // tabOptionsForExpToCassandra
        // 
        this.tabOptionsForExpToCassandra.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tabOptionsForExpToCassandra.Appearance.Options.UseFont = true;
        this.tabOptionsForExpToCassandra.BorderStyle = BorderStyles.NoBorder;
        this.tabOptionsForExpToCassandra.Controls.Add(this.ckbCassandraSecond);
        this.tabOptionsForExpToCassandra.Controls.Add(this.cmbCassandraTarget);
        this.tabOptionsForExpToCassandra.Controls.Add(this.lblCassandraTarget);
        this.tabOptionsForExpToCassandra.Controls.Add(this.ckbCassandraFirst);
        this.tabOptionsForExpToCassandra.Controls.Add(this.sepCassandra);
        this.tabOptionsForExpToCassandra.Controls.Add(this.tipCassandra);
        this.tabOptionsForExpToCassandra.Dock = DockStyle.Fill;
        this.tabOptionsForExpToCassandra.Location = new Point(0, 30);
        this.tabOptionsForExpToCassandra.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this.tabOptionsForExpToCassandra.LookAndFeel.UseDefaultLookAndFeel = false;
        this.tabOptionsForExpToCassandra.Name = EmbeddedStringTable.GetString(1324700594);
        this.tabOptionsForExpToCassandra.Size = new Size(765, 435);
        this.tabOptionsForExpToCassandra.TabIndex = 12;
        // 
        // ckbCassandraSecond
        // 
        this.ckbCassandraSecond.Location = new Point(10, 135);
        this.ckbCassandraSecond.Margin = new System.Windows.Forms.Padding(4);
        this.ckbCassandraSecond.Name = EmbeddedStringTable.GetString(1324646764);
        this.ckbCassandraSecond.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.ckbCassandraSecond.Properties.Appearance.Options.UseFont = true;
        this.ckbCassandraSecond.Properties.Caption = EmbeddedStringTable.GetString(1324700585);
        this.ckbCassandraSecond.Size = new Size(434, 25);
        this.ckbCassandraSecond.TabIndex = 44;
        // 
        // cmbCassandraTarget
        // 
        this.cmbCassandraTarget.Location = new Point(165, 78);
        this.cmbCassandraTarget.Margin = new System.Windows.Forms.Padding(4);
        this.cmbCassandraTarget.Name = EmbeddedStringTable.GetString(1324700558);
        this.cmbCassandraTarget.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbCassandraTarget.Properties.Appearance.Options.UseFont = true;
        this.cmbCassandraTarget.Properties.AppearanceDropDown.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbCassandraTarget.Properties.AppearanceDropDown.Options.UseFont = true;
        this.cmbCassandraTarget.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.cmbCassandraTarget.Properties.Sorted = true;
        this.cmbCassandraTarget.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.cmbCassandraTarget.Size = new Size(200, 28);
        this.cmbCassandraTarget.TabIndex = 41;
        // 
        // lblCassandraTarget
        // 
        this.lblCassandraTarget.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.lblCassandraTarget.Appearance.Options.UseFont = true;
        this.lblCassandraTarget.Location = new Point(12, 82);
        this.lblCassandraTarget.Margin = new System.Windows.Forms.Padding(4);
        this.lblCassandraTarget.Name = EmbeddedStringTable.GetString(1324646915);
        this.lblCassandraTarget.Size = new Size(97, 21);
        this.lblCassandraTarget.TabIndex = 42;
        this.lblCassandraTarget.Text = EmbeddedStringTable.GetString(1324647414);
        // 
        // ckbCassandraFirst
        // 
        this.ckbCassandraFirst.Location = new Point(10, 106);
        this.ckbCassandraFirst.Margin = new System.Windows.Forms.Padding(4);
        this.ckbCassandraFirst.Name = EmbeddedStringTable.GetString(1324700517);
        this.ckbCassandraFirst.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.ckbCassandraFirst.Properties.Appearance.Options.UseFont = true;
        this.ckbCassandraFirst.Properties.Caption = EmbeddedStringTable.GetString(1324700507);
        this.ckbCassandraFirst.Size = new Size(434, 25);
        this.ckbCassandraFirst.TabIndex = 43;
        // 
        // sepCassandra
        // 
        this.sepCassandra.BackColor = SystemColors.Control;
        this.sepCassandra.Dock = DockStyle.Top;
        this.sepCassandra.SetLineColor(SystemColors.ScrollBar);
        this.sepCassandra.Location = new Point(0, 68);
        this.sepCassandra.Margin = new System.Windows.Forms.Padding(4);
        this.sepCassandra.Name = EmbeddedStringTable.GetString(1324671535);
        this.sepCassandra.Size = new Size(765, 2);
        this.sepCassandra.TabIndex = 40;
        // 
        // tipCassandra
        // 
        this.tipCassandra.BackColor = SystemColors.ControlLightLight;
        this.tipCassandra.SetTitleText(EmbeddedStringTable.GetString(1324700467));
        this.tipCassandra.SetTitleFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F, FontStyle.Bold));
        this.tipCassandra.SetMessageText(EmbeddedStringTable.GetString(1324700460));
        this.tipCassandra.SetMessageFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F));
        this.tipCassandra.Dock = DockStyle.Top;
        this.tipCassandra.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tipCassandra.Location = new Point(0, 0);
        this.tipCassandra.Margin = new System.Windows.Forms.Padding(5);
        this.tipCassandra.Name = EmbeddedStringTable.GetString(1324700911);
        this.tipCassandra.SetIndex(0);
        this.tipCassandra.Size = new Size(765, 68);
        this.tipCassandra.TabIndex = 37;
        // 
        // tabOptionsForExpToXls
        // 
        this.tabOptionsForExpToXls.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tabOptionsForExpToXls.Appearance.Options.UseFont = true;
        this.tabOptionsForExpToXls.BorderStyle = BorderStyles.NoBorder;
        this.tabOptionsForExpToXls.Controls.Add(this.cmbXlsThird);
        this.tabOptionsForExpToXls.Controls.Add(this.lblXlsThird);
        this.tabOptionsForExpToXls.Controls.Add(this.cmbXlsFirst);
        this.tabOptionsForExpToXls.Controls.Add(this.cmbXlsSecond);
        this.tabOptionsForExpToXls.Controls.Add(this.cmbXlsTarget);
        this.tabOptionsForExpToXls.Controls.Add(this.lblXlsTarget);
        this.tabOptionsForExpToXls.Controls.Add(this.ckbXlsOption);
        this.tabOptionsForExpToXls.Controls.Add(this.lblXlsSecond);
        this.tabOptionsForExpToXls.Controls.Add(this.lblXlsFirst);
        this.tabOptionsForExpToXls.Controls.Add(this.sepXls);
        this.tabOptionsForExpToXls.Controls.Add(this.tipXls);
        this.tabOptionsForExpToXls.Dock = DockStyle.Fill;
        this.tabOptionsForExpToXls.Location = new Point(0, 30);
        this.tabOptionsForExpToXls.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this.tabOptionsForExpToXls.LookAndFeel.UseDefaultLookAndFeel = false;
        this.tabOptionsForExpToXls.Name = EmbeddedStringTable.GetString(1324700876);
        this.tabOptionsForExpToXls.Size = new Size(765, 435);
        this.tabOptionsForExpToXls.TabIndex = 17;
        // 
        // cmbXlsThird
        // 
        this.cmbXlsThird.Location = new Point(127, 141);
        this.cmbXlsThird.Margin = new System.Windows.Forms.Padding(4);
        this.cmbXlsThird.Name = EmbeddedStringTable.GetString(1324700832);
        this.cmbXlsThird.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbXlsThird.Properties.Appearance.Options.UseFont = true;
        this.cmbXlsThird.Properties.AppearanceDropDown.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbXlsThird.Properties.AppearanceDropDown.Options.UseFont = true;
        this.cmbXlsThird.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.cmbXlsThird.Properties.Sorted = true;
        this.cmbXlsThird.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.cmbXlsThird.Size = new Size(145, 28);
        this.cmbXlsThird.TabIndex = 1;
        // 
        // lblXlsThird
        // 
        this.lblXlsThird.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.lblXlsThird.Appearance.Options.UseFont = true;
        this.lblXlsThird.Location = new Point(12, 144);
        this.lblXlsThird.Margin = new System.Windows.Forms.Padding(4);
        this.lblXlsThird.Name = EmbeddedStringTable.GetString(1324700823);
        this.lblXlsThird.Size = new Size(82, 21);
        this.lblXlsThird.TabIndex = 45;
        this.lblXlsThird.Text = EmbeddedStringTable.GetString(1324700813);
        // 
        // cmbXlsFirst
        // 
        this.cmbXlsFirst.Location = new Point(127, 78);
        this.cmbXlsFirst.Margin = new System.Windows.Forms.Padding(4);
        this.cmbXlsFirst.Name = EmbeddedStringTable.GetString(1324700796);
        this.cmbXlsFirst.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbXlsFirst.Properties.Appearance.Options.UseFont = true;
        this.cmbXlsFirst.Properties.AppearanceDropDown.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbXlsFirst.Properties.AppearanceDropDown.Options.UseFont = true;
        this.cmbXlsFirst.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.cmbXlsFirst.Properties.Sorted = true;
        this.cmbXlsFirst.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.cmbXlsFirst.Size = new Size(145, 28);
        this.cmbXlsFirst.TabIndex = 0;
        // 
        // cmbXlsSecond
        // 
        this.cmbXlsSecond.Location = new Point(127, 110);
        this.cmbXlsSecond.Margin = new System.Windows.Forms.Padding(4);
        this.cmbXlsSecond.Name = EmbeddedStringTable.GetString(1324700761);
        this.cmbXlsSecond.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbXlsSecond.Properties.Appearance.Options.UseFont = true;
        this.cmbXlsSecond.Properties.AppearanceDropDown.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbXlsSecond.Properties.AppearanceDropDown.Options.UseFont = true;
        this.cmbXlsSecond.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.cmbXlsSecond.Properties.Sorted = true;
        this.cmbXlsSecond.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.cmbXlsSecond.Size = new Size(145, 28);
        this.cmbXlsSecond.TabIndex = 0;
        // 
        // cmbXlsTarget
        // 
        this.cmbXlsTarget.Location = new Point(164, 200);
        this.cmbXlsTarget.Margin = new System.Windows.Forms.Padding(4);
        this.cmbXlsTarget.Name = EmbeddedStringTable.GetString(1324700720);
        this.cmbXlsTarget.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbXlsTarget.Properties.Appearance.Options.UseFont = true;
        this.cmbXlsTarget.Properties.AppearanceDropDown.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbXlsTarget.Properties.AppearanceDropDown.Options.UseFont = true;
        this.cmbXlsTarget.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.cmbXlsTarget.Properties.Sorted = true;
        this.cmbXlsTarget.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.cmbXlsTarget.Size = new Size(200, 28);
        this.cmbXlsTarget.TabIndex = 3;
        // 
        // lblXlsTarget
        // 
        this.lblXlsTarget.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.lblXlsTarget.Appearance.Options.UseFont = true;
        this.lblXlsTarget.Location = new Point(12, 204);
        this.lblXlsTarget.Margin = new System.Windows.Forms.Padding(4);
        this.lblXlsTarget.Name = EmbeddedStringTable.GetString(1324647774);
        this.lblXlsTarget.Size = new Size(97, 21);
        this.lblXlsTarget.TabIndex = 43;
        this.lblXlsTarget.Text = EmbeddedStringTable.GetString(1324647414);
        // 
        // ckbXlsOption
        // 
        this.ckbXlsOption.Location = new Point(10, 172);
        this.ckbXlsOption.Margin = new System.Windows.Forms.Padding(4);
        this.ckbXlsOption.Name = EmbeddedStringTable.GetString(1324647734);
        this.ckbXlsOption.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.ckbXlsOption.Properties.Appearance.Options.UseFont = true;
        this.ckbXlsOption.Properties.Caption = EmbeddedStringTable.GetString(1324647698);
        this.ckbXlsOption.Size = new Size(408, 25);
        this.ckbXlsOption.TabIndex = 2;
        // 
        // lblXlsSecond
        // 
        this.lblXlsSecond.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.lblXlsSecond.Appearance.Options.UseFont = true;
        this.lblXlsSecond.Location = new Point(12, 113);
        this.lblXlsSecond.Margin = new System.Windows.Forms.Padding(4);
        this.lblXlsSecond.Name = EmbeddedStringTable.GetString(1324648184);
        this.lblXlsSecond.Size = new Size(108, 21);
        this.lblXlsSecond.TabIndex = 40;
        this.lblXlsSecond.Text = EmbeddedStringTable.GetString(1324648174);
        // 
        // lblXlsFirst
        // 
        this.lblXlsFirst.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.lblXlsFirst.Appearance.Options.UseFont = true;
        this.lblXlsFirst.Location = new Point(12, 82);
        this.lblXlsFirst.Margin = new System.Windows.Forms.Padding(4);
        this.lblXlsFirst.Name = EmbeddedStringTable.GetString(1324648132);
        this.lblXlsFirst.Size = new Size(113, 21);
        this.lblXlsFirst.TabIndex = 38;
        this.lblXlsFirst.Text = EmbeddedStringTable.GetString(1324648119);
        // 
        // sepXls
        // 
        this.sepXls.BackColor = SystemColors.Control;
        this.sepXls.Dock = DockStyle.Top;
        this.sepXls.SetLineColor(SystemColors.ScrollBar);
        this.sepXls.Location = new Point(0, 68);
        this.sepXls.Margin = new System.Windows.Forms.Padding(4);
        this.sepXls.Name = EmbeddedStringTable.GetString(1324651238);
        this.sepXls.Size = new Size(765, 2);
        this.sepXls.TabIndex = 37;
        // 
        // tipXls
        // 
        this.tipXls.BackColor = SystemColors.ControlLightLight;
        this.tipXls.SetTitleText(EmbeddedStringTable.GetString(1324700712));
        this.tipXls.SetTitleFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F, FontStyle.Bold));
        this.tipXls.SetMessageText(EmbeddedStringTable.GetString(1324700674));
        this.tipXls.SetMessageFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F));
        this.tipXls.Dock = DockStyle.Top;
        this.tipXls.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tipXls.Location = new Point(0, 0);
        this.tipXls.Margin = new System.Windows.Forms.Padding(5);
        this.tipXls.Name = EmbeddedStringTable.GetString(1324651188);
        this.tipXls.SetIndex(0);
        this.tipXls.Size = new Size(765, 68);
        this.tipXls.TabIndex = 35;
        // 
        // tabOptionsForExpcCsv
        // 
        this.tabOptionsForExpcCsv.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tabOptionsForExpcCsv.Appearance.Options.UseFont = true;
        this.tabOptionsForExpcCsv.BorderStyle = BorderStyles.NoBorder;
        this.tabOptionsForExpcCsv.Controls.Add(this.cmbCsvTarget);
        this.tabOptionsForExpcCsv.Controls.Add(this.lblCsvTarget);
        this.tabOptionsForExpcCsv.Controls.Add(this.ckbCsvOption);
        this.tabOptionsForExpcCsv.Controls.Add(this.sepCsv);
        this.tabOptionsForExpcCsv.Controls.Add(this.tipCsv);
        this.tabOptionsForExpcCsv.Dock = DockStyle.Fill;
        this.tabOptionsForExpcCsv.Location = new Point(0, 30);
        this.tabOptionsForExpcCsv.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this.tabOptionsForExpcCsv.LookAndFeel.UseDefaultLookAndFeel = false;
        this.tabOptionsForExpcCsv.Name = EmbeddedStringTable.GetString(1324701122);
        this.tabOptionsForExpcCsv.Size = new Size(765, 435);
        this.tabOptionsForExpcCsv.TabIndex = 22;
        // 
        // cmbCsvTarget
        // 
        this.cmbCsvTarget.Location = new Point(165, 78);
        this.cmbCsvTarget.Margin = new System.Windows.Forms.Padding(4);
        this.cmbCsvTarget.Name = EmbeddedStringTable.GetString(1324701110);
        this.cmbCsvTarget.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbCsvTarget.Properties.Appearance.Options.UseFont = true;
        this.cmbCsvTarget.Properties.AppearanceDropDown.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.cmbCsvTarget.Properties.AppearanceDropDown.Options.UseFont = true;
        this.cmbCsvTarget.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.cmbCsvTarget.Properties.Sorted = true;
        this.cmbCsvTarget.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.cmbCsvTarget.Size = new Size(200, 28);
        this.cmbCsvTarget.TabIndex = 0;
        // 
        // lblCsvTarget
        // 
        this.lblCsvTarget.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.lblCsvTarget.Appearance.Options.UseFont = true;
        this.lblCsvTarget.Location = new Point(12, 82);
        this.lblCsvTarget.Margin = new System.Windows.Forms.Padding(4);
        this.lblCsvTarget.Name = EmbeddedStringTable.GetString(1324647209);
        this.lblCsvTarget.Size = new Size(97, 21);
        this.lblCsvTarget.TabIndex = 40;
        this.lblCsvTarget.Text = EmbeddedStringTable.GetString(1324647414);
        // 
        // ckbCsvOption
        // 
        this.ckbCsvOption.Location = new Point(9, 111);
        this.ckbCsvOption.Margin = new System.Windows.Forms.Padding(4);
        this.ckbCsvOption.Name = EmbeddedStringTable.GetString(1324701098);
        this.ckbCsvOption.Properties.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.ckbCsvOption.Properties.Appearance.Options.UseFont = true;
        this.ckbCsvOption.Properties.Caption = EmbeddedStringTable.GetString(1324647360);
        this.ckbCsvOption.Size = new Size(434, 25);
        this.ckbCsvOption.TabIndex = 39;
        // 
        // sepCsv
        // 
        this.sepCsv.BackColor = SystemColors.Control;
        this.sepCsv.Dock = DockStyle.Top;
        this.sepCsv.SetLineColor(SystemColors.ScrollBar);
        this.sepCsv.Location = new Point(0, 68);
        this.sepCsv.Margin = new System.Windows.Forms.Padding(4);
        this.sepCsv.Name = EmbeddedStringTable.GetString(1324651138);
        this.sepCsv.Size = new Size(765, 2);
        this.sepCsv.TabIndex = 38;
        // 
        // tipCsv
        // 
        this.tipCsv.BackColor = SystemColors.ControlLightLight;
        this.tipCsv.SetTitleText(EmbeddedStringTable.GetString(1324701057));
        this.tipCsv.SetTitleFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F, FontStyle.Bold));
        this.tipCsv.SetMessageText(EmbeddedStringTable.GetString(1324701051));
        this.tipCsv.SetMessageFont(new Font(EmbeddedStringTable.GetString(1324671654), 10F));
        this.tipCsv.Dock = DockStyle.Top;
        this.tipCsv.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.tipCsv.Location = new Point(0, 0);
        this.tipCsv.Margin = new System.Windows.Forms.Padding(5);
        this.tipCsv.Name = EmbeddedStringTable.GetString(1324651046);
        this.tipCsv.SetIndex(0);
        this.tipCsv.Size = new Size(765, 68);
        this.tipCsv.TabIndex = 36;
        // 
        // ExportForm2
        // 
        this.AutoScaleDimensions = new SizeF(10F, 20F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.tabOptionsForCopy);
        this.Controls.Add(this.tabExport);
        this.Controls.Add(this.tabOptionsForExpToCassandra);
        this.Controls.Add(this.tabTask);
        this.Controls.Add(this.tabOptionsForExpToXls);
        this.Controls.Add(this.tabOptionsForExpcCsv);
        this.Controls.Add(this.tabImport);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Font = new Font(EmbeddedStringTable.GetString(1324672742), 10F);
        this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
        this.Name = EmbeddedStringTable.GetString(1324700987);
        this.Size = new Size(765, 465);
        ((ISupportInitialize)this.tabImport).EndInit();
        this.tabImport.ResumeLayout(false);
        ((ISupportInitialize)this.barManager1).EndInit();
        ((ISupportInitialize)this.imageCollection1).EndInit();
        ((ISupportInitialize)this.repositoryItemCheckEdit1).EndInit();
        ((ISupportInitialize)this.repositoryItemComboBox1).EndInit();
        ((ISupportInitialize)this.popupMenu1).EndInit();
        ((ISupportInitialize)this.tabOptionsForCopy).EndInit();
        this.tabOptionsForCopy.ResumeLayout(false);
        this.tabOptionsForCopy.PerformLayout();
        ((ISupportInitialize)this.txtCopyOption.Properties).EndInit();
        ((ISupportInitialize)this.ckbCopyOption.Properties).EndInit();
        ((ISupportInitialize)this.tabExport).EndInit();
        this.tabExport.ResumeLayout(false);
        this.tabExport.PerformLayout();
        ((ISupportInitialize)this.btnFileName.Properties).EndInit();
        ((ISupportInitialize)this.rdCopyToFile.Properties).EndInit();
        ((ISupportInitialize)this.rdExportToCsv.Properties).EndInit();
        ((ISupportInitialize)this.rdToCassandra.Properties).EndInit();
        ((ISupportInitialize)this.rdExportToXls.Properties).EndInit();
        ((ISupportInitialize)this.txtOptFileDir.Properties).EndInit();
        ((ISupportInitialize)this.ckbOutputOption.Properties).EndInit();
        ((ISupportInitialize)this.tabTask).EndInit();
        this.tabTask.ResumeLayout(false);
        ((ISupportInitialize)this.splitContainer.Panel1).EndInit();
        this.splitContainer.Panel1.ResumeLayout(false);
        ((ISupportInitialize)this.splitContainer.Panel2).EndInit();
        this.splitContainer.Panel2.ResumeLayout(false);
        this.splitContainer.Panel2.PerformLayout();
        ((ISupportInitialize)this.splitContainer).EndInit();
        this.splitContainer.ResumeLayout(false);
        ((ISupportInitialize)this.tvTaskStatus).EndInit();
        ((ISupportInitialize)this.repositoryItemProgressBar1).EndInit();
        ((ISupportInitialize)this.tabOptionsForExpToCassandra).EndInit();
        this.tabOptionsForExpToCassandra.ResumeLayout(false);
        this.tabOptionsForExpToCassandra.PerformLayout();
        ((ISupportInitialize)this.ckbCassandraSecond.Properties).EndInit();
        ((ISupportInitialize)this.cmbCassandraTarget.Properties).EndInit();
        ((ISupportInitialize)this.ckbCassandraFirst.Properties).EndInit();
        ((ISupportInitialize)this.tabOptionsForExpToXls).EndInit();
        this.tabOptionsForExpToXls.ResumeLayout(false);
        this.tabOptionsForExpToXls.PerformLayout();
        ((ISupportInitialize)this.cmbXlsThird.Properties).EndInit();
        ((ISupportInitialize)this.cmbXlsFirst.Properties).EndInit();
        ((ISupportInitialize)this.cmbXlsSecond.Properties).EndInit();
        ((ISupportInitialize)this.cmbXlsTarget.Properties).EndInit();
        ((ISupportInitialize)this.ckbXlsOption.Properties).EndInit();
        ((ISupportInitialize)this.tabOptionsForExpcCsv).EndInit();
        this.tabOptionsForExpcCsv.ResumeLayout(false);
        this.tabOptionsForExpcCsv.PerformLayout();
        ((ISupportInitialize)this.cmbCsvTarget.Properties).EndInit();
        ((ISupportInitialize)this.ckbCsvOption.Properties).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
