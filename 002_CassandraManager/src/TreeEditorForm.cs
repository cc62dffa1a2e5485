/*
 * Hosts a two-tab panel: one tab has a filter text box over a tree list of name and type rows, the
 * other a read-only text panel. Callers fill and change the rows with SetNodes, AddNode,
 * ReplaceNode and SetTextA, and move the focus with SetTextB. Focus changes the user makes are
 * passed to handlers added through AddSelected, and tab switches the user makes go to handlers
 * added through AddExpanded. Two guards keep the control's own edits from being reported back: the
 * _ignoreFocusedNodeChanged counter and the _InsideSelectedTabPageChanged flag. The constructor
 * that takes a ControlBinder wraps the toolbar items and both editors in bindings, and the getters
 * expose those bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

internal sealed class TreeEditorForm : ShortcutHostControl, IPageEditor2, IPanelHost
{
    /// <summary>
    /// The six INodeSource fields are assigned only by the ControlBinder constructor. With the
    /// parameterless constructor they stay null.
    /// </summary>
    private INodeSource _ButtonA;

    private INodeSource _ButtonB;

    private INodeSource _HeaderA;

    private INodeSource _HeaderB;

    private INodeSource _ButtonC;

    private INodeSource _ButtonD;

    /// <summary>
    /// _ComboA wraps textEditConnectionFilter and _ComboB wraps richTextBoxSql, as bound in the
    /// ControlBinder constructor.
    /// </summary>
    private ControlBinding _ComboA;

    private ControlBinding _ComboB;

    private NotifyHandler2 _SelectedTabPageChanged;

    private MessageHandler2 _FocusedConnectionChanged;

    /// <summary>
    /// Holds a copy made by SetNodes and is null before the first call. AddNode, ReplaceNode and
    /// SetTextA change only the tree, so GetNodes returns the list as of the last SetNodes.
    /// </summary>
    private System.Collections.Generic.List<NamePair> _ConnectionOutlineNodes;

    /// <summary>
    /// True only while SetTreeState assigns the selected page, so the SelectedPageChanged raised by
    /// that assignment is not passed on.
    /// </summary>
    private bool _InsideSelectedTabPageChanged;

    /// <summary>
    /// A counter rather than a bool because the guarded calls nest. SetNodes raises it to 1, and
    /// each addConnectionOutlineNodeToTreeList call inside raises it to 2. Notifications resume
    /// only once the outermost finally brings it back to 0.
    /// </summary>
    private int _ignoreFocusedNodeChanged;

    private System.ComponentModel.IContainer components;

    private global::DevExpress.XtraBars.BarManager barManager;

    private global::DevExpress.XtraBars.Bar bar;

    private global::DevExpress.XtraBars.BarDockControl barDockControlTopSynthetic;

    private global::DevExpress.XtraBars.BarDockControl barDockControlBottomSynthetic;

    private global::DevExpress.XtraBars.BarDockControl barDockControlLeftSynthetic;

    private global::DevExpress.XtraBars.BarDockControl barDockControlRightSynthetic;

    private global::DevExpress.Utils.ImageCollection imageCollectionForToolbars;

    private global::DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;

    private global::DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;

    protected global::DevExpress.XtraEditors.PanelControl contentPanel;

    private global::DevExpress.XtraTab.XtraTabControl xtraTabControl;

    private global::DevExpress.XtraTab.XtraTabPage connectionFilterTabPage;

    private global::DevExpress.XtraTab.XtraTabPage sqlEditorTabPage;

    private ContentPanelControl richTextBoxSql;

    private global::DevExpress.XtraEditors.TextEdit textEditConnectionFilter;

    private global::DevExpress.XtraEditors.LabelControl labelControl;

    private global::DevExpress.Utils.ImageCollection imageSmallCollectionForTreeLists;

    private global::DevExpress.XtraEditors.LabelControl labelControl1;

    private global::DevExpress.XtraBars.BarButtonItem barButtonItemNew;

    private global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit;

    private global::DevExpress.XtraBars.BarButtonItem barButtonItem1;

    private global::DevExpress.XtraBars.BarButtonItem barButtonItemSaveAs;

    private global::DevExpress.XtraBars.BarButtonItem barButtonItemClose;

    private global::DevExpress.XtraBars.BarButtonItem barButtonItemSave;

    private global::DevExpress.XtraBars.BarButtonItem barButtonItemOpen;

    private global::DevExpress.XtraBars.PopupMenu popupMenu;

    private global::DevExpress.XtraTreeList.TreeList treeListConnections;

    private global::DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnName;

    private global::DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnType;

    /// <summary>
    /// Creates the controls without any bindings, so every binding getter returns null.
    /// </summary>
    public TreeEditorForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// InitializeComponent must run first because the binder needs the bar items and editors it
    /// creates.
    /// </summary>
    public TreeEditorForm(ControlBinder controlBinder)
    {
        InitializeComponent();

        SetButtonA(controlBinder.BindBarItem(barButtonItemNew));
        SetButtonB(controlBinder.BindBarItem(barButtonItemSave));
        SetHeaderA(controlBinder.BindBarItem(barButtonItemOpen));
        SetHeaderB(controlBinder.BindBarItem(barButtonItem1));
        SetButtonC(controlBinder.BindBarItem(barButtonItemSaveAs));
        SetButtonD(controlBinder.BindBarItem(barButtonItemClose));
        SetComboA(controlBinder.BindText(textEditConnectionFilter, null));
        SetComboB(controlBinder.BindField(richTextBoxSql, null));

        controlPowersChanged();

        // The right-click menu on the tree offers the Filter, Save As and Close items, which are
        // the same BarButtonItem objects the toolbar uses.
        barManager.SetPopupContextMenu(treeListConnections, popupMenu);
    }

    protected override global::System.Drawing.Image GetSessionImage()
    {
        return ImageResources4.GetBitmap21();
    }

    public void SetExpanded(bool enabled)
    {
        // Passing true disables the filter text box, and passing false enables it again.
        textEditConnectionFilter.Enabled = !enabled;
    }

    public void AddNode(NamePair connectionOutlineNode)
    {
        addConnectionOutlineNodeToTreeList(connectionOutlineNode, null);
    }

    /// <summary>
    /// Finds the row whose Name equals the old name and overwrites its Name, Type and Tag in place.
    /// If no row matches, the lookup returns null and the helper appends a new row instead.
    /// </summary>
    public void ReplaceNode(NamePair connectionOutlineNode, string oldConnectionOutlineNodeName)
    {
        TreeListNode treeListNodeOfParentConnectionOutlineNode = treeListNodeForConnectionOutlineNode(oldConnectionOutlineNodeName);

        addConnectionOutlineNodeToTreeList(connectionOutlineNode, treeListNodeOfParentConnectionOutlineNode);
    }

    public void SetTextA(string name)
    {
        // Removing a row can move the focus to another row. The counter keeps that move from being
        // reported as a user selection.
        _ignoreFocusedNodeChanged++;

        try
        {
            TreeListNode treeListNode = treeListNodeForConnectionOutlineNode(name);

            treeListConnections.Nodes.Remove(treeListNode);
        }
        finally
        {
            _ignoreFocusedNodeChanged--;
        }
    }

    public void SetTextB(string name)
    {
        _ignoreFocusedNodeChanged++;

        try
        {
            // A null name, or a name with no matching row, focuses null, which clears the focus
            // without notifying any handler.
            TreeListNode treeListNode = name is null ? null : treeListNodeForConnectionOutlineNode(name);

            treeListConnections.SetFocusedNode(treeListNode);
        }
        finally
        {
            _ignoreFocusedNodeChanged--;
        }
    }

    public void SetKeys(System.Collections.Generic.ICollection<string> searchPhrases)
    {
        richTextBoxSql.SetKeywords(searchPhrases);
    }

    public System.Collections.Generic.List<NamePair> GetNodes()
    {
        return _ConnectionOutlineNodes;
    }

    public void SetNodes(System.Collections.Generic.List<NamePair> value)
    {
        // Copies the list so that later edits to the caller's list do not change what GetNodes
        // returns.
        _ConnectionOutlineNodes = new System.Collections.Generic.List<NamePair>(value);

        // BeginUpdate defers repainting while the tree is cleared and refilled, and EndUpdate in
        // the finally block restores it even if adding a row throws.
        treeListConnections.BeginUpdate();

        _ignoreFocusedNodeChanged++;

        try
        {
            treeListConnections.ClearNodes();

            foreach (NamePair connectionOutlineNode in _ConnectionOutlineNodes)
            {
                addConnectionOutlineNodeToTreeList(connectionOutlineNode, null);
            }
        }
        finally
        {
            _ignoreFocusedNodeChanged--;

            treeListConnections.EndUpdate();
        }
    }

    /// <summary>
    /// Fills the given row, or appends a new top-level row when the parent is null, and returns
    /// that row. The counter covers appends that can shift the focus.
    /// </summary>
    private TreeListNode addConnectionOutlineNodeToTreeList(NamePair connectionOutlineNode, TreeListNode treeListNodeOfParentConnectionOutlineNode)
    {
        _ignoreFocusedNodeChanged++;

        try
        {
            if (treeListNodeOfParentConnectionOutlineNode is null)
            {
                treeListNodeOfParentConnectionOutlineNode = treeListConnections.AppendNode(null, null);
            }

            treeListNodeOfParentConnectionOutlineNode.SetValue(treeListColumnName, connectionOutlineNode.GetFirst());
            treeListNodeOfParentConnectionOutlineNode.SetValue(treeListColumnType, connectionOutlineNode.GetSecond());

            // Index 0 is the only image, NodeIcon1, in imageSmallCollectionForTreeLists, which is
            // the tree's StateImageList.
            treeListNodeOfParentConnectionOutlineNode.StateImageIndex = 0;

            // Keeps the source pair on the row. No code in this class reads it back.
            treeListNodeOfParentConnectionOutlineNode.Tag = connectionOutlineNode;

            return treeListNodeOfParentConnectionOutlineNode;
        }
        finally
        {
            _ignoreFocusedNodeChanged--;
        }
    }

    ///<summary>
    ///Find the TreeListNode for a connectionOutlineNode by looing for a TreeListNode whose Name matches the parameter
    ///</summary>
    private TreeListNode treeListNodeForConnectionOutlineNode(string name)
    {
        // Scans only the top-level rows in order and compares with ordinal, case-sensitive string
        // equality. With duplicate names, the first match wins.
        foreach (TreeListNode treeListNode in treeListConnections.Nodes)
        {
            if ((string)treeListNode.GetValue(treeListColumnName) == name)
            {
                return treeListNode;
            }
        }

        return null;
    }

    private void controlPowersChanged()
    {
    }

    /// <summary>
    /// Handle a change in the currently-selected sub-control
    /// </summary>
    private void SelectedTabPageChanged_Handler(object _, TabPageChangedEventArgs __)
    {
        // Forwards only tab changes the user makes, because SetTreeState sets the flag around its
        // own assignment.
        if (!_InsideSelectedTabPageChanged)
        {
            _SelectedTabPageChanged?.Invoke();
        }
    }

    private void TreeListConnections_DoubleClick(object _1, EventArgs _2)
    {
        // A double-click on the tree runs the binding for the Save As item, but only when that
        // binding is enabled.
        if (GetButtonC().IsEnabled())
        {
            GetButtonC().Execute();
        }
    }

    /// <summary>
    /// Handle a change in the focused node in the treeList control
    /// </summary>
    private void TreeListConnections_FocusedNodeChanged(object _1, FocusedNodeChangedEventArgs nodeChangedEventArgs)
    {
        // Any count above zero means the control is changing the tree itself, so the event is
        // dropped.
        if (_ignoreFocusedNodeChanged > 0)
        {
            return;
        }

        if (_FocusedConnectionChanged is not null)
        {
            // Handlers receive the Name column value of the newly focused row, not the NamePair
            // stored in its Tag.
            _FocusedConnectionChanged((string)nodeChangedEventArgs.Node.GetValue(treeListColumnName));
        }
    }

    /// <summary>
    /// Apply the supplied font name and size to this sub-control
    /// </summary>
    public void SetNodeWidth(string name, int size)
    {
        // Only the text panel gets the new font, and size is taken as points. For example,
        // ("Consolas", 12) gives a 12-point font, while the tree and tabs keep Tahoma 10.
        richTextBoxSql.Font = new global::System.Drawing.Font(name, size);
    }

    public INodeSource GetButtonA()
    {
        return _ButtonA;
    }

    private void SetButtonA(INodeSource value)
    {
        _ButtonA = value;
    }

    public INodeSource GetButtonB()
    {
        return _ButtonB;
    }

    private void SetButtonB(INodeSource value)
    {
        _ButtonB = value;
    }

    public INodeSource GetHeaderA()
    {
        return _HeaderA;
    }

    private void SetHeaderA(INodeSource value)
    {
        _HeaderA = value;
    }

    public INodeSource GetHeaderB()
    {
        return _HeaderB;
    }

    private void SetHeaderB(INodeSource value)
    {
        _HeaderB = value;
    }

    public INodeSource GetButtonC()
    {
        return _ButtonC;
    }

    private void SetButtonC(INodeSource value)
    {
        _ButtonC = value;
    }

    public INodeSource GetButtonD()
    {
        return _ButtonD;
    }

    private void SetButtonD(INodeSource value)
    {
        _ButtonD = value;
    }

    public ControlBinding GetComboA()
    {
        return _ComboA;
    }

    private void SetComboA(ControlBinding value)
    {
        _ComboA = value;
    }

    public ControlBinding GetComboB()
    {
        return _ComboB;
    }

    private void SetComboB(ControlBinding value)
    {
        _ComboB = value;
    }

    /// <summary>
    /// Return the currently-selected tab page
    /// </summary>
    public ModelMode GetTreeState()
    {
        // Any page other than the connections page maps to RichTextBoxSql.
        if (xtraTabControl.SelectedTabPage == connectionFilterTabPage)
        {
            return ModelMode.ConnectionFilter;
        }

        return ModelMode.RichTextBoxSql;
    }

    public void SetTreeState(ModelMode value)
    {
        DevExpress.XtraTab.XtraTabPage selectedTabPage;

        switch (value)
        {
            case ModelMode.ConnectionFilter:

                selectedTabPage = connectionFilterTabPage;

                break;

            case ModelMode.RichTextBoxSql:

                selectedTabPage = sqlEditorTabPage;

                break;

            default:

                // Enum values other than the two known modes are rejected before any page changes.
                throw new System.ArgumentOutOfRangeException("connectionBrowserExtent");
        }

        // The page is assigned only when it differs, so setting the current mode raises no
        // SelectedPageChanged event. The flag hides the event raised by this assignment.
        if (xtraTabControl.SelectedTabPage != selectedTabPage)
        {
            _InsideSelectedTabPageChanged = true;

            try
            {
                xtraTabControl.SelectedTabPage = selectedTabPage;
            }
            finally
            {
                _InsideSelectedTabPageChanged = false;
            }
        }

        // Runs after every call, whether or not the page changed. The method body is currently
        // empty.
        controlPowersChanged();
    }

    /// <summary>
    /// Return an array containing the BarManager(s) used in this sub-control
    /// </summary>
    protected override global::DevExpress.XtraBars.BarManager[] GetBarManagers()
    {
        // Returns this control's toolbar manager together with the text panel's own manager, so
        // the base class can take both into account.
        return new global::DevExpress.XtraBars.BarManager[] { barManager, richTextBoxSql.GetBarManager() };
    }

    /// <summary>
    /// Synchronized makes each add or remove lock the instance, so concurrent registrations do not
    /// lose a delegate.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddExpanded(NotifyHandler2 handler)
    {
        _SelectedTabPageChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveExpanded(NotifyHandler2 handler)
    {
        _SelectedTabPageChanged -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSelected(MessageHandler2 handler)
    {
        _FocusedConnectionChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSelected(MessageHandler2 handler)
    {
        _FocusedConnectionChanged -= handler;
    }

    protected override void Dispose(bool disposing)
    {
        // The container owns the components created with it: both image collections, the bar
        // manager and the popup menu.
        if (disposing && (components is not null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The ImageIndex values 0 to 5 on the bar items follow the key order of
    /// imageCollectionForToolbars. The content panel starts at y=26, below the 26-pixel top dock
    /// for the toolbar. Each BeginInit is paired with an EndInit at the end, so settings are
    /// applied together.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeEditorForm));
        contentPanel = new DevExpress.XtraEditors.PanelControl();
        xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
        connectionFilterTabPage = new DevExpress.XtraTab.XtraTabPage();
        treeListConnections = new DevExpress.XtraTreeList.TreeList();
        treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        treeListColumnType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        imageSmallCollectionForTreeLists = new DevExpress.Utils.ImageCollection(components);
        labelControl1 = new DevExpress.XtraEditors.LabelControl();
        textEditConnectionFilter = new DevExpress.XtraEditors.TextEdit();
        barManager = new DevExpress.XtraBars.BarManager(components);
        bar = new DevExpress.XtraBars.Bar();
        barButtonItemNew = new DevExpress.XtraBars.BarButtonItem();
        barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
        barButtonItemOpen = new DevExpress.XtraBars.BarButtonItem();
        barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
        barButtonItemSaveAs = new DevExpress.XtraBars.BarButtonItem();
        barButtonItemClose = new DevExpress.XtraBars.BarButtonItem();
        barDockControlTopSynthetic = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottomSynthetic = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeftSynthetic = new DevExpress.XtraBars.BarDockControl();
        barDockControlRightSynthetic = new DevExpress.XtraBars.BarDockControl();
        imageCollectionForToolbars = new DevExpress.Utils.ImageCollection(components);
        repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
        labelControl = new DevExpress.XtraEditors.LabelControl();
        sqlEditorTabPage = new DevExpress.XtraTab.XtraTabPage();
        richTextBoxSql = new ContentPanelControl();
        popupMenu = new DevExpress.XtraBars.PopupMenu(components);
        ((System.ComponentModel.ISupportInitialize)contentPanel).BeginInit();
        contentPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)xtraTabControl).BeginInit();
        xtraTabControl.SuspendLayout();
        connectionFilterTabPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)treeListConnections).BeginInit();
        ((System.ComponentModel.ISupportInitialize)imageSmallCollectionForTreeLists).BeginInit();
        ((System.ComponentModel.ISupportInitialize)textEditConnectionFilter.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
        ((System.ComponentModel.ISupportInitialize)imageCollectionForToolbars).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit).BeginInit();
        sqlEditorTabPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)popupMenu).BeginInit();
        SuspendLayout();
        //
        // contentPanel
        //
        contentPanel.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        contentPanel.Controls.Add(xtraTabControl);
        contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        contentPanel.Location = new System.Drawing.Point(0, 26);
        contentPanel.Name = "panelControl";
        contentPanel.Size = new System.Drawing.Size(864, 481);
        contentPanel.TabIndex = 0;
        //
        // xtraTabControl
        //
        xtraTabControl.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        xtraTabControl.Appearance.Options.UseFont = true;
        xtraTabControl.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 10F);
        xtraTabControl.AppearancePage.Header.Options.UseFont = true;
        xtraTabControl.AppearancePage.HeaderActive.Font = new System.Drawing.Font("Tahoma", 10F);
        xtraTabControl.AppearancePage.HeaderActive.Options.UseFont = true;
        xtraTabControl.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        xtraTabControl.BorderStylePage = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        xtraTabControl.HeaderButtonsShowMode = global::DevExpress.XtraTab.TabButtonShowMode.Always;
        xtraTabControl.Location = new System.Drawing.Point(0, 0);
        xtraTabControl.Name = "xtraTabControl";
        xtraTabControl.PaintStyleName = "DownLevelDark";
        xtraTabControl.SelectedTabPage = connectionFilterTabPage;
        xtraTabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
        xtraTabControl.Size = new System.Drawing.Size(864, 481);
        xtraTabControl.TabIndex = 3;
        xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { connectionFilterTabPage, sqlEditorTabPage });
        xtraTabControl.SelectedPageChanged += SelectedTabPageChanged_Handler;
        //
        // connectionFilterTabPage
        //
        connectionFilterTabPage.Controls.Add(treeListConnections);
        connectionFilterTabPage.Controls.Add(labelControl1);
        connectionFilterTabPage.Controls.Add(textEditConnectionFilter);
        connectionFilterTabPage.Controls.Add(labelControl);
        connectionFilterTabPage.Name = "connectionFilterTabPage";
        connectionFilterTabPage.Size = new System.Drawing.Size(856, 450);
        connectionFilterTabPage.Text = "Connections";
        //
        // treeListConnections
        //
        treeListConnections.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        treeListConnections.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 10F);
        treeListConnections.Appearance.HeaderPanel.Options.UseFont = true;
        treeListConnections.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 10F);
        treeListConnections.Appearance.Row.Options.UseFont = true;
        treeListConnections.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { treeListColumnName, treeListColumnType });
        treeListConnections.Location = new System.Drawing.Point(11, 80);
        treeListConnections.Name = "treeListConnections";
        treeListConnections.OptionsBehavior.Editable = false;
        treeListConnections.OptionsMenu.EnableColumnMenu = false;
        treeListConnections.OptionsMenu.EnableFooterMenu = false;
        treeListConnections.OptionsSelection.EnableAppearanceFocusedCell = false;
        treeListConnections.OptionsView.ShowRoot = false;
        treeListConnections.Size = new System.Drawing.Size(833, 362);
        treeListConnections.StateImageList = imageSmallCollectionForTreeLists;
        treeListConnections.TabIndex = 3;
        treeListConnections.FocusedNodeChanged += TreeListConnections_FocusedNodeChanged;
        treeListConnections.DoubleClick += TreeListConnections_DoubleClick;
        //
        // treeListColumnName
        //
        treeListColumnName.Caption = "Name";
        treeListColumnName.FieldName = "Name";
        treeListColumnName.MinWidth = 33;
        treeListColumnName.Name = "treeListColumnName";
        treeListColumnName.UnboundType = global::DevExpress.XtraTreeList.Data.UnboundColumnType.String;
        treeListColumnName.Visible = true;
        treeListColumnName.VisibleIndex = 0;
        treeListColumnName.Width = 509;
        //
        // treeListColumnType
        //
        treeListColumnType.Caption = "Type";
        treeListColumnType.FieldName = "Type";
        treeListColumnType.Name = "treeListColumnType";
        treeListColumnType.UnboundType = global::DevExpress.XtraTreeList.Data.UnboundColumnType.String;
        treeListColumnType.Visible = true;
        treeListColumnType.VisibleIndex = 1;
        treeListColumnType.Width = 311;
        //
        // imageSmallCollectionForTreeLists
        //
        imageSmallCollectionForTreeLists.ImageStream = (global::DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageSmallCollectionForTreeLists.ImageStream");
        imageSmallCollectionForTreeLists.Images.SetKeyName(0, "NodeIcon1");
        //
        // labelControl1
        //
        labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        labelControl1.Location = new System.Drawing.Point(11, 58);
        labelControl1.Name = "labelControl1";
        labelControl1.Size = new System.Drawing.Size(33, 16);
        labelControl1.TabIndex = 2;
        labelControl1.Text = "Match";
        //
        // textEditConnectionFilter
        //
        textEditConnectionFilter.Location = new System.Drawing.Point(71, 15);
        textEditConnectionFilter.MenuManager = barManager;
        textEditConnectionFilter.Name = "textEditConnectionFilter";
        textEditConnectionFilter.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        textEditConnectionFilter.Properties.Appearance.Options.UseFont = true;
        textEditConnectionFilter.Size = new System.Drawing.Size(420, 25);
        textEditConnectionFilter.TabIndex = 1;
        //
        // barManager
        //
        barManager.AllowCustomization = false;
        barManager.AllowQuickCustomization = false;
        barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar });
        barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] { new DevExpress.XtraBars.BarManagerCategory("Connections Toolbar", new System.Guid("600fd151-8bb0-474f-9dd1-422093efe56e")), new DevExpress.XtraBars.BarManagerCategory("Filter Toolbar", new System.Guid("af0d4023-27a0-44d7-8818-0b02a46295d9")) });
        barManager.DockControls.Add(barDockControlTopSynthetic);
        barManager.DockControls.Add(barDockControlBottomSynthetic);
        barManager.DockControls.Add(barDockControlLeftSynthetic);
        barManager.DockControls.Add(barDockControlRightSynthetic);
        barManager.Form = this;
        barManager.Images = imageCollectionForToolbars;
        barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barButtonItemNew, barButtonItem1, barButtonItemClose, barButtonItemSaveAs, barButtonItemSave, barButtonItemOpen });
        barManager.MaxItemId = 23;
        barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit, repositoryItemComboBox, repositoryItemSpinEdit });
        //
        // bar
        //
        bar.BarName = "Toolbar";
        bar.CanDockStyle = global::DevExpress.XtraBars.BarCanDockStyle.Top;
        bar.DockCol = 0;
        bar.DockRow = 0;
        bar.DockStyle = global::DevExpress.XtraBars.BarDockStyle.Top;
        bar.FloatLocation = new System.Drawing.Point(49, 167);
        bar.FloatSize = new System.Drawing.Size(46, 24);
        bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonItemNew, true), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemSave, true), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem1, true), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemSaveAs), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemClose) });
        bar.OptionsBar.AllowQuickCustomization = false;
        bar.OptionsBar.DisableClose = true;
        bar.OptionsBar.DisableCustomization = true;
        bar.OptionsBar.DrawDragBorder = false;
        bar.OptionsBar.UseWholeRow = true;
        bar.Text = "Toolbar";
        //
        // barButtonItemNew
        //
        barButtonItemNew.Caption = "New";
        barButtonItemNew.CategoryGuid = new System.Guid("600fd151-8bb0-474f-9dd1-422093efe56e");
        barButtonItemNew.Id = 14;
        barButtonItemNew.ImageIndex = 0;
        barButtonItemNew.Name = "barButtonItemNew";
        //
        // barButtonItemSave
        //
        barButtonItemSave.Caption = "Save";
        barButtonItemSave.CategoryGuid = new System.Guid("600fd151-8bb0-474f-9dd1-422093efe56e");
        barButtonItemSave.Id = 19;
        barButtonItemSave.ImageIndex = 2;
        barButtonItemSave.Name = "barButtonItemSave";
        //
        // barButtonItemOpen
        //
        barButtonItemOpen.Caption = "Open";
        barButtonItemOpen.CategoryGuid = new System.Guid("600fd151-8bb0-474f-9dd1-422093efe56e");
        barButtonItemOpen.Id = 20;
        barButtonItemOpen.ImageIndex = 1;
        barButtonItemOpen.Name = "barButtonItemOpen";
        //
        // barButtonItem1
        //
        barButtonItem1.Caption = "Filter";
        barButtonItem1.CategoryGuid = new System.Guid("af0d4023-27a0-44d7-8818-0b02a46295d9");
        barButtonItem1.Hint = "Filter";
        barButtonItem1.Id = 16;
        barButtonItem1.ImageIndex = 3;
        barButtonItem1.Name = "barButtonItem1";
        //
        // barButtonItemSaveAs
        //
        barButtonItemSaveAs.Caption = "Save As";
        barButtonItemSaveAs.CategoryGuid = new System.Guid("af0d4023-27a0-44d7-8818-0b02a46295d9");
        barButtonItemSaveAs.Hint = "Save As";
        barButtonItemSaveAs.Id = 18;
        barButtonItemSaveAs.ImageIndex = 4;
        barButtonItemSaveAs.Name = "barButtonItemSaveAs";
        //
        // barButtonItemClose
        //
        barButtonItemClose.Caption = "Close";
        barButtonItemClose.CategoryGuid = new System.Guid("af0d4023-27a0-44d7-8818-0b02a46295d9");
        barButtonItemClose.Hint = "Close";
        barButtonItemClose.Id = 17;
        barButtonItemClose.ImageIndex = 5;
        barButtonItemClose.Name = "barButtonItemClose";
        //
        // barDockControlTopSynthetic
        //
        barDockControlTopSynthetic.CausesValidation = false;
        barDockControlTopSynthetic.Dock = System.Windows.Forms.DockStyle.Top;
        barDockControlTopSynthetic.Location = new System.Drawing.Point(0, 0);
        barDockControlTopSynthetic.Size = new System.Drawing.Size(864, 26);
        //
        // barDockControlBottomSynthetic
        //
        barDockControlBottomSynthetic.CausesValidation = false;
        barDockControlBottomSynthetic.Dock = System.Windows.Forms.DockStyle.Bottom;
        barDockControlBottomSynthetic.Location = new System.Drawing.Point(0, 507);
        barDockControlBottomSynthetic.Size = new System.Drawing.Size(864, 0);
        //
        // barDockControlLeftSynthetic
        //
        barDockControlLeftSynthetic.CausesValidation = false;
        barDockControlLeftSynthetic.Dock = System.Windows.Forms.DockStyle.Left;
        barDockControlLeftSynthetic.Location = new System.Drawing.Point(0, 26);
        barDockControlLeftSynthetic.Size = new System.Drawing.Size(0, 481);
        //
        // barDockControlRightSynthetic
        //
        barDockControlRightSynthetic.CausesValidation = false;
        barDockControlRightSynthetic.Dock = System.Windows.Forms.DockStyle.Right;
        barDockControlRightSynthetic.Location = new System.Drawing.Point(864, 26);
        barDockControlRightSynthetic.Size = new System.Drawing.Size(0, 481);
        //
        // imageCollectionForToolbars
        //
        imageCollectionForToolbars.ImageStream = (global::DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollectionForToolbars.ImageStream");
        imageCollectionForToolbars.Images.SetKeyName(0, "new.png");
        imageCollectionForToolbars.Images.SetKeyName(1, "open.png");
        imageCollectionForToolbars.Images.SetKeyName(2, "save.png");
        imageCollectionForToolbars.Images.SetKeyName(3, "find.png");
        imageCollectionForToolbars.Images.SetKeyName(4, "saveas.png");
        imageCollectionForToolbars.Images.SetKeyName(5, "delete.png");
        //
        // repositoryItemCheckEdit
        //
        repositoryItemCheckEdit.AutoHeight = false;
        repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
        //
        // repositoryItemComboBox
        //
        repositoryItemComboBox.AutoHeight = false;
        repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        repositoryItemComboBox.ImmediatePopup = true;
        repositoryItemComboBox.Name = "repositoryItemComboBox";
        repositoryItemComboBox.TextEditStyle = global::DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        //
        // repositoryItemSpinEdit
        //
        repositoryItemSpinEdit.AutoHeight = false;
        repositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
        repositoryItemSpinEdit.Name = "repositoryItemSpinEdit";
        //
        // labelControl
        //
        labelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
        labelControl.Location = new System.Drawing.Point(11, 18);
        labelControl.Name = "labelControl";
        labelControl.Size = new System.Drawing.Size(33, 16);
        labelControl.TabIndex = 0;
        labelControl.Text = "Name";
        //
        // sqlEditorTabPage
        //
        sqlEditorTabPage.Controls.Add(richTextBoxSql);
        sqlEditorTabPage.Name = "sqlEditorTabPage";
        sqlEditorTabPage.Size = new System.Drawing.Size(856, 450);
        sqlEditorTabPage.Text = "SQL Editor";
        //
        // richTextBoxSql
        //
        richTextBoxSql.Dock = System.Windows.Forms.DockStyle.Fill;
        richTextBoxSql.Font = new System.Drawing.Font("Segoe UI", 10F);
        richTextBoxSql.SetLineNumbersVisible(false);
        richTextBoxSql.Location = new System.Drawing.Point(0, 0);
        richTextBoxSql.Margin = new System.Windows.Forms.Padding(4);
        richTextBoxSql.Name = "richTextBoxSql";
        richTextBoxSql.SetReadOnlyState(true);
        richTextBoxSql.SetText(string.Empty);
        richTextBoxSql.Size = new System.Drawing.Size(856, 450);
        richTextBoxSql.TabIndex = 0;
        //
        // popupMenu
        //
        popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonItem1), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemSaveAs), new DevExpress.XtraBars.LinkPersistInfo(barButtonItemClose) });
        popupMenu.Manager = barManager;
        popupMenu.Name = "popupMenu";
        //
        // TreeEditorForm
        //
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        ClientSize = new System.Drawing.Size(864, 507);
        Controls.Add(contentPanel);
        Controls.Add(barDockControlLeftSynthetic);
        Controls.Add(barDockControlRightSynthetic);
        Controls.Add(barDockControlBottomSynthetic);
        Controls.Add(barDockControlTopSynthetic);
        Font = new System.Drawing.Font("Segoe UI", 10F);
        Name = "ConnectionBrowser";
        Text = "";
        ((System.ComponentModel.ISupportInitialize)contentPanel).EndInit();
        contentPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)xtraTabControl).EndInit();
        xtraTabControl.ResumeLayout(false);
        connectionFilterTabPage.ResumeLayout(false);
        connectionFilterTabPage.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)treeListConnections).EndInit();
        ((System.ComponentModel.ISupportInitialize)imageSmallCollectionForTreeLists).EndInit();
        ((System.ComponentModel.ISupportInitialize)textEditConnectionFilter.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
        ((System.ComponentModel.ISupportInitialize)imageCollectionForToolbars).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemComboBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit).EndInit();
        sqlEditorTabPage.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)popupMenu).EndInit();
        ResumeLayout(false);
    }
}
