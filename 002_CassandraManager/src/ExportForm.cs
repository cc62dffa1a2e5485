/*
 * A user control that stacks seven full-size panels in one place and shows one at a time: file
 * type, three per-format option panels, a package collection page, further options and a log. An
 * outside controller drives it through the injected bindings and the public setters. The control
 * reports back through two events: _Validate when the user picks a format, and _Replace when a
 * hash cell is edited. The _IgnoreChanges flag separates programmatic updates from user edits, so
 * filling grids or setting the format in code raises neither event. Log text can arrive from any
 * thread and is marshalled onto the UI thread before it touches the output view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using Padding = System.Windows.Forms.Padding;

/// <summary>
/// Implements ISheetEditor and IPanelHost mostly by returning the bindings created in the binder
/// constructor, so every getter returns null on an instance built with the parameterless
/// constructor.
/// </summary>
internal sealed class ExportForm : ShortcutHostControl, ISheetEditor, IPanelHost
{
    /// <summary>
    /// Bindings for the four toolbar buttons, created once by binder.BindBarItem and handed out
    /// unchanged by the Get...Page methods.
    /// </summary>
    private readonly INodeSource _HeaderPage;
    private readonly INodeSource _FooterPage;
    private readonly INodeSource _SidePage;
    private readonly INodeSource _BodyPage;
    /// <summary>
    /// Wraps the inner editor of _OutputPath; it is exposed as GetFirstReader, not under a
    /// path-named getter.
    /// </summary>
    private readonly ControlBinding _PathBinding;
    private readonly IStringListStore _LeftNames;
    private readonly IStringListStore _RightNames;
    private readonly IStringListStore _TopNames;
    private readonly INumericBinding _PrimarySource;
    private readonly CheckBinding _FirstColumnDef;
    private readonly ControlBinding _DelimiterBinding;
    private readonly IStringListStore _BottomNames;
    private readonly IStringListStore _SideNames;
    private readonly INumericBinding _SecondarySource;
    private readonly CheckBinding _SecondColumnDef;
    private readonly ControlBinding _ThirdReader;
    private readonly IStringListStore _ThirdNames;
    private readonly INodeSource _DetailPage;
    private readonly IStringListStore _ExtraNames;
    private readonly CheckBinding _OptionCheck;

    /// <summary>
    /// Raised only from FileTypes_CheckedChanged, after the save-dialog filter has been switched to
    /// the newly chosen format.
    /// </summary>
    private event Flush _Validate;
    /// <summary>
    /// Raised with a package key and its new hash when a user edit lands in the package list.
    /// </summary>
    private event ReplaceHandler _Replace;

    /// <summary>
    /// While true, CheckedChanged and CellValueChanged handlers return early; set around every
    /// programmatic change to the radios or package rows.
    /// </summary>
    private bool _IgnoreChanges;
    /// <summary>
    /// Preview column whose cells CustomDrawNodeCell paints with the selected-row look; null means
    /// no column is highlighted.
    /// </summary>
    private TreeListColumn _FocusedCol;

    /// <summary>
    /// Log text queued by background threads; guarded by _PendingLock and drained in one piece by
    /// FlushPendingText.
    /// </summary>
    private readonly StringBuilder _PendingText = new StringBuilder();
    private readonly object _PendingLock = new object();

    #region Components

    private IContainer _Children;
    private PanelControl _FileType;
    private BarManager _BarManager;
    private Bar _MainMenuBar;
    private BarDockControl _BarTop;
    private BarDockControl _BarBottom;
    private BarDockControl _BarLeft;
    private BarDockControl _BarRight;
    private PopupMenu _Context;
    private ImageCollection _Svgs;
    private RepositoryItemComboBox _BarComboRepository;
    private RepositoryItemCheckEdit _BarCheckRepository;
    private BarButtonItem _HeaderPageItem;
    private BarButtonItem _FooterPageItem;
    private BarButtonItem _SidePageItem;
    private LabelControl _JsonDescriptionLbl;
    private CheckEdit _Json;
    private LabelControl _CsvDescriptionLbl;
    private CheckEdit _Csv;
    private BarButtonItem _BodyPageItem;
    private PanelControl _LogPanel;
    private PanelControl _JsonOptionsPanel;
    private RotatingTipControl _FileTypeHeader;
    private RotatingTipControl _JsonOptionsHeader;
    private RotatingTipControl _LogHeader;
    private PanelControl _CsvOptionsPanel;
    private RotatingTipControl _CsvOptionsHeader;
    private PanelControl _ImportOptionsPanel;
    private RotatingTipControl _ImportOptionsHeader;
    private LabelControl _OutputPathLbl;
    private GroupControl _CsvOptionsGroup;
    private LabelControl _CsvTopLbl;
    private LabelControl _CsvPreviewLbl;
    /// <summary>
    /// Unbound grid filled by PopulateTreeList; its columns are rebuilt on every SetRows call in
    /// CSV mode.
    /// </summary>
    private TreeList _CsvPreview;
    private ComboBoxEdit _CsvRightCombo;
    private LabelControl _CsvRightLbl;
    private CheckEdit _CsvFirstColumnCheck;
    private LabelControl _CsvPrimaryLbl;
    private SpinEdit _CsvPrimarySpin;
    private GroupControl _ImportOptionsGroup;
    private ComboBoxEdit _CsvTopCombo;
    private PathEditor _OutputPath;
    private ComboBoxEdit _CsvLeftCombo;
    private LabelControl _CsvLeftLbl;
    private PanelControl _CollectionPanel;
    private LabelControl _PreviewLbl;
    /// <summary>
    /// One column per package, captioned with the package path; FocusedNodeChanged matches rows of
    /// _PackageList to these columns by that caption.
    /// </summary>
    private TreeList _PackagePreview;
    private TreeListColumn _PreviewCol;
    private RotatingTipControl _CollectionHeader;
    /// <summary>
    /// Rows carry the package name in Tag; only the hash column is editable, so CellValueChanged
    /// here always reflects a hash choice.
    /// </summary>
    private TreeList _PackageList;
    private TreeListColumn _PathCol;
    private TreeListColumn _UrlCol;
    private TreeListColumn _HashCol;
    private ComboBoxEdit _ExtraCombo;
    private LabelControl _ExtraLbl;
    private OutputView _LogOutput;
    private LabelControl _LogLbl;
    private GroupControl _JsonOptionsGroup;
    private ComboBoxEdit _JsonCombo;
    private LabelControl _JsonComboLbl;
    private SeparatorLine _FileTypeSeparator;
    private SeparatorLine _JsonOptionsSeparator;
    private SeparatorLine _ImportOptionsSeparator;
    private SeparatorLine _CollectionSeparator;
    private SeparatorLine _CsvOptionsSeparator;
    private SeparatorLine _LogSeparator;
    private RepositoryItemCheckEdit _ItemLeft_RepositoryItemCheckEdit;
    private RepositoryItemTextEdit _ItemRight_RepositoryItemTextEdit;
    private GroupControl _CollectionGroup;
    private SimpleButton _DetailButton;
    public ComboBoxEdit tableCombo;
    private LabelControl _TableLbl;
    /// <summary>
    /// Editor for the hash column; its items come from SetNames, and closing it posts the value
    /// through HashCombo_Closed.
    /// </summary>
    private RepositoryItemComboBox _HashComboRepository;
    private LabelControl _DelimiterLbl;
    public TextEdit delimiterEdit;
    private CheckEdit _ImportOptionCheck;
    private PanelControl _ExcelOptionsPanel;
    private SeparatorLine _ExcelOptionsSeparator;
    private GroupControl _ExcelOptionsGroup;
    private RotatingTipControl _ExcelOptionsHeader;
    private LabelControl _ExcelDescriptionLbl;
    private CheckEdit _Excel;
    public TextEdit headerTextEdit;
    private LabelControl _HeaderTextLbl;
    private ComboBoxEdit _ExcelSideCombo;
    private LabelControl _ExcelSideLbl;
    private CheckEdit _ExcelSecondColumnCheck;
    private LabelControl _ExcelSecondaryLbl;
    private SpinEdit _ExcelSecondarySpin;
    private LabelControl _ExcelPreviewLbl;
    private TreeList _ExcelPreview;

    #endregion Components

    /// <summary>
    /// Leaves every binding field null, so the getters below return null on an instance built this
    /// way.
    /// </summary>
    public ExportForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Builds the designer layout first, because each Bind call needs the controls to exist; only
    /// _ExtraNames is bound together with its label.
    /// </summary>
    public ExportForm(ControlBinder binder)
    {
        InitializeComponent();
        _HeaderPage = binder.BindBarItem(_HeaderPageItem);
        _FooterPage = binder.BindBarItem(_FooterPageItem);
        _BodyPage = binder.BindBarItem(_BodyPageItem);
        _SidePage = binder.BindBarItem(_SidePageItem);
        _PathBinding = binder.BindText(_OutputPath.GetPathEditor(), null);
        _LeftNames = binder.BindCombo(_CsvLeftCombo, null);
        _RightNames = binder.BindCombo(_CsvRightCombo, null);
        _TopNames = binder.BindCombo(_CsvTopCombo, null);
        _PrimarySource = binder.BindSpin(_CsvPrimarySpin, null);
        _FirstColumnDef = binder.BindCheck(_CsvFirstColumnCheck, null);
        _DelimiterBinding = binder.BindText(delimiterEdit, null);
        _BottomNames = binder.BindCombo(_JsonCombo, null);
        _SideNames = binder.BindCombo(_ExcelSideCombo, null);
        _SecondarySource = binder.BindSpin(_ExcelSecondarySpin, null);
        _SecondColumnDef = binder.BindCheck(_ExcelSecondColumnCheck, null);
        _ThirdReader = binder.BindText(headerTextEdit, null);
        _ThirdNames = binder.BindCombo(tableCombo, null);
        _DetailPage = binder.BindSimpleButton(_DetailButton);
        _ExtraNames = binder.BindCombo(_ExtraCombo, _ExtraLbl);
        _OptionCheck = binder.BindCheck(_ImportOptionCheck, null);
    }

    /// <summary>
    /// FileOptions has no panel of its own: GetLayout chooses the JSON, CSV or Excel panel, so it
    /// throws if no format radio is checked. CSV renumbers the later steps to 4 and 5, while JSON
    /// and Excel use 3 and 4. Any other enum value throws ArgumentOutOfRangeException.
    /// </summary>
    public void ShowSection(ImportSection section)
    {
        switch (section)
        {
            case ImportSection.FileType:
                _FileType.BringToFront();
                break;

            case ImportSection.FileOptions:
                switch (GetLayout())
                {
                    case ExportFormat2.Json:
                        UpdateStepTitles(3);
                        _JsonOptionsPanel.BringToFront();
                        break;

                    case ExportFormat2.Csv:
                        UpdateStepTitles(4);
                        _CsvOptionsPanel.BringToFront();
                        break;

                    case ExportFormat2.Excel:
                        UpdateStepTitles(3);
                        _ExcelOptionsPanel.BringToFront();
                        break;
                }
                break;

            case ImportSection.CollectionOptions:
                _CollectionPanel.BringToFront();
                break;

            case ImportSection.ImportOptions:
                _ImportOptionsPanel.BringToFront();
                break;

            case ImportSection.Log:
                _LogPanel.BringToFront();
                break;

            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324701376), section, null);
        }
    }

    /// <summary>
    /// Overwrites the character at index 5 of each header title with a step digit, so both titles
    /// must be at least six characters long or the StringBuilder indexer throws. Only the first
    /// character of the number is written: step 3 writes '3' into the options header and '4' into
    /// the log header.
    /// </summary>
    private void UpdateStepTitles(int step)
    {
        StringBuilder title = new StringBuilder(_ImportOptionsHeader.GetTitleText());
        title[5] = step.ToString()[0];
        _ImportOptionsHeader.SetTitleText(title.ToString());

        title = new StringBuilder(_LogHeader.GetTitleText());
        title[5] = (step + 1).ToString()[0];
        _LogHeader.SetTitleText(title.ToString());
    }

    public void ClearFilters()
    {
        _LogOutput.ClearOutput();
    }

    /// <summary>
    /// When called from a worker thread it re-posts itself with BeginInvoke and returns at once, so
    /// the text is appended later on the UI thread. The flag selects AppendSecondary over Append,
    /// and a looked-up suffix is added in both cases.
    /// </summary>
    public void SetFlag(string text, bool secondary)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new AppendLogDelegate(SetFlag), text, secondary);
            return;
        }

        if (!secondary)
            _LogOutput.Append(text + EmbeddedStringTable.GetString(1324675686));
        else
            _LogOutput.AppendSecondary(text + EmbeddedStringTable.GetString(1324675686));
        _LogOutput.ScrollToEnd();
    }

    /// <summary>
    /// Coalesces bursts of background calls into one UI update. A worker thread queues a
    /// BeginInvoke only when the buffer was empty before its append, so ten quick calls produce one
    /// flush carrying ten lines. On the UI thread the line is queued and flushed at once, which
    /// keeps it in order behind lines already waiting.
    /// </summary>
    public void SetTitle3(string text)
    {
        if (InvokeRequired)
        {
            lock (_PendingLock)
            {
                bool flushPending = _PendingText.Length != 0;
                _PendingText.AppendLine(text);
                if (!flushPending)
                    BeginInvoke(new FlushDelegate(FlushPendingText));
            }
        }
        else
        {
            lock (_PendingLock)
                _PendingText.AppendLine(text);
            FlushPendingText();
        }
    }

    /// <summary>
    /// Takes the buffer and clears it under the lock, then appends outside the lock so workers are
    /// not blocked by UI work. A flush that finds the buffer already drained by an earlier flush
    /// returns without doing anything.
    /// </summary>
    private void FlushPendingText()
    {
        string text;
        lock (_PendingLock)
        {
            if (_PendingText.Length == 0)
                return;
            text = _PendingText.ToString();
            _PendingText.Clear();
        }
        _LogOutput.AppendPrimary(text);
        _LogOutput.ScrollToEnd();
    }

    /// <summary>
    /// Fills only the preview of the current format, using that format's column-definition check as
    /// the header flag; in JSON mode the rows are ignored.
    /// </summary>
    public void SetRows(List<List<string>> rows)
    {
        switch (GetLayout())
        {
            case ExportFormat2.Csv:
                PopulateTreeList(_CsvPreview, rows, GetFirstColumnDef().Current());
                break;

            case ExportFormat2.Excel:
                PopulateTreeList(_ExcelPreview, rows, GetSecondColumnDef().Current());
                break;
        }
    }

    /// <summary>
    /// Rebuilds the preview grid before the list so that focusing the first row can find its
    /// column. Focusing that row raises FocusedNodeChanged, which scrolls and highlights the
    /// preview. _IgnoreChanges stays set throughout so that filling cells does not raise _Replace.
    /// </summary>
    public void SetColumns(List<PackageManifest> packages)
    {
        _FocusedCol = null;
        _IgnoreChanges = true;
        FillPackagePreview(packages);
        _PackageList.BeginUpdate();
        try
        {
            _PackageList.ClearNodes();
            foreach (PackageManifest package in packages)
            {
                TreeListNode node = _PackageList.AppendNode(null, (TreeListNode)null);
                node.Tag = package.GetName();
                node.SetValue(_PathCol, package.GetPath());
                node.SetValue(_UrlCol, package.GetUrl());
                node.SetValue(_HashCol, package.GetHash());
            }
        }
        finally
        {
            _PackageList.EndUpdate();
        }
        if (_PackageList.Nodes.FirstNode != null)
            _PackageList.SetFocusedNode(_PackageList.Nodes.FirstNode);
        _IgnoreChanges = false;
    }

    /// <summary>
    /// Looks a row up by the package name stored in Tag; the first match wins, and an unknown key
    /// changes nothing. The flag is reset in finally, so an exception from SetValue cannot leave
    /// later user edits suppressed.
    /// </summary>
    public void SetRange(string key, string url, string hash)
    {
        _IgnoreChanges = true;
        try
        {
            TreeListNode node = _PackageList.Nodes.Cast<TreeListNode>()
                .Where(n => (string)n.Tag == key)
                .FirstOrDefault();
            if (node != null)
            {
                node.SetValue(_UrlCol, url);
                node.SetValue(_HashCol, hash);
            }
        }
        finally
        {
            _IgnoreChanges = false;
        }
    }

    /// <summary>
    /// Replaces the hash combo items; rows keep their current hash text even if it is no longer in
    /// the list.
    /// </summary>
    public void SetNames(IEnumerable<string> names)
    {
        _HashComboRepository.Items.Clear();
        foreach (string name in names)
            _HashComboRepository.Items.Add(name);
    }

    protected override Image GetSessionImage()
    {
        return ImageResources4.GetBitmap13();
    }

    /// <summary>
    /// Builds one column per package and one row per file index. Row count comes from the first
    /// package, so every package needs at least that many files or the index throws. An empty list
    /// returns inside try: the grid is left cleared and BestFitColumns is skipped.
    /// </summary>
    private void FillPackagePreview(List<PackageManifest> packages)
    {
        _PackagePreview.BeginUnboundLoad();
        try
        {
            _PackagePreview.ClearNodes();
            _PackagePreview.Columns.Clear();
            if (packages.Count == 0)
                return;
            foreach (PackageManifest package in packages)
            {
                TreeListColumn column = _PackagePreview.Columns.Add();
                column.UnboundType = UnboundColumnType.String;
                column.Visible = true;
                column.Caption = package.GetPath();
                column.MaxWidth = 400;
            }

            _PackagePreview.OptionsView.ShowColumns = true;
            for (int row = 0; row < packages[0].GetFiles().Count; ++row)
            {
                TreeListNode node = _PackagePreview.AppendNode(null, (TreeListNode)null);
                for (int col = 0; col < packages.Count; ++col)
                    node.SetValue(col, packages[col].GetFiles()[row]);
            }
        }
        finally
        {
            _PackagePreview.EndUnboundLoad();
        }
        _PackagePreview.BestFitColumns();
    }

    /// <summary>
    /// Column count comes from the first row. When autoRename is set, that row supplies the
    /// captions and is skipped as data. Duplicate captions get a looked-up separator S plus a
    /// counter shared by all columns, so headers a,a,b,b become a, aS1, b, bS2. Without autoRename
    /// the headers stay hidden and every row, including the first, is data.
    /// </summary>
    private static void PopulateTreeList(TreeList treeList, List<List<string>> source, bool autoRename)
    {
        treeList.BeginUnboundLoad();
        try
        {
            treeList.ClearNodes();
            treeList.Columns.Clear();
            if (source.Count == 0)
                return;
            List<string> stringList = new List<string>();
            int num1 = 0;
            for (int index = 0; index < source[0].Count; ++index)
            {
                TreeListColumn treeListColumn = treeList.Columns.Add();
                treeListColumn.UnboundType = UnboundColumnType.String;
                treeListColumn.Visible = true;
                treeListColumn.MaxWidth = 400;
                if (autoRename)
                {
                    string str1 = source[0][index];
                    string str2 = string.Empty;
                    while (stringList.IndexOf(str1 + str2) != -1)
                        str2 = EmbeddedStringTable.GetString(1324720147) + (num1 = num1 + 1);
                    treeListColumn.Caption = str1 + str2;
                    stringList.Add(treeListColumn.Caption);
                }
            }

            treeList.OptionsView.ShowColumns = autoRename;
            for (int index1 = autoRename ? 1 : 0; index1 < source.Count; ++index1)
            {
                TreeListNode listNode = treeList.AppendNode(null, (TreeListNode)null);
                for (int index2 = 0; index2 < source[index1].Count; ++index2)
                    listNode.SetValue(index2, source[index1][index2]);
            }
        }
        finally
        {
            treeList.EndUnboundLoad();
        }

        treeList.BestFitColumns();
    }

    /// <summary>
    /// Ignores programmatic changes made by SetLayout. If no radio is checked yet, mid-switch, it
    /// returns without raising _Validate.
    /// </summary>
    private void FileTypes_CheckedChanged(object sender, EventArgs e)
    {
        if (_IgnoreChanges)
            return;
        ExportFormat2 format;
        if (_Csv.Checked)
            format = ExportFormat2.Csv;
        else if (_Json.Checked)
            format = ExportFormat2.Json;
        else if (_Excel.Checked)
            format = ExportFormat2.Excel;
        else
            return;
        UpdatePathOptions(format);
        _Validate?.Invoke();
    }

    /// <summary>
    /// Sends the row's package name and its current hash-column value to _Replace subscribers.
    /// </summary>
    private void PackageList_CellValueChanged(object sender, CellValueChangedEventArgs args)
    {
        if (_IgnoreChanges)
            return;
        _Replace?.Invoke((string)args.Node.Tag, (string)args.Node.GetValue(_HashCol));
    }

    /// <summary>
    /// Scrolls the preview so the matching column starts about 200 pixels from the left edge,
    /// clamped at 0: a column at 650 gives LeftCoord 450, one at 150 gives 0. Refresh and
    /// InvalidateNodes then repaint the cells under the new _FocusedCol.
    /// </summary>
    private void PackageList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs args)
    {
        if (args.Node == null)
            return;
        string path = (string)args.Node.GetValue(_PathCol);
        foreach (TreeListColumn column in _PackagePreview.Columns)
        {
            if (column.Caption == path)
            {
                int left = _PackagePreview.ViewInfo.ColumnsInfo[column].Bounds.Left;
                _PackagePreview.LeftCoord = Math.Max(left - 200, 0);
                _FocusedCol = column;
                _PackagePreview.Refresh();
                _PackagePreview.InvalidateNodes();
                return;
            }
        }
    }

    private void PackagePreview_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs args)
    {
        if (args.Column == _FocusedCol)
            args.Appearance.Assign(_PackagePreview.ViewInfo.PaintAppearance.SelectedRow);
    }

    /// <summary>
    /// PostEditor commits the chosen hash to the cell when the dropdown closes, so CellValueChanged
    /// fires right away instead of when focus leaves the cell.
    /// </summary>
    private void HashCombo_Closed(object sender, ClosedEventArgs e)
    {
        _PackageList.PostEditor();
    }

    public INodeSource GetHeaderPage()
    {
        return _HeaderPage;
    }

    public INodeSource GetFooterPage()
    {
        return _FooterPage;
    }

    public INodeSource GetSidePage()
    {
        return _SidePage;
    }

    public INodeSource GetBodyPage()
    {
        return _BodyPage;
    }

    /// <summary>
    /// Checks the radios in the order CSV, JSON, Excel and throws ArgumentOutOfRangeException if
    /// none is checked.
    /// </summary>
    public ExportFormat2 GetLayout()
    {
        if (_Csv.Checked)
            return ExportFormat2.Csv;
        if (_Json.Checked)
            return ExportFormat2.Json;
        if (_Excel.Checked)
            return ExportFormat2.Excel;
        throw new ArgumentOutOfRangeException();
    }

    /// <summary>
    /// Sets all three radios so exactly one ends up checked. It updates the path filter itself,
    /// because the suppressed CheckedChanged handler will not.
    /// </summary>
    public void SetLayout(ExportFormat2 format)
    {
        _IgnoreChanges = true;
        _Csv.Checked = format == ExportFormat2.Csv;
        _Json.Checked = format == ExportFormat2.Json;
        _Excel.Checked = format == ExportFormat2.Excel;
        UpdatePathOptions(format);
        _IgnoreChanges = false;
    }

    /// <summary>
    /// Sets the save-dialog filter and default extension for the chosen format; any value outside
    /// the three cases leaves the editor unchanged.
    /// </summary>
    private void UpdatePathOptions(ExportFormat2 format)
    {
        switch (format)
        {
            case ExportFormat2.Json:
                _OutputPath.SetFilter(EmbeddedStringTable.GetString(1324670402));
                _OutputPath.SetDefaultExt(EmbeddedStringTable.GetString(1324701389));
                break;

            case ExportFormat2.Csv:
                _OutputPath.SetFilter(EmbeddedStringTable.GetString(1324670301));
                _OutputPath.SetDefaultExt(EmbeddedStringTable.GetString(1324701312));
                break;

            case ExportFormat2.Excel:
                _OutputPath.SetFilter(EmbeddedStringTable.GetString(1324670234));
                _OutputPath.SetDefaultExt(EmbeddedStringTable.GetString(1324701266));
                break;
        }
    }

    /// <summary>
    /// Returns the binding for the output-path text editor.
    /// </summary>
    public ControlBinding GetFirstReader()
    {
        return _PathBinding;
    }

    public IStringListStore GetLeftNames()
    {
        return _LeftNames;
    }

    public IStringListStore GetRightNames()
    {
        return _RightNames;
    }

    public IStringListStore GetTopNames()
    {
        return _TopNames;
    }

    public INumericBinding GetPrimarySource()
    {
        return _PrimarySource;
    }

    public CheckBinding GetFirstColumnDef()
    {
        return _FirstColumnDef;
    }

    /// <summary>
    /// Returns the binding for the CSV delimiter text box.
    /// </summary>
    public ControlBinding GetSecondReader()
    {
        return _DelimiterBinding;
    }

    public IStringListStore GetBottomNames()
    {
        return _BottomNames;
    }

    public IStringListStore GetSideNames()
    {
        return _SideNames;
    }

    public INumericBinding GetSecondarySource()
    {
        return _SecondarySource;
    }

    public CheckBinding GetSecondColumnDef()
    {
        return _SecondColumnDef;
    }

    /// <summary>
    /// Returns the binding for the text box in the Excel options group.
    /// </summary>
    public ControlBinding GetThirdReader()
    {
        return _ThirdReader;
    }

    public IStringListStore GetThirdNames()
    {
        return _ThirdNames;
    }

    public INodeSource GetDetailPage()
    {
        return _DetailPage;
    }

    public IStringListStore GetExtraNames()
    {
        return _ExtraNames;
    }

    /// <summary>
    /// Returns the binding for the check box in the further-options group.
    /// </summary>
    public CheckBinding GetThirdColumnDef()
    {
        return _OptionCheck;
    }

    protected override BarManager[] GetBarManagers()
    {
        return new BarManager[] { _BarManager };
    }

    /// <summary>
    /// Handlers added here run after a user changes the format radio, never after SetLayout.
    /// </summary>
    public void AddValidator(Flush handler)
    {
        _Validate += handler;
    }

    public void RemoveValidator(Flush handler)
    {
        _Validate -= handler;
    }

    public void AddFormatter(ReplaceHandler handler)
    {
        _Replace += handler;
    }

    public void RemoveFormatter(ReplaceHandler handler)
    {
        _Replace -= handler;
    }

    /// <summary>
    /// _Children owns the bar manager, image collection and popup menu created in
    /// InitializeComponent; disposing it releases them along with the control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && _Children != null)
            _Children.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Places all seven panels with DockStyle.Fill at the same point below the top bar, so
    /// ShowSection switches pages with BringToFront. The CSV radio starts checked, so GetLayout
    /// returns CSV before any SetLayout call. Only the CSV and JSON radios are wired to
    /// FileTypes_CheckedChanged.
    /// </summary>
    private void InitializeComponent()
    {
        this._Children = new System.ComponentModel.Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportForm));
        string fontName = EmbeddedStringTable.GetString(1324671654);
        this._ItemRight_RepositoryItemTextEdit = new RepositoryItemTextEdit();
        this._ItemLeft_RepositoryItemCheckEdit = new RepositoryItemCheckEdit();
        this._FileType = new PanelControl();
        this._ExcelDescriptionLbl = new LabelControl();
        this._Excel = new CheckEdit();
        this._BarManager = new BarManager(this._Children);
        this._MainMenuBar = new Bar();
        this._SidePageItem = new BarButtonItem();
        this._BodyPageItem = new BarButtonItem();
        this._HeaderPageItem = new BarButtonItem();
        this._FooterPageItem = new BarButtonItem();
        this._BarTop = new BarDockControl();
        this._BarBottom = new BarDockControl();
        this._BarLeft = new BarDockControl();
        this._BarRight = new BarDockControl();
        this._Svgs = new ImageCollection(this._Children);
        this._BarCheckRepository = new RepositoryItemCheckEdit();
        this._BarComboRepository = new RepositoryItemComboBox();
        this._FileTypeSeparator = new SeparatorLine();
        this._OutputPath = new PathEditor();
        this._OutputPathLbl = new LabelControl();
        this._FileTypeHeader = new RotatingTipControl();
        this._JsonDescriptionLbl = new LabelControl();
        this._Json = new CheckEdit();
        this._CsvDescriptionLbl = new LabelControl();
        this._Csv = new CheckEdit();
        this._Context = new PopupMenu(this._Children);
        this._JsonOptionsPanel = new PanelControl();
        this._JsonOptionsSeparator = new SeparatorLine();
        this._JsonOptionsGroup = new GroupControl();
        this._JsonCombo = new ComboBoxEdit();
        this._JsonComboLbl = new LabelControl();
        this._JsonOptionsHeader = new RotatingTipControl();
        this._LogPanel = new PanelControl();
        this._LogSeparator = new SeparatorLine();
        this._LogOutput = new OutputView();
        this._LogLbl = new LabelControl();
        this._LogHeader = new RotatingTipControl();
        this._CsvOptionsPanel = new PanelControl();
        this._CsvOptionsSeparator = new SeparatorLine();
        this._CsvPreviewLbl = new LabelControl();
        this._CsvPreview = new TreeList();
        this._CsvOptionsGroup = new GroupControl();
        this.delimiterEdit = new TextEdit();
        this._DelimiterLbl = new LabelControl();
        this._CsvLeftCombo = new ComboBoxEdit();
        this._CsvLeftLbl = new LabelControl();
        this._CsvTopCombo = new ComboBoxEdit();
        this._CsvRightCombo = new ComboBoxEdit();
        this._CsvRightLbl = new LabelControl();
        this._CsvFirstColumnCheck = new CheckEdit();
        this._CsvPrimaryLbl = new LabelControl();
        this._CsvPrimarySpin = new SpinEdit();
        this._CsvTopLbl = new LabelControl();
        this._CsvOptionsHeader = new RotatingTipControl();
        this._ImportOptionsPanel = new PanelControl();
        this._ImportOptionsSeparator = new SeparatorLine();
        this._ImportOptionsGroup = new GroupControl();
        this._ImportOptionCheck = new CheckEdit();
        this._ExtraCombo = new ComboBoxEdit();
        this._ExtraLbl = new LabelControl();
        this._ImportOptionsHeader = new RotatingTipControl();
        this._CollectionPanel = new PanelControl();
        this._CollectionGroup = new GroupControl();
        this._DetailButton = new SimpleButton();
        this.tableCombo = new ComboBoxEdit();
        this._TableLbl = new LabelControl();
        this._CollectionSeparator = new SeparatorLine();
        this._PackageList = new TreeList();
        this._PathCol = new TreeListColumn();
        this._UrlCol = new TreeListColumn();
        this._HashCol = new TreeListColumn();
        this._HashComboRepository = new RepositoryItemComboBox();
        this._PreviewLbl = new LabelControl();
        this._PackagePreview = new TreeList();
        this._PreviewCol = new TreeListColumn();
        this._CollectionHeader = new RotatingTipControl();
        this._ExcelOptionsPanel = new PanelControl();
        this._ExcelPreviewLbl = new LabelControl();
        this._ExcelPreview = new TreeList();
        this._ExcelOptionsSeparator = new SeparatorLine();
        this._ExcelOptionsGroup = new GroupControl();
        this.headerTextEdit = new TextEdit();
        this._HeaderTextLbl = new LabelControl();
        this._ExcelSideCombo = new ComboBoxEdit();
        this._ExcelSideLbl = new LabelControl();
        this._ExcelSecondColumnCheck = new CheckEdit();
        this._ExcelSecondaryLbl = new LabelControl();
        this._ExcelSecondarySpin = new SpinEdit();
        this._ExcelOptionsHeader = new RotatingTipControl();
        ((ISupportInitialize)this._ItemRight_RepositoryItemTextEdit).BeginInit();
        ((ISupportInitialize)this._ItemLeft_RepositoryItemCheckEdit).BeginInit();
        ((ISupportInitialize)this._FileType).BeginInit();
        this._FileType.SuspendLayout();
        ((ISupportInitialize)this._Excel.Properties).BeginInit();
        ((ISupportInitialize)this._BarManager).BeginInit();
        ((ISupportInitialize)this._Svgs).BeginInit();
        ((ISupportInitialize)this._BarCheckRepository).BeginInit();
        ((ISupportInitialize)this._BarComboRepository).BeginInit();
        ((ISupportInitialize)this._Json.Properties).BeginInit();
        ((ISupportInitialize)this._Csv.Properties).BeginInit();
        ((ISupportInitialize)this._Context).BeginInit();
        ((ISupportInitialize)this._JsonOptionsPanel).BeginInit();
        this._JsonOptionsPanel.SuspendLayout();
        ((ISupportInitialize)this._JsonOptionsGroup).BeginInit();
        this._JsonOptionsGroup.SuspendLayout();
        ((ISupportInitialize)this._JsonCombo.Properties).BeginInit();
        ((ISupportInitialize)this._LogPanel).BeginInit();
        this._LogPanel.SuspendLayout();
        ((ISupportInitialize)this._CsvOptionsPanel).BeginInit();
        this._CsvOptionsPanel.SuspendLayout();
        ((ISupportInitialize)this._CsvPreview).BeginInit();
        ((ISupportInitialize)this._CsvOptionsGroup).BeginInit();
        this._CsvOptionsGroup.SuspendLayout();
        ((ISupportInitialize)this.delimiterEdit.Properties).BeginInit();
        ((ISupportInitialize)this._CsvLeftCombo.Properties).BeginInit();
        ((ISupportInitialize)this._CsvTopCombo.Properties).BeginInit();
        ((ISupportInitialize)this._CsvRightCombo.Properties).BeginInit();
        ((ISupportInitialize)this._CsvFirstColumnCheck.Properties).BeginInit();
        ((ISupportInitialize)this._CsvPrimarySpin.Properties).BeginInit();
        ((ISupportInitialize)this._ImportOptionsPanel).BeginInit();
        this._ImportOptionsPanel.SuspendLayout();
        ((ISupportInitialize)this._ImportOptionsGroup).BeginInit();
        this._ImportOptionsGroup.SuspendLayout();
        ((ISupportInitialize)this._ImportOptionCheck.Properties).BeginInit();
        ((ISupportInitialize)this._ExtraCombo.Properties).BeginInit();
        ((ISupportInitialize)this._CollectionPanel).BeginInit();
        this._CollectionPanel.SuspendLayout();
        ((ISupportInitialize)this._CollectionGroup).BeginInit();
        this._CollectionGroup.SuspendLayout();
        ((ISupportInitialize)this.tableCombo.Properties).BeginInit();
        ((ISupportInitialize)this._PackageList).BeginInit();
        ((ISupportInitialize)this._HashComboRepository).BeginInit();
        ((ISupportInitialize)this._PackagePreview).BeginInit();
        ((ISupportInitialize)this._ExcelOptionsPanel).BeginInit();
        this._ExcelOptionsPanel.SuspendLayout();
        ((ISupportInitialize)this._ExcelPreview).BeginInit();
        ((ISupportInitialize)this._ExcelOptionsGroup).BeginInit();
        this._ExcelOptionsGroup.SuspendLayout();
        ((ISupportInitialize)this.headerTextEdit.Properties).BeginInit();
        ((ISupportInitialize)this._ExcelSideCombo.Properties).BeginInit();
        ((ISupportInitialize)this._ExcelSecondColumnCheck.Properties).BeginInit();
        ((ISupportInitialize)this._ExcelSecondarySpin.Properties).BeginInit();
        this.SuspendLayout();
        // 
        // _ItemRight_RepositoryItemTextEdit
        // 
        this._ItemRight_RepositoryItemTextEdit.AutoHeight = false;
        this._ItemRight_RepositoryItemTextEdit.Name = EmbeddedStringTable.GetString(1324696288);
        // 
        // _ItemLeft_RepositoryItemCheckEdit
        // 
        this._ItemLeft_RepositoryItemCheckEdit.AutoHeight = false;
        this._ItemLeft_RepositoryItemCheckEdit.Name = EmbeddedStringTable.GetString(1324701205);
        // 
        // _FileType
        // 
        this._FileType.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._FileType.Appearance.Options.UseFont = true;
        this._FileType.BorderStyle = BorderStyles.NoBorder;
        this._FileType.Controls.Add(this._ExcelDescriptionLbl);
        this._FileType.Controls.Add(this._Excel);
        this._FileType.Controls.Add(this._FileTypeSeparator);
        this._FileType.Controls.Add(this._OutputPath);
        this._FileType.Controls.Add(this._OutputPathLbl);
        this._FileType.Controls.Add(this._FileTypeHeader);
        this._FileType.Controls.Add(this._JsonDescriptionLbl);
        this._FileType.Controls.Add(this._Json);
        this._FileType.Controls.Add(this._CsvDescriptionLbl);
        this._FileType.Controls.Add(this._Csv);
        this._FileType.Dock = DockStyle.Fill;
        this._FileType.Location = new Point(0, 24);
        this._FileType.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this._FileType.LookAndFeel.UseDefaultLookAndFeel = false;
        this._FileType.Name = EmbeddedStringTable.GetString(1324701682);
        this._FileType.Size = new Size(765, 466);
        this._FileType.TabIndex = 0;
        // 
        // _ExcelDescriptionLbl
        // 
        this._ExcelDescriptionLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelDescriptionLbl.Appearance.Options.UseFont = true;
        this._ExcelDescriptionLbl.Location = new Point(34, 205);
        this._ExcelDescriptionLbl.Name = EmbeddedStringTable.GetString(1324701674);
        this._ExcelDescriptionLbl.Size = new Size(391, 16);
        this._ExcelDescriptionLbl.TabIndex = 40;
        this._ExcelDescriptionLbl.Text = EmbeddedStringTable.GetString(1324701660);
        // 
        // _Excel
        // 
        this._Excel.Location = new Point(17, 178);
        this._Excel.MenuManager = this._BarManager;
        this._Excel.Name = EmbeddedStringTable.GetString(1324701576);
        this._Excel.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Bold, GraphicsUnit.Point);
        this._Excel.Properties.Appearance.Options.UseFont = true;
        this._Excel.Properties.Caption = EmbeddedStringTable.GetString(1324701558);
        this._Excel.Properties.CheckStyle = CheckStyles.Radio;
        this._Excel.Properties.RadioGroupIndex = 1;
        this._Excel.Size = new Size(289, 20);
        this._Excel.TabIndex = 39;
        this._Excel.TabStop = false;
        // 
        // _BarManager
        // 
        this._BarManager.AllowCustomization = false;
        this._BarManager.AllowQuickCustomization = false;
        this._BarManager.Bars.AddRange(new Bar[] { this._MainMenuBar });
        this._BarManager.DockControls.Add(this._BarTop);
        this._BarManager.DockControls.Add(this._BarBottom);
        this._BarManager.DockControls.Add(this._BarLeft);
        this._BarManager.DockControls.Add(this._BarRight);
        this._BarManager.Form = this;
        this._BarManager.Images = this._Svgs;
        this._BarManager.Items.AddRange(new BarItem[] { this._HeaderPageItem, this._FooterPageItem, this._SidePageItem, this._BodyPageItem });
        this._BarManager.MaxItemId = 13;
        this._BarManager.RepositoryItems.AddRange(new RepositoryItem[] { this._BarCheckRepository, this._BarComboRepository });
        // 
        // _MainMenuBar
        // 
        this._MainMenuBar.BarAppearance.Normal.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._MainMenuBar.BarAppearance.Normal.Options.UseFont = true;
        this._MainMenuBar.BarName = EmbeddedStringTable.GetString(1324653504);
        this._MainMenuBar.CanDockStyle = BarCanDockStyle.Top;
        this._MainMenuBar.DockCol = 0;
        this._MainMenuBar.DockRow = 0;
        this._MainMenuBar.DockStyle = BarDockStyle.Top;
        this._MainMenuBar.FloatLocation = new Point(49, 167);
        this._MainMenuBar.FloatSize = new Size(46, 24);
        this._MainMenuBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this._SidePageItem, true),
            new LinkPersistInfo(this._BodyPageItem, true),
            new LinkPersistInfo(this._HeaderPageItem, true),
            new LinkPersistInfo(this._FooterPageItem)});
        this._MainMenuBar.OptionsBar.AllowQuickCustomization = false;
        this._MainMenuBar.OptionsBar.DisableClose = true;
        this._MainMenuBar.OptionsBar.DisableCustomization = true;
        this._MainMenuBar.OptionsBar.DrawDragBorder = false;
        this._MainMenuBar.OptionsBar.UseWholeRow = true;
        this._MainMenuBar.Text = EmbeddedStringTable.GetString(1324653504);
        // 
        // _SidePageItem
        // 
        this._SidePageItem.Caption = EmbeddedStringTable.GetString(1324653518);
        this._SidePageItem.Hint = EmbeddedStringTable.GetString(1324653499);
        this._SidePageItem.Id = 11;
        this._SidePageItem.ImageOptions.ImageIndex = 2;
        this._SidePageItem.ItemAppearance.Normal.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._SidePageItem.ItemAppearance.Normal.Options.UseFont = true;
        this._SidePageItem.Name = EmbeddedStringTable.GetString(1324653487);
        this._SidePageItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // _BodyPageItem
        // 
        this._BodyPageItem.Caption = EmbeddedStringTable.GetString(1324649509);
        this._BodyPageItem.Hint = EmbeddedStringTable.GetString(1324653466);
        this._BodyPageItem.Id = 12;
        this._BodyPageItem.ImageOptions.ImageIndex = 3;
        this._BodyPageItem.Name = EmbeddedStringTable.GetString(1324653450);
        this._BodyPageItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // _HeaderPageItem
        // 
        this._HeaderPageItem.Caption = EmbeddedStringTable.GetString(1324653433);
        this._HeaderPageItem.Hint = EmbeddedStringTable.GetString(1324653433);
        this._HeaderPageItem.Id = 7;
        this._HeaderPageItem.ImageOptions.ImageIndex = 0;
        this._HeaderPageItem.ItemShortcut = new BarShortcut(Keys.F5);
        this._HeaderPageItem.Name = EmbeddedStringTable.GetString(1324653415);
        this._HeaderPageItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // _FooterPageItem
        // 
        this._FooterPageItem.Caption = EmbeddedStringTable.GetString(1324672851);
        this._FooterPageItem.Hint = EmbeddedStringTable.GetString(1324653399);
        this._FooterPageItem.Id = 10;
        this._FooterPageItem.ImageOptions.ImageIndex = 1;
        this._FooterPageItem.Name = EmbeddedStringTable.GetString(1324653386);
        this._FooterPageItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
        // 
        // _BarTop
        // 
        this._BarTop.CausesValidation = false;
        this._BarTop.Dock = DockStyle.Top;
        this._BarTop.Location = new Point(0, 0);
        this._BarTop.Manager = this._BarManager;
        this._BarTop.Size = new Size(765, 24);
        // 
        // _BarBottom
        // 
        this._BarBottom.CausesValidation = false;
        this._BarBottom.Dock = DockStyle.Bottom;
        this._BarBottom.Location = new Point(0, 490);
        this._BarBottom.Manager = this._BarManager;
        this._BarBottom.Size = new Size(765, 0);
        // 
        // _BarLeft
        // 
        this._BarLeft.CausesValidation = false;
        this._BarLeft.Dock = DockStyle.Left;
        this._BarLeft.Location = new Point(0, 24);
        this._BarLeft.Manager = this._BarManager;
        this._BarLeft.Size = new Size(0, 466);
        // 
        // _BarRight
        // 
        this._BarRight.CausesValidation = false;
        this._BarRight.Dock = DockStyle.Right;
        this._BarRight.Location = new Point(765, 24);
        this._BarRight.Manager = this._BarManager;
        this._BarRight.Size = new Size(0, 466);
        // 
        // _Svgs
        // 
        this._Svgs.ImageStream = (ImageCollectionStreamer)resources.GetObject(EmbeddedStringTable.GetString(1324653368));
        this._Svgs.Images.SetKeyName(0, EmbeddedStringTable.GetString(1324653331));
        this._Svgs.Images.SetKeyName(1, EmbeddedStringTable.GetString(1324649980));
        this._Svgs.Images.SetKeyName(2, EmbeddedStringTable.GetString(1324653317));
        this._Svgs.Images.SetKeyName(3, EmbeddedStringTable.GetString(1324653810));
        // 
        // _BarCheckRepository
        // 
        this._BarCheckRepository.AutoHeight = false;
        this._BarCheckRepository.Name = EmbeddedStringTable.GetString(1324653795);
        // 
        // _BarComboRepository
        // 
        this._BarComboRepository.AutoHeight = false;
        this._BarComboRepository.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this._BarComboRepository.ImmediatePopup = true;
        this._BarComboRepository.Name = EmbeddedStringTable.GetString(1324653760);
        this._BarComboRepository.TextEditStyle = TextEditStyles.DisableTextEditor;
        // 
        // _FileTypeSeparator
        // 
        this._FileTypeSeparator.BackColor = SystemColors.Control;
        this._FileTypeSeparator.Dock = DockStyle.Top;
        this._FileTypeSeparator.SetLineColor(SystemColors.ScrollBar);
        this._FileTypeSeparator.Location = new Point(0, 68);
        this._FileTypeSeparator.Margin = new Padding(4);
        this._FileTypeSeparator.Name = EmbeddedStringTable.GetString(1324653246);
        this._FileTypeSeparator.Size = new Size(765, 2);
        this._FileTypeSeparator.TabIndex = 38;
        // 
        // _OutputPath
        // 
        this._OutputPath.BackColor = SystemColors.ControlLightLight;
        this._OutputPath.SetFilter(string.Empty);
        this._OutputPath.SetPath(string.Empty);
        this._OutputPath.SetDefaultExt(EmbeddedStringTable.GetString(1324701524));
        this._OutputPath.SetInitialDirectory(string.Empty);
        this._OutputPath.Location = new Point(101, 240);
        this._OutputPath.Margin = new Padding(4);
        this._OutputPath.Name = EmbeddedStringTable.GetString(1324646871);
        this._OutputPath.SetSaveMode(false);
        this._OutputPath.Size = new Size(397, 25);
        this._OutputPath.TabIndex = 37;
        // 
        // _OutputPathLbl
        // 
        this._OutputPathLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._OutputPathLbl.Appearance.Options.UseFont = true;
        this._OutputPathLbl.Location = new Point(17, 243);
        this._OutputPathLbl.Margin = new Padding(4);
        this._OutputPathLbl.Name = EmbeddedStringTable.GetString(1324646828);
        this._OutputPathLbl.Size = new Size(56, 16);
        this._OutputPathLbl.TabIndex = 36;
        this._OutputPathLbl.Text = EmbeddedStringTable.GetString(1324646815);
        // 
        // _FileTypeHeader
        // 
        this._FileTypeHeader.BackColor = SystemColors.ControlLightLight;
        this._FileTypeHeader.SetTitleText(EmbeddedStringTable.GetString(1324701469));
        this._FileTypeHeader.SetTitleFont(new Font(fontName, 10F, FontStyle.Bold, GraphicsUnit.Point));
        this._FileTypeHeader.SetMessageText(EmbeddedStringTable.GetString(1324689655));
        this._FileTypeHeader.SetMessageFont(new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point));
        this._FileTypeHeader.Dock = DockStyle.Top;
        this._FileTypeHeader.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._FileTypeHeader.Location = new Point(0, 0);
        this._FileTypeHeader.Margin = new Padding(5);
        this._FileTypeHeader.Name = EmbeddedStringTable.GetString(1324689581);
        this._FileTypeHeader.SetIndex(0);
        this._FileTypeHeader.Size = new Size(765, 68);
        this._FileTypeHeader.TabIndex = 34;
        // 
        // _JsonDescriptionLbl
        // 
        this._JsonDescriptionLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._JsonDescriptionLbl.Appearance.Options.UseFont = true;
        this._JsonDescriptionLbl.Location = new Point(32, 156);
        this._JsonDescriptionLbl.Name = EmbeddedStringTable.GetString(1324689543);
        this._JsonDescriptionLbl.Size = new Size(342, 16);
        this._JsonDescriptionLbl.TabIndex = 33;
        this._JsonDescriptionLbl.Text = EmbeddedStringTable.GetString(1324689526);
        // 
        // _Json
        // 
        this._Json.Location = new Point(15, 129);
        this._Json.MenuManager = this._BarManager;
        this._Json.Name = EmbeddedStringTable.GetString(1324689464);
        this._Json.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Bold, GraphicsUnit.Point);
        this._Json.Properties.Appearance.Options.UseFont = true;
        this._Json.Properties.Caption = EmbeddedStringTable.GetString(1324689447);
        this._Json.Properties.CheckStyle = CheckStyles.Radio;
        this._Json.Properties.RadioGroupIndex = 1;
        this._Json.Size = new Size(289, 20);
        this._Json.TabIndex = 32;
        this._Json.TabStop = false;
        this._Json.CheckedChanged += new EventHandler(this.FileTypes_CheckedChanged);
        // 
        // _CsvDescriptionLbl
        // 
        this._CsvDescriptionLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvDescriptionLbl.Appearance.Options.UseFont = true;
        this._CsvDescriptionLbl.Location = new Point(32, 107);
        this._CsvDescriptionLbl.Name = EmbeddedStringTable.GetString(1324689431);
        this._CsvDescriptionLbl.Size = new Size(328, 16);
        this._CsvDescriptionLbl.TabIndex = 31;
        this._CsvDescriptionLbl.Text = EmbeddedStringTable.GetString(1324689415);
        // 
        // _Csv
        // 
        this._Csv.EditValue = true;
        this._Csv.Location = new Point(15, 80);
        this._Csv.MenuManager = this._BarManager;
        this._Csv.Name = EmbeddedStringTable.GetString(1324689859);
        this._Csv.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Bold, GraphicsUnit.Point);
        this._Csv.Properties.Appearance.Options.UseFont = true;
        this._Csv.Properties.Caption = EmbeddedStringTable.GetString(1324689871);
        this._Csv.Properties.CheckStyle = CheckStyles.Radio;
        this._Csv.Properties.RadioGroupIndex = 1;
        this._Csv.Size = new Size(289, 20);
        this._Csv.TabIndex = 30;
        this._Csv.CheckedChanged += new EventHandler(this.FileTypes_CheckedChanged);
        // 
        // _Context
        // 
        this._Context.Manager = this._BarManager;
        this._Context.Name = EmbeddedStringTable.GetString(1324653623);
        // 
        // _JsonOptionsPanel
        // 
        this._JsonOptionsPanel.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._JsonOptionsPanel.Appearance.Options.UseFont = true;
        this._JsonOptionsPanel.BorderStyle = BorderStyles.NoBorder;
        this._JsonOptionsPanel.Controls.Add(this._JsonOptionsSeparator);
        this._JsonOptionsPanel.Controls.Add(this._JsonOptionsGroup);
        this._JsonOptionsPanel.Controls.Add(this._JsonOptionsHeader);
        this._JsonOptionsPanel.Dock = DockStyle.Fill;
        this._JsonOptionsPanel.Location = new Point(0, 24);
        this._JsonOptionsPanel.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this._JsonOptionsPanel.LookAndFeel.UseDefaultLookAndFeel = false;
        this._JsonOptionsPanel.Name = EmbeddedStringTable.GetString(1324689852);
        this._JsonOptionsPanel.Size = new Size(765, 466);
        this._JsonOptionsPanel.TabIndex = 5;
        // 
        // _JsonOptionsSeparator
        // 
        this._JsonOptionsSeparator.BackColor = SystemColors.Control;
        this._JsonOptionsSeparator.Dock = DockStyle.Top;
        this._JsonOptionsSeparator.SetLineColor(SystemColors.ScrollBar);
        this._JsonOptionsSeparator.Location = new Point(0, 68);
        this._JsonOptionsSeparator.Margin = new Padding(4);
        this._JsonOptionsSeparator.Name = EmbeddedStringTable.GetString(1324653925);
        this._JsonOptionsSeparator.Size = new Size(765, 2);
        this._JsonOptionsSeparator.TabIndex = 37;
        // 
        // _JsonOptionsGroup
        // 
        this._JsonOptionsGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this._JsonOptionsGroup.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._JsonOptionsGroup.Appearance.Options.UseFont = true;
        this._JsonOptionsGroup.AppearanceCaption.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._JsonOptionsGroup.AppearanceCaption.Options.UseFont = true;
        this._JsonOptionsGroup.Controls.Add(this._JsonCombo);
        this._JsonOptionsGroup.Controls.Add(this._JsonComboLbl);
        this._JsonOptionsGroup.Location = new Point(12, 74);
        this._JsonOptionsGroup.Name = EmbeddedStringTable.GetString(1324689815);
        this._JsonOptionsGroup.Size = new Size(741, 64);
        this._JsonOptionsGroup.TabIndex = 36;
        this._JsonOptionsGroup.Text = EmbeddedStringTable.GetString(1324659427);
        // 
        // _JsonCombo
        // 
        this._JsonCombo.Location = new Point(120, 30);
        this._JsonCombo.Name = EmbeddedStringTable.GetString(1324689803);
        this._JsonCombo.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._JsonCombo.Properties.Appearance.Options.UseFont = true;
        this._JsonCombo.Properties.AppearanceDropDown.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._JsonCombo.Properties.AppearanceDropDown.Options.UseFont = true;
        this._JsonCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this._JsonCombo.Properties.DropDownRows = 15;
        this._JsonCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this._JsonCombo.Size = new Size(267, 22);
        this._JsonCombo.TabIndex = 8;
        // 
        // _JsonComboLbl
        // 
        this._JsonComboLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._JsonComboLbl.Appearance.Options.UseFont = true;
        this._JsonComboLbl.Location = new Point(12, 34);
        this._JsonComboLbl.Name = EmbeddedStringTable.GetString(1324689762);
        this._JsonComboLbl.Size = new Size(75, 16);
        this._JsonComboLbl.TabIndex = 7;
        this._JsonComboLbl.Text = EmbeddedStringTable.GetString(1324647414);
        // 
        // _JsonOptionsHeader
        // 
        this._JsonOptionsHeader.BackColor = SystemColors.ControlLightLight;
        this._JsonOptionsHeader.SetTitleText(EmbeddedStringTable.GetString(1324689757));
        this._JsonOptionsHeader.SetTitleFont(new Font(fontName, 10F, FontStyle.Bold, GraphicsUnit.Point));
        this._JsonOptionsHeader.SetMessageText(EmbeddedStringTable.GetString(1324689718));
        this._JsonOptionsHeader.SetMessageFont(new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point));
        this._JsonOptionsHeader.Dock = DockStyle.Top;
        this._JsonOptionsHeader.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._JsonOptionsHeader.Location = new Point(0, 0);
        this._JsonOptionsHeader.Margin = new Padding(5);
        this._JsonOptionsHeader.Name = EmbeddedStringTable.GetString(1324689683);
        this._JsonOptionsHeader.SetIndex(0);
        this._JsonOptionsHeader.Size = new Size(765, 68);
        this._JsonOptionsHeader.TabIndex = 35;
        // 
        // _LogPanel
        // 
        this._LogPanel.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._LogPanel.Appearance.Options.UseFont = true;
        this._LogPanel.BorderStyle = BorderStyles.NoBorder;
        this._LogPanel.ContentImageAlignment = ContentAlignment.BottomCenter;
        this._LogPanel.Controls.Add(this._LogSeparator);
        this._LogPanel.Controls.Add(this._LogOutput);
        this._LogPanel.Controls.Add(this._LogLbl);
        this._LogPanel.Controls.Add(this._LogHeader);
        this._LogPanel.Dock = DockStyle.Fill;
        this._LogPanel.Location = new Point(0, 24);
        this._LogPanel.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this._LogPanel.LookAndFeel.UseDefaultLookAndFeel = false;
        this._LogPanel.Name = EmbeddedStringTable.GetString(1324689678);
        this._LogPanel.Size = new Size(765, 466);
        this._LogPanel.TabIndex = 7;
        // 
        // _LogSeparator
        // 
        this._LogSeparator.BackColor = SystemColors.Control;
        this._LogSeparator.Dock = DockStyle.Top;
        this._LogSeparator.SetLineColor(SystemColors.ScrollBar);
        this._LogSeparator.Location = new Point(0, 68);
        this._LogSeparator.Margin = new Padding(4);
        this._LogSeparator.Name = EmbeddedStringTable.GetString(1324654296);
        this._LogSeparator.Size = new Size(765, 2);
        this._LogSeparator.TabIndex = 39;
        // 
        // _LogOutput
        // 
        this._LogOutput.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this._LogOutput.BackColor = SystemColors.ControlLightLight;
        this._LogOutput.Font = new Font(EmbeddedStringTable.GetString(1324672742), 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._LogOutput.Location = new Point(12, 97);
        this._LogOutput.Margin = new Padding(4);
        this._LogOutput.Name = EmbeddedStringTable.GetString(1324654406);
        this._LogOutput.SetReadOnly(true);
        this._LogOutput.Size = new Size(739, 356);
        this._LogOutput.TabIndex = 38;
        // 
        // _LogLbl
        // 
        this._LogLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._LogLbl.Appearance.Options.UseFont = true;
        this._LogLbl.Location = new Point(12, 74);
        this._LogLbl.Name = EmbeddedStringTable.GetString(1324654393);
        this._LogLbl.Size = new Size(59, 16);
        this._LogLbl.TabIndex = 37;
        this._LogLbl.Text = EmbeddedStringTable.GetString(1324690145);
        // 
        // _LogHeader
        // 
        this._LogHeader.BackColor = SystemColors.ControlLightLight;
        this._LogHeader.SetTitleText(EmbeddedStringTable.GetString(1324654359));
        this._LogHeader.SetTitleFont(new Font(fontName, 10F, FontStyle.Bold, GraphicsUnit.Point));
        this._LogHeader.SetMessageText(EmbeddedStringTable.GetString(1324650741));
        this._LogHeader.SetMessageFont(new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point));
        this._LogHeader.Dock = DockStyle.Top;
        this._LogHeader.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._LogHeader.Location = new Point(0, 0);
        this._LogHeader.Margin = new Padding(5);
        this._LogHeader.Name = EmbeddedStringTable.GetString(1324690128);
        this._LogHeader.SetIndex(0);
        this._LogHeader.Size = new Size(765, 68);
        this._LogHeader.TabIndex = 36;
        // 
        // _CsvOptionsPanel
        // 
        this._CsvOptionsPanel.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvOptionsPanel.Appearance.Options.UseFont = true;
        this._CsvOptionsPanel.BorderStyle = BorderStyles.NoBorder;
        this._CsvOptionsPanel.Controls.Add(this._CsvOptionsSeparator);
        this._CsvOptionsPanel.Controls.Add(this._CsvPreviewLbl);
        this._CsvOptionsPanel.Controls.Add(this._CsvPreview);
        this._CsvOptionsPanel.Controls.Add(this._CsvOptionsGroup);
        this._CsvOptionsPanel.Controls.Add(this._CsvOptionsHeader);
        this._CsvOptionsPanel.Dock = DockStyle.Fill;
        this._CsvOptionsPanel.Location = new Point(0, 24);
        this._CsvOptionsPanel.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this._CsvOptionsPanel.LookAndFeel.UseDefaultLookAndFeel = false;
        this._CsvOptionsPanel.Name = EmbeddedStringTable.GetString(1324690119);
        this._CsvOptionsPanel.Size = new Size(765, 466);
        this._CsvOptionsPanel.TabIndex = 17;
        // 
        // _CsvOptionsSeparator
        // 
        this._CsvOptionsSeparator.BackColor = SystemColors.Control;
        this._CsvOptionsSeparator.Dock = DockStyle.Top;
        this._CsvOptionsSeparator.SetLineColor(SystemColors.ScrollBar);
        this._CsvOptionsSeparator.Location = new Point(0, 68);
        this._CsvOptionsSeparator.Margin = new Padding(4);
        this._CsvOptionsSeparator.Name = EmbeddedStringTable.GetString(1324653596);
        this._CsvOptionsSeparator.Size = new Size(765, 2);
        this._CsvOptionsSeparator.TabIndex = 36;
        // 
        // _CsvPreviewLbl
        // 
        this._CsvPreviewLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvPreviewLbl.Appearance.Options.UseFont = true;
        this._CsvPreviewLbl.Location = new Point(12, 270);
        this._CsvPreviewLbl.Name = EmbeddedStringTable.GetString(1324690083);
        this._CsvPreviewLbl.Size = new Size(163, 16);
        this._CsvPreviewLbl.TabIndex = 4;
        this._CsvPreviewLbl.Text = EmbeddedStringTable.GetString(1324690072);
        // 
        // _CsvPreview
        // 
        this._CsvPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this._CsvPreview.Appearance.HeaderPanel.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvPreview.Appearance.HeaderPanel.Options.UseFont = true;
        this._CsvPreview.Appearance.Row.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvPreview.Appearance.Row.Options.UseFont = true;
        this._CsvPreview.Location = new Point(12, 292);
        this._CsvPreview.Name = EmbeddedStringTable.GetString(1324690047);
        this._CsvPreview.OptionsBehavior.Editable = false;
        this._CsvPreview.OptionsMenu.EnableColumnMenu = false;
        this._CsvPreview.OptionsMenu.EnableFooterMenu = false;
        this._CsvPreview.OptionsView.AutoWidth = false;
        this._CsvPreview.OptionsView.ShowRoot = false;
        this._CsvPreview.Size = new Size(740, 163);
        this._CsvPreview.TabIndex = 0;
        // 
        // _CsvOptionsGroup
        // 
        this._CsvOptionsGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this._CsvOptionsGroup.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvOptionsGroup.Appearance.Options.UseFont = true;
        this._CsvOptionsGroup.AppearanceCaption.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvOptionsGroup.AppearanceCaption.Options.UseFont = true;
        this._CsvOptionsGroup.Controls.Add(this.delimiterEdit);
        this._CsvOptionsGroup.Controls.Add(this._DelimiterLbl);
        this._CsvOptionsGroup.Controls.Add(this._CsvLeftCombo);
        this._CsvOptionsGroup.Controls.Add(this._CsvLeftLbl);
        this._CsvOptionsGroup.Controls.Add(this._CsvTopCombo);
        this._CsvOptionsGroup.Controls.Add(this._CsvRightCombo);
        this._CsvOptionsGroup.Controls.Add(this._CsvRightLbl);
        this._CsvOptionsGroup.Controls.Add(this._CsvFirstColumnCheck);
        this._CsvOptionsGroup.Controls.Add(this._CsvPrimaryLbl);
        this._CsvOptionsGroup.Controls.Add(this._CsvPrimarySpin);
        this._CsvOptionsGroup.Controls.Add(this._CsvTopLbl);
        this._CsvOptionsGroup.Location = new Point(12, 74);
        this._CsvOptionsGroup.Name = EmbeddedStringTable.GetString(1324690004);
        this._CsvOptionsGroup.Size = new Size(741, 190);
        this._CsvOptionsGroup.TabIndex = 0;
        this._CsvOptionsGroup.Text = EmbeddedStringTable.GetString(1324659427);
        // 
        // delimiterEdit
        // 
        this.delimiterEdit.Location = new Point(120, 154);
        this.delimiterEdit.Name = EmbeddedStringTable.GetString(1324689996);
        this.delimiterEdit.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.delimiterEdit.Properties.Appearance.Options.UseFont = true;
        this.delimiterEdit.Size = new Size(70, 22);
        this.delimiterEdit.TabIndex = 10;
        // 
        // _DelimiterLbl
        // 
        this._DelimiterLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._DelimiterLbl.Appearance.Options.UseFont = true;
        this._DelimiterLbl.Location = new Point(12, 158);
        this._DelimiterLbl.Name = EmbeddedStringTable.GetString(1324689955);
        this._DelimiterLbl.Size = new Size(55, 16);
        this._DelimiterLbl.TabIndex = 9;
        this._DelimiterLbl.Text = EmbeddedStringTable.GetString(1324689942);
        // 
        // _CsvLeftCombo
        // 
        this._CsvLeftCombo.Location = new Point(120, 30);
        this._CsvLeftCombo.Name = EmbeddedStringTable.GetString(1324689929);
        this._CsvLeftCombo.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvLeftCombo.Properties.Appearance.Options.UseFont = true;
        this._CsvLeftCombo.Properties.AppearanceDropDown.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvLeftCombo.Properties.AppearanceDropDown.Options.UseFont = true;
        this._CsvLeftCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this._CsvLeftCombo.Properties.DropDownRows = 15;
        this._CsvLeftCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this._CsvLeftCombo.Size = new Size(146, 22);
        this._CsvLeftCombo.TabIndex = 1;
        // 
        // _CsvLeftLbl
        // 
        this._CsvLeftLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvLeftLbl.Appearance.Options.UseFont = true;
        this._CsvLeftLbl.Location = new Point(12, 35);
        this._CsvLeftLbl.Name = EmbeddedStringTable.GetString(1324690403);
        this._CsvLeftLbl.Size = new Size(92, 16);
        this._CsvLeftLbl.TabIndex = 0;
        this._CsvLeftLbl.Text = EmbeddedStringTable.GetString(1324690395);
        // 
        // _CsvTopCombo
        // 
        this._CsvTopCombo.Location = new Point(120, 61);
        this._CsvTopCombo.Name = EmbeddedStringTable.GetString(1324690352);
        this._CsvTopCombo.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvTopCombo.Properties.Appearance.Options.UseFont = true;
        this._CsvTopCombo.Properties.AppearanceDropDown.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvTopCombo.Properties.AppearanceDropDown.Options.UseFont = true;
        this._CsvTopCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this._CsvTopCombo.Properties.DropDownRows = 15;
        this._CsvTopCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this._CsvTopCombo.Size = new Size(70, 22);
        this._CsvTopCombo.TabIndex = 3;
        // 
        // _CsvRightCombo
        // 
        this._CsvRightCombo.Location = new Point(120, 123);
        this._CsvRightCombo.Name = EmbeddedStringTable.GetString(1324700720);
        this._CsvRightCombo.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvRightCombo.Properties.Appearance.Options.UseFont = true;
        this._CsvRightCombo.Properties.AppearanceDropDown.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvRightCombo.Properties.AppearanceDropDown.Options.UseFont = true;
        this._CsvRightCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this._CsvRightCombo.Properties.DropDownRows = 15;
        this._CsvRightCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this._CsvRightCombo.Size = new Size(267, 22);
        this._CsvRightCombo.TabIndex = 8;
        // 
        // _CsvRightLbl
        // 
        this._CsvRightLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvRightLbl.Appearance.Options.UseFont = true;
        this._CsvRightLbl.Location = new Point(12, 127);
        this._CsvRightLbl.Name = EmbeddedStringTable.GetString(1324647774);
        this._CsvRightLbl.Size = new Size(75, 16);
        this._CsvRightLbl.TabIndex = 7;
        this._CsvRightLbl.Text = EmbeddedStringTable.GetString(1324647414);
        // 
        // _CsvFirstColumnCheck
        // 
        this._CsvFirstColumnCheck.Location = new Point(207, 93);
        this._CsvFirstColumnCheck.MenuManager = this._BarManager;
        this._CsvFirstColumnCheck.Name = EmbeddedStringTable.GetString(1324690343);
        this._CsvFirstColumnCheck.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvFirstColumnCheck.Properties.Appearance.Options.UseFont = true;
        this._CsvFirstColumnCheck.Properties.Caption = EmbeddedStringTable.GetString(1324690313);
        this._CsvFirstColumnCheck.Size = new Size(202, 20);
        this._CsvFirstColumnCheck.TabIndex = 6;
        // 
        // _CsvPrimaryLbl
        // 
        this._CsvPrimaryLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvPrimaryLbl.Appearance.Options.UseFont = true;
        this._CsvPrimaryLbl.Location = new Point(12, 96);
        this._CsvPrimaryLbl.Name = EmbeddedStringTable.GetString(1324690286);
        this._CsvPrimaryLbl.Size = new Size(80, 16);
        this._CsvPrimaryLbl.TabIndex = 4;
        this._CsvPrimaryLbl.Text = EmbeddedStringTable.GetString(1324690245);
        // 
        // _CsvPrimarySpin
        // 
        this._CsvPrimarySpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this._CsvPrimarySpin.Location = new Point(120, 92);
        this._CsvPrimarySpin.MenuManager = this._BarManager;
        this._CsvPrimarySpin.Name = EmbeddedStringTable.GetString(1324690234);
        this._CsvPrimarySpin.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvPrimarySpin.Properties.Appearance.Options.UseFont = true;
        this._CsvPrimarySpin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        this._CsvPrimarySpin.Properties.Mask.EditMask = EmbeddedStringTable.GetString(1324650866);
        this._CsvPrimarySpin.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
        this._CsvPrimarySpin.Size = new Size(70, 22);
        this._CsvPrimarySpin.TabIndex = 5;
        // 
        // _CsvTopLbl
        // 
        this._CsvTopLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvTopLbl.Appearance.Options.UseFont = true;
        this._CsvTopLbl.Location = new Point(12, 65);
        this._CsvTopLbl.Name = EmbeddedStringTable.GetString(1324690193);
        this._CsvTopLbl.Size = new Size(70, 16);
        this._CsvTopLbl.TabIndex = 2;
        this._CsvTopLbl.Text = EmbeddedStringTable.GetString(1324690176);
        // 
        // _CsvOptionsHeader
        // 
        this._CsvOptionsHeader.BackColor = SystemColors.ControlLightLight;
        this._CsvOptionsHeader.SetTitleText(EmbeddedStringTable.GetString(1324690677));
        this._CsvOptionsHeader.SetTitleFont(new Font(fontName, 10F, FontStyle.Bold, GraphicsUnit.Point));
        this._CsvOptionsHeader.SetMessageText(EmbeddedStringTable.GetString(1324690671));
        this._CsvOptionsHeader.SetMessageFont(new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point));
        this._CsvOptionsHeader.Dock = DockStyle.Top;
        this._CsvOptionsHeader.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CsvOptionsHeader.Location = new Point(0, 0);
        this._CsvOptionsHeader.Margin = new Padding(5);
        this._CsvOptionsHeader.Name = EmbeddedStringTable.GetString(1324690636);
        this._CsvOptionsHeader.SetIndex(0);
        this._CsvOptionsHeader.Size = new Size(765, 68);
        this._CsvOptionsHeader.TabIndex = 35;
        // 
        // _ImportOptionsPanel
        // 
        this._ImportOptionsPanel.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ImportOptionsPanel.Appearance.Options.UseFont = true;
        this._ImportOptionsPanel.BorderStyle = BorderStyles.NoBorder;
        this._ImportOptionsPanel.Controls.Add(this._ImportOptionsSeparator);
        this._ImportOptionsPanel.Controls.Add(this._ImportOptionsGroup);
        this._ImportOptionsPanel.Controls.Add(this._ImportOptionsHeader);
        this._ImportOptionsPanel.Dock = DockStyle.Fill;
        this._ImportOptionsPanel.Location = new Point(0, 24);
        this._ImportOptionsPanel.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this._ImportOptionsPanel.LookAndFeel.UseDefaultLookAndFeel = false;
        this._ImportOptionsPanel.Name = EmbeddedStringTable.GetString(1324690600);
        this._ImportOptionsPanel.Size = new Size(765, 466);
        this._ImportOptionsPanel.TabIndex = 22;
        // 
        // _ImportOptionsSeparator
        // 
        this._ImportOptionsSeparator.BackColor = SystemColors.Control;
        this._ImportOptionsSeparator.Dock = DockStyle.Top;
        this._ImportOptionsSeparator.SetLineColor(SystemColors.ScrollBar);
        this._ImportOptionsSeparator.Location = new Point(0, 68);
        this._ImportOptionsSeparator.Margin = new Padding(4);
        this._ImportOptionsSeparator.Name = EmbeddedStringTable.GetString(1324651238);
        this._ImportOptionsSeparator.Size = new Size(765, 2);
        this._ImportOptionsSeparator.TabIndex = 38;
        // 
        // _ImportOptionsGroup
        // 
        this._ImportOptionsGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this._ImportOptionsGroup.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ImportOptionsGroup.Appearance.Options.UseFont = true;
        this._ImportOptionsGroup.AppearanceCaption.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ImportOptionsGroup.AppearanceCaption.Options.UseFont = true;
        this._ImportOptionsGroup.Controls.Add(this._ImportOptionCheck);
        this._ImportOptionsGroup.Controls.Add(this._ExtraCombo);
        this._ImportOptionsGroup.Controls.Add(this._ExtraLbl);
        this._ImportOptionsGroup.Location = new Point(12, 75);
        this._ImportOptionsGroup.Name = EmbeddedStringTable.GetString(1324650578);
        this._ImportOptionsGroup.Size = new Size(740, 97);
        this._ImportOptionsGroup.TabIndex = 37;
        this._ImportOptionsGroup.Text = EmbeddedStringTable.GetString(1324690565);
        // 
        // _ImportOptionCheck
        // 
        this._ImportOptionCheck.Location = new Point(13, 61);
        this._ImportOptionCheck.MenuManager = this._BarManager;
        this._ImportOptionCheck.Name = EmbeddedStringTable.GetString(1324639374);
        this._ImportOptionCheck.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ImportOptionCheck.Properties.Appearance.Options.UseFont = true;
        this._ImportOptionCheck.Properties.Caption = EmbeddedStringTable.GetString(1324690552);
        this._ImportOptionCheck.Size = new Size(383, 20);
        this._ImportOptionCheck.TabIndex = 32;
        // 
        // _ExtraCombo
        // 
        this._ExtraCombo.Location = new Point(135, 30);
        this._ExtraCombo.Name = EmbeddedStringTable.GetString(1324690516);
        this._ExtraCombo.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExtraCombo.Properties.Appearance.Options.UseFont = true;
        this._ExtraCombo.Properties.AppearanceDropDown.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExtraCombo.Properties.AppearanceDropDown.Options.UseFont = true;
        this._ExtraCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this._ExtraCombo.Properties.DropDownRows = 15;
        this._ExtraCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this._ExtraCombo.Size = new Size(261, 22);
        this._ExtraCombo.TabIndex = 4;
        // 
        // _ExtraLbl
        // 
        this._ExtraLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExtraLbl.Appearance.Options.UseFont = true;
        this._ExtraLbl.Location = new Point(15, 33);
        this._ExtraLbl.Name = EmbeddedStringTable.GetString(1324690505);
        this._ExtraLbl.Size = new Size(69, 16);
        this._ExtraLbl.TabIndex = 31;
        this._ExtraLbl.Text = EmbeddedStringTable.GetString(1324690490);
        // 
        // _ImportOptionsHeader
        // 
        this._ImportOptionsHeader.BackColor = SystemColors.ControlLightLight;
        this._ImportOptionsHeader.SetTitleText(EmbeddedStringTable.GetString(1324690476));
        this._ImportOptionsHeader.SetTitleFont(new Font(fontName, 10F, FontStyle.Bold, GraphicsUnit.Point));
        this._ImportOptionsHeader.SetMessageText(EmbeddedStringTable.GetString(1324690443));
        this._ImportOptionsHeader.SetMessageFont(new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point));
        this._ImportOptionsHeader.Dock = DockStyle.Top;
        this._ImportOptionsHeader.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ImportOptionsHeader.Location = new Point(0, 0);
        this._ImportOptionsHeader.Margin = new Padding(5);
        this._ImportOptionsHeader.Name = EmbeddedStringTable.GetString(1324690869);
        this._ImportOptionsHeader.SetIndex(0);
        this._ImportOptionsHeader.Size = new Size(765, 68);
        this._ImportOptionsHeader.TabIndex = 36;
        // 
        // _CollectionPanel
        // 
        this._CollectionPanel.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CollectionPanel.Appearance.Options.UseFont = true;
        this._CollectionPanel.BorderStyle = BorderStyles.NoBorder;
        this._CollectionPanel.Controls.Add(this._CollectionGroup);
        this._CollectionPanel.Controls.Add(this._CollectionSeparator);
        this._CollectionPanel.Controls.Add(this._PackageList);
        this._CollectionPanel.Controls.Add(this._PreviewLbl);
        this._CollectionPanel.Controls.Add(this._PackagePreview);
        this._CollectionPanel.Controls.Add(this._CollectionHeader);
        this._CollectionPanel.Dock = DockStyle.Fill;
        this._CollectionPanel.Location = new Point(0, 24);
        this._CollectionPanel.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this._CollectionPanel.LookAndFeel.UseDefaultLookAndFeel = false;
        this._CollectionPanel.Name = EmbeddedStringTable.GetString(1324690834);
        this._CollectionPanel.Size = new Size(765, 466);
        this._CollectionPanel.TabIndex = 27;
        // 
        // _CollectionGroup
        // 
        this._CollectionGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this._CollectionGroup.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CollectionGroup.Appearance.Options.UseFont = true;
        this._CollectionGroup.AppearanceCaption.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CollectionGroup.AppearanceCaption.Options.UseFont = true;
        this._CollectionGroup.Controls.Add(this._DetailButton);
        this._CollectionGroup.Controls.Add(this.tableCombo);
        this._CollectionGroup.Controls.Add(this._TableLbl);
        this._CollectionGroup.Location = new Point(12, 82);
        this._CollectionGroup.Name = EmbeddedStringTable.GetString(1324690800);
        this._CollectionGroup.Size = new Size(739, 69);
        this._CollectionGroup.TabIndex = 0;
        this._CollectionGroup.Text = EmbeddedStringTable.GetString(1324703097);
        // 
        // _DetailButton
        // 
        this._DetailButton.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._DetailButton.Appearance.Options.UseFont = true;
        this._DetailButton.CausesValidation = false;
        this._DetailButton.ImageOptions.ImageIndex = 5;
        this._DetailButton.ImageOptions.ImageList = this._Svgs;
        this._DetailButton.ImageOptions.Location = ImageLocation.MiddleLeft;
        this._DetailButton.Location = new Point(419, 35);
        this._DetailButton.Name = EmbeddedStringTable.GetString(1324690768);
        this._DetailButton.Size = new Size(148, 23);
        this._DetailButton.TabIndex = 2;
        this._DetailButton.Text = EmbeddedStringTable.GetString(1324690758);
        // 
        // tableCombo
        // 
        this.tableCombo.EditValue = string.Empty;
        this.tableCombo.Location = new Point(104, 35);
        this.tableCombo.Margin = new Padding(4);
        this.tableCombo.Name = EmbeddedStringTable.GetString(1324690751);
        this.tableCombo.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.tableCombo.Properties.Appearance.Options.UseFont = true;
        this.tableCombo.Properties.AppearanceDropDown.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.tableCombo.Properties.AppearanceDropDown.Options.UseFont = true;
        this.tableCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this.tableCombo.Properties.DropDownRows = 25;
        this.tableCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this.tableCombo.Size = new Size(308, 22);
        this.tableCombo.TabIndex = 1;
        // 
        // _TableLbl
        // 
        this._TableLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._TableLbl.Appearance.Options.UseFont = true;
        this._TableLbl.Location = new Point(15, 38);
        this._TableLbl.Name = EmbeddedStringTable.GetString(1324690705);
        this._TableLbl.Size = new Size(68, 16);
        this._TableLbl.TabIndex = 0;
        this._TableLbl.Text = EmbeddedStringTable.GetString(1324690691);
        // 
        // _CollectionSeparator
        // 
        this._CollectionSeparator.BackColor = SystemColors.Control;
        this._CollectionSeparator.Dock = DockStyle.Top;
        this._CollectionSeparator.SetLineColor(SystemColors.ScrollBar);
        this._CollectionSeparator.Location = new Point(0, 68);
        this._CollectionSeparator.Margin = new Padding(4);
        this._CollectionSeparator.Name = EmbeddedStringTable.GetString(1324671535);
        this._CollectionSeparator.Size = new Size(765, 2);
        this._CollectionSeparator.TabIndex = 37;
        // 
        // _PackageList
        // 
        this._PackageList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this._PackageList.Appearance.HeaderPanel.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._PackageList.Appearance.HeaderPanel.Options.UseFont = true;
        this._PackageList.Appearance.Row.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._PackageList.Appearance.Row.Options.UseFont = true;
        this._PackageList.Columns.AddRange(new TreeListColumn[] { this._PathCol, this._UrlCol, this._HashCol });
        this._PackageList.Location = new Point(12, 159);
        this._PackageList.Name = EmbeddedStringTable.GetString(1324691186);
        this._PackageList.OptionsBehavior.AllowIndeterminateCheckState = true;
        this._PackageList.OptionsMenu.EnableColumnMenu = false;
        this._PackageList.OptionsMenu.EnableFooterMenu = false;
        this._PackageList.OptionsView.ShowRoot = false;
        this._PackageList.RepositoryItems.AddRange(new RepositoryItem[] { this._HashComboRepository });
        this._PackageList.Size = new Size(740, 148);
        this._PackageList.TabIndex = 1;
        this._PackageList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.PackageList_FocusedNodeChanged);
        this._PackageList.CellValueChanged += new CellValueChangedEventHandler(this.PackageList_CellValueChanged);
        // 
        // _PathCol
        // 
        this._PathCol.AppearanceCell.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._PathCol.AppearanceCell.Options.UseFont = true;
        this._PathCol.Caption = EmbeddedStringTable.GetString(1324691179);
        this._PathCol.FieldName = EmbeddedStringTable.GetString(1324691165);
        this._PathCol.Name = EmbeddedStringTable.GetString(1324691149);
        this._PathCol.OptionsColumn.AllowEdit = false;
        this._PathCol.OptionsColumn.AllowMove = false;
        this._PathCol.OptionsColumn.AllowSort = false;
        this._PathCol.OptionsColumn.ReadOnly = true;
        this._PathCol.UnboundType = UnboundColumnType.String;
        this._PathCol.Visible = true;
        this._PathCol.VisibleIndex = 0;
        this._PathCol.Width = 217;
        // 
        // _UrlCol
        // 
        this._UrlCol.AppearanceCell.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._UrlCol.AppearanceCell.Options.UseFont = true;
        this._UrlCol.Caption = EmbeddedStringTable.GetString(1324691106);
        this._UrlCol.FieldName = EmbeddedStringTable.GetString(1324733741);
        this._UrlCol.Name = EmbeddedStringTable.GetString(1324691097);
        this._UrlCol.OptionsColumn.AllowEdit = false;
        this._UrlCol.OptionsColumn.AllowMove = false;
        this._UrlCol.OptionsColumn.AllowSort = false;
        this._UrlCol.OptionsColumn.ReadOnly = true;
        this._UrlCol.UnboundType = UnboundColumnType.String;
        this._UrlCol.Visible = true;
        this._UrlCol.VisibleIndex = 1;
        this._UrlCol.Width = 220;
        // 
        // _HashCol
        // 
        this._HashCol.Caption = EmbeddedStringTable.GetString(1324691084);
        this._HashCol.ColumnEdit = this._HashComboRepository;
        this._HashCol.FieldName = EmbeddedStringTable.GetString(1324691041);
        this._HashCol.Name = EmbeddedStringTable.GetString(1324691024);
        this._HashCol.OptionsColumn.AllowMove = false;
        this._HashCol.OptionsColumn.AllowSort = false;
        this._HashCol.UnboundType = UnboundColumnType.String;
        this._HashCol.Visible = true;
        this._HashCol.VisibleIndex = 2;
        this._HashCol.Width = 285;
        // 
        // _HashComboRepository
        // 
        this._HashComboRepository.AppearanceDropDown.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._HashComboRepository.AppearanceDropDown.Options.UseFont = true;
        this._HashComboRepository.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this._HashComboRepository.DropDownRows = 25;
        this._HashComboRepository.Name = EmbeddedStringTable.GetString(1324691016);
        this._HashComboRepository.ShowDropDown = ShowDropDown.DoubleClick;
        this._HashComboRepository.TextEditStyle = TextEditStyles.DisableTextEditor;
        this._HashComboRepository.Closed += new ClosedEventHandler(this.HashCombo_Closed);
        // 
        // _PreviewLbl
        // 
        this._PreviewLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._PreviewLbl.Appearance.Options.UseFont = true;
        this._PreviewLbl.Location = new Point(12, 313);
        this._PreviewLbl.Name = EmbeddedStringTable.GetString(1324690984);
        this._PreviewLbl.Size = new Size(163, 16);
        this._PreviewLbl.TabIndex = 2;
        this._PreviewLbl.Text = EmbeddedStringTable.GetString(1324690072);
        // 
        // _PackagePreview
        // 
        this._PackagePreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this._PackagePreview.Appearance.HeaderPanel.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._PackagePreview.Appearance.HeaderPanel.Options.UseFont = true;
        this._PackagePreview.Appearance.Row.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._PackagePreview.Appearance.Row.Options.UseFont = true;
        this._PackagePreview.Columns.AddRange(new TreeListColumn[] { this._PreviewCol });
        this._PackagePreview.Location = new Point(12, 335);
        this._PackagePreview.Name = EmbeddedStringTable.GetString(1324690955);
        this._PackagePreview.OptionsBehavior.Editable = false;
        this._PackagePreview.OptionsMenu.EnableColumnMenu = false;
        this._PackagePreview.OptionsMenu.EnableFooterMenu = false;
        this._PackagePreview.OptionsView.AutoWidth = false;
        this._PackagePreview.OptionsView.ShowRoot = false;
        this._PackagePreview.Size = new Size(740, 120);
        this._PackagePreview.TabIndex = 3;
        this._PackagePreview.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.PackagePreview_CustomDrawNodeCell);
        // 
        // _PreviewCol
        // 
        this._PreviewCol.Caption = EmbeddedStringTable.GetString(1324649946);
        this._PreviewCol.FieldName = EmbeddedStringTable.GetString(1324649946);
        this._PreviewCol.Name = EmbeddedStringTable.GetString(1324691454);
        this._PreviewCol.Visible = true;
        this._PreviewCol.VisibleIndex = 0;
        this._PreviewCol.Width = 113;
        // 
        // _CollectionHeader
        // 
        this._CollectionHeader.BackColor = SystemColors.ControlLightLight;
        this._CollectionHeader.SetTitleText(EmbeddedStringTable.GetString(1324691412));
        this._CollectionHeader.SetTitleFont(new Font(fontName, 10F, FontStyle.Bold, GraphicsUnit.Point));
        this._CollectionHeader.SetMessageText(EmbeddedStringTable.GetString(1324691380));
        this._CollectionHeader.SetMessageFont(new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point));
        this._CollectionHeader.Dock = DockStyle.Top;
        this._CollectionHeader.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._CollectionHeader.Location = new Point(0, 0);
        this._CollectionHeader.Margin = new Padding(5);
        this._CollectionHeader.Name = EmbeddedStringTable.GetString(1324691325);
        this._CollectionHeader.SetIndex(0);
        this._CollectionHeader.Size = new Size(765, 68);
        this._CollectionHeader.TabIndex = 35;
        // 
        // _ExcelOptionsPanel
        // 
        this._ExcelOptionsPanel.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelOptionsPanel.Appearance.Options.UseFont = true;
        this._ExcelOptionsPanel.BorderStyle = BorderStyles.NoBorder;
        this._ExcelOptionsPanel.Controls.Add(this._ExcelPreviewLbl);
        this._ExcelOptionsPanel.Controls.Add(this._ExcelPreview);
        this._ExcelOptionsPanel.Controls.Add(this._ExcelOptionsSeparator);
        this._ExcelOptionsPanel.Controls.Add(this._ExcelOptionsGroup);
        this._ExcelOptionsPanel.Controls.Add(this._ExcelOptionsHeader);
        this._ExcelOptionsPanel.Dock = DockStyle.Fill;
        this._ExcelOptionsPanel.Location = new Point(0, 24);
        this._ExcelOptionsPanel.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this._ExcelOptionsPanel.LookAndFeel.UseDefaultLookAndFeel = false;
        this._ExcelOptionsPanel.Name = EmbeddedStringTable.GetString(1324691295);
        this._ExcelOptionsPanel.Size = new Size(765, 466);
        this._ExcelOptionsPanel.TabIndex = 32;
        // 
        // _ExcelPreviewLbl
        // 
        this._ExcelPreviewLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelPreviewLbl.Appearance.Options.UseFont = true;
        this._ExcelPreviewLbl.Location = new Point(12, 205);
        this._ExcelPreviewLbl.Name = EmbeddedStringTable.GetString(1324705521);
        this._ExcelPreviewLbl.Size = new Size(163, 16);
        this._ExcelPreviewLbl.TabIndex = 39;
        this._ExcelPreviewLbl.Text = EmbeddedStringTable.GetString(1324690072);
        // 
        // _ExcelPreview
        // 
        this._ExcelPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this._ExcelPreview.Appearance.HeaderPanel.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelPreview.Appearance.HeaderPanel.Options.UseFont = true;
        this._ExcelPreview.Appearance.Row.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelPreview.Appearance.Row.Options.UseFont = true;
        this._ExcelPreview.Location = new Point(12, 223);
        this._ExcelPreview.Name = EmbeddedStringTable.GetString(1324691257);
        this._ExcelPreview.OptionsBehavior.Editable = false;
        this._ExcelPreview.OptionsMenu.EnableColumnMenu = false;
        this._ExcelPreview.OptionsMenu.EnableFooterMenu = false;
        this._ExcelPreview.OptionsView.AutoWidth = false;
        this._ExcelPreview.OptionsView.ShowRoot = false;
        this._ExcelPreview.Size = new Size(740, 230);
        this._ExcelPreview.TabIndex = 38;
        // 
        // _ExcelOptionsSeparator
        // 
        this._ExcelOptionsSeparator.BackColor = SystemColors.Control;
        this._ExcelOptionsSeparator.Dock = DockStyle.Top;
        this._ExcelOptionsSeparator.SetLineColor(SystemColors.ScrollBar);
        this._ExcelOptionsSeparator.Location = new Point(0, 68);
        this._ExcelOptionsSeparator.Margin = new Padding(4);
        this._ExcelOptionsSeparator.Name = EmbeddedStringTable.GetString(1324651138);
        this._ExcelOptionsSeparator.Size = new Size(765, 2);
        this._ExcelOptionsSeparator.TabIndex = 37;
        // 
        // _ExcelOptionsGroup
        // 
        this._ExcelOptionsGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this._ExcelOptionsGroup.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelOptionsGroup.Appearance.Options.UseFont = true;
        this._ExcelOptionsGroup.AppearanceCaption.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelOptionsGroup.AppearanceCaption.Options.UseFont = true;
        this._ExcelOptionsGroup.Controls.Add(this.headerTextEdit);
        this._ExcelOptionsGroup.Controls.Add(this._HeaderTextLbl);
        this._ExcelOptionsGroup.Controls.Add(this._ExcelSideCombo);
        this._ExcelOptionsGroup.Controls.Add(this._ExcelSideLbl);
        this._ExcelOptionsGroup.Controls.Add(this._ExcelSecondColumnCheck);
        this._ExcelOptionsGroup.Controls.Add(this._ExcelSecondaryLbl);
        this._ExcelOptionsGroup.Controls.Add(this._ExcelSecondarySpin);
        this._ExcelOptionsGroup.Location = new Point(12, 74);
        this._ExcelOptionsGroup.Name = EmbeddedStringTable.GetString(1324691216);
        this._ExcelOptionsGroup.Size = new Size(741, 125);
        this._ExcelOptionsGroup.TabIndex = 36;
        this._ExcelOptionsGroup.Text = EmbeddedStringTable.GetString(1324659427);
        // 
        // headerTextEdit
        // 
        this.headerTextEdit.Location = new Point(120, 92);
        this.headerTextEdit.Name = EmbeddedStringTable.GetString(1324691207);
        this.headerTextEdit.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.headerTextEdit.Properties.Appearance.Options.UseFont = true;
        this.headerTextEdit.Size = new Size(70, 22);
        this.headerTextEdit.TabIndex = 17;
        // 
        // _HeaderTextLbl
        // 
        this._HeaderTextLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._HeaderTextLbl.Appearance.Options.UseFont = true;
        this._HeaderTextLbl.Location = new Point(12, 96);
        this._HeaderTextLbl.Name = EmbeddedStringTable.GetString(1324687612);
        this._HeaderTextLbl.Size = new Size(55, 16);
        this._HeaderTextLbl.TabIndex = 16;
        this._HeaderTextLbl.Text = EmbeddedStringTable.GetString(1324689942);
        // 
        // _ExcelSideCombo
        // 
        this._ExcelSideCombo.Location = new Point(120, 30);
        this._ExcelSideCombo.Name = EmbeddedStringTable.GetString(1324699722);
        this._ExcelSideCombo.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelSideCombo.Properties.Appearance.Options.UseFont = true;
        this._ExcelSideCombo.Properties.AppearanceDropDown.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelSideCombo.Properties.AppearanceDropDown.Options.UseFont = true;
        this._ExcelSideCombo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        this._ExcelSideCombo.Properties.DropDownRows = 15;
        this._ExcelSideCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        this._ExcelSideCombo.Size = new Size(267, 22);
        this._ExcelSideCombo.TabIndex = 12;
        // 
        // _ExcelSideLbl
        // 
        this._ExcelSideLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelSideLbl.Appearance.Options.UseFont = true;
        this._ExcelSideLbl.Location = new Point(12, 35);
        this._ExcelSideLbl.Name = EmbeddedStringTable.GetString(1324687573);
        this._ExcelSideLbl.Size = new Size(69, 16);
        this._ExcelSideLbl.TabIndex = 11;
        this._ExcelSideLbl.Text = EmbeddedStringTable.GetString(1324699739);
        // 
        // _ExcelSecondColumnCheck
        // 
        this._ExcelSecondColumnCheck.Location = new Point(207, 62);
        this._ExcelSecondColumnCheck.MenuManager = this._BarManager;
        this._ExcelSecondColumnCheck.Name = EmbeddedStringTable.GetString(1324687559);
        this._ExcelSecondColumnCheck.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelSecondColumnCheck.Properties.Appearance.Options.UseFont = true;
        this._ExcelSecondColumnCheck.Properties.Caption = EmbeddedStringTable.GetString(1324690313);
        this._ExcelSecondColumnCheck.Size = new Size(202, 20);
        this._ExcelSecondColumnCheck.TabIndex = 15;
        // 
        // _ExcelSecondaryLbl
        // 
        this._ExcelSecondaryLbl.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelSecondaryLbl.Appearance.Options.UseFont = true;
        this._ExcelSecondaryLbl.Location = new Point(12, 65);
        this._ExcelSecondaryLbl.Name = EmbeddedStringTable.GetString(1324687527);
        this._ExcelSecondaryLbl.Size = new Size(80, 16);
        this._ExcelSecondaryLbl.TabIndex = 13;
        this._ExcelSecondaryLbl.Text = EmbeddedStringTable.GetString(1324690245);
        // 
        // _ExcelSecondarySpin
        // 
        this._ExcelSecondarySpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
        this._ExcelSecondarySpin.Location = new Point(120, 61);
        this._ExcelSecondarySpin.MenuManager = this._BarManager;
        this._ExcelSecondarySpin.Name = EmbeddedStringTable.GetString(1324687517);
        this._ExcelSecondarySpin.Properties.Appearance.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelSecondarySpin.Properties.Appearance.Options.UseFont = true;
        this._ExcelSecondarySpin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
        this._ExcelSecondarySpin.Properties.Mask.EditMask = EmbeddedStringTable.GetString(1324650866);
        this._ExcelSecondarySpin.Properties.MaxValue = new decimal(new int[] { 10000, 0, 0, 0 });
        this._ExcelSecondarySpin.Size = new Size(70, 22);
        this._ExcelSecondarySpin.TabIndex = 14;
        // 
        // _ExcelOptionsHeader
        // 
        this._ExcelOptionsHeader.BackColor = SystemColors.ControlLightLight;
        this._ExcelOptionsHeader.SetTitleText(EmbeddedStringTable.GetString(1324687475));
        this._ExcelOptionsHeader.SetTitleFont(new Font(fontName, 10F, FontStyle.Bold, GraphicsUnit.Point));
        this._ExcelOptionsHeader.SetMessageText(EmbeddedStringTable.GetString(1324687471));
        this._ExcelOptionsHeader.SetMessageFont(new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point));
        this._ExcelOptionsHeader.Dock = DockStyle.Top;
        this._ExcelOptionsHeader.Font = new Font(fontName, 10F, FontStyle.Regular, GraphicsUnit.Point);
        this._ExcelOptionsHeader.Location = new Point(0, 0);
        this._ExcelOptionsHeader.Margin = new Padding(5);
        this._ExcelOptionsHeader.Name = EmbeddedStringTable.GetString(1324651188);
        this._ExcelOptionsHeader.SetIndex(0);
        this._ExcelOptionsHeader.Size = new Size(765, 68);
        this._ExcelOptionsHeader.TabIndex = 35;
        // 
        // ExportForm
        // 
        this.AutoScaleDimensions = new SizeF(8F, 16F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this._FileType);
        this.Controls.Add(this._ExcelOptionsPanel);
        this.Controls.Add(this._CollectionPanel);
        this.Controls.Add(this._CsvOptionsPanel);
        this.Controls.Add(this._JsonOptionsPanel);
        this.Controls.Add(this._ImportOptionsPanel);
        this.Controls.Add(this._LogPanel);
        this.Controls.Add(this._BarLeft);
        this.Controls.Add(this._BarRight);
        this.Controls.Add(this._BarBottom);
        this.Controls.Add(this._BarTop);
        this.Font = new Font(EmbeddedStringTable.GetString(1324672742), 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.Name = EmbeddedStringTable.GetString(1324687409);
        this.Size = new Size(765, 490);
        ((ISupportInitialize)this._ItemRight_RepositoryItemTextEdit).EndInit();
        ((ISupportInitialize)this._ItemLeft_RepositoryItemCheckEdit).EndInit();
        ((ISupportInitialize)this._FileType).EndInit();
        this._FileType.ResumeLayout(false);
        this._FileType.PerformLayout();
        ((ISupportInitialize)this._Excel.Properties).EndInit();
        ((ISupportInitialize)this._BarManager).EndInit();
        ((ISupportInitialize)this._Svgs).EndInit();
        ((ISupportInitialize)this._BarCheckRepository).EndInit();
        ((ISupportInitialize)this._BarComboRepository).EndInit();
        ((ISupportInitialize)this._Json.Properties).EndInit();
        ((ISupportInitialize)this._Csv.Properties).EndInit();
        ((ISupportInitialize)this._Context).EndInit();
        ((ISupportInitialize)this._JsonOptionsPanel).EndInit();
        this._JsonOptionsPanel.ResumeLayout(false);
        ((ISupportInitialize)this._JsonOptionsGroup).EndInit();
        this._JsonOptionsGroup.ResumeLayout(false);
        this._JsonOptionsGroup.PerformLayout();
        ((ISupportInitialize)this._JsonCombo.Properties).EndInit();
        ((ISupportInitialize)this._LogPanel).EndInit();
        this._LogPanel.ResumeLayout(false);
        this._LogPanel.PerformLayout();
        ((ISupportInitialize)this._CsvOptionsPanel).EndInit();
        this._CsvOptionsPanel.ResumeLayout(false);
        this._CsvOptionsPanel.PerformLayout();
        ((ISupportInitialize)this._CsvPreview).EndInit();
        ((ISupportInitialize)this._CsvOptionsGroup).EndInit();
        this._CsvOptionsGroup.ResumeLayout(false);
        this._CsvOptionsGroup.PerformLayout();
        ((ISupportInitialize)this.delimiterEdit.Properties).EndInit();
        ((ISupportInitialize)this._CsvLeftCombo.Properties).EndInit();
        ((ISupportInitialize)this._CsvTopCombo.Properties).EndInit();
        ((ISupportInitialize)this._CsvRightCombo.Properties).EndInit();
        ((ISupportInitialize)this._CsvFirstColumnCheck.Properties).EndInit();
        ((ISupportInitialize)this._CsvPrimarySpin.Properties).EndInit();
        ((ISupportInitialize)this._ImportOptionsPanel).EndInit();
        this._ImportOptionsPanel.ResumeLayout(false);
        ((ISupportInitialize)this._ImportOptionsGroup).EndInit();
        this._ImportOptionsGroup.ResumeLayout(false);
        this._ImportOptionsGroup.PerformLayout();
        ((ISupportInitialize)this._ImportOptionCheck.Properties).EndInit();
        ((ISupportInitialize)this._ExtraCombo.Properties).EndInit();
        ((ISupportInitialize)this._CollectionPanel).EndInit();
        this._CollectionPanel.ResumeLayout(false);
        this._CollectionPanel.PerformLayout();
        ((ISupportInitialize)this._CollectionGroup).EndInit();
        this._CollectionGroup.ResumeLayout(false);
        this._CollectionGroup.PerformLayout();
        ((ISupportInitialize)this.tableCombo.Properties).EndInit();
        ((ISupportInitialize)this._PackageList).EndInit();
        ((ISupportInitialize)this._HashComboRepository).EndInit();
        ((ISupportInitialize)this._PackagePreview).EndInit();
        ((ISupportInitialize)this._ExcelOptionsPanel).EndInit();
        this._ExcelOptionsPanel.ResumeLayout(false);
        this._ExcelOptionsPanel.PerformLayout();
        ((ISupportInitialize)this._ExcelPreview).EndInit();
        ((ISupportInitialize)this._ExcelOptionsGroup).EndInit();
        this._ExcelOptionsGroup.ResumeLayout(false);
        this._ExcelOptionsGroup.PerformLayout();
        ((ISupportInitialize)this.headerTextEdit.Properties).EndInit();
        ((ISupportInitialize)this._ExcelSideCombo.Properties).EndInit();
        ((ISupportInitialize)this._ExcelSecondColumnCheck.Properties).EndInit();
        ((ISupportInitialize)this._ExcelSecondarySpin.Properties).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Lets FlushPendingText be posted through BeginInvoke from a worker thread.
    /// </summary>
    private delegate void FlushDelegate();

    /// <summary>
    /// Signature SetFlag uses to re-post itself onto the UI thread.
    /// </summary>
    private delegate void AppendLogDelegate(string text, bool secondary);
}
