/*
 * Shows a tabbed workspace panel with pages for properties, projects, labels, members, a data grid
 * and a read-only source view, and passes user actions out through command sources bound to bar
 * items and through handlers that callers subscribe to. Outside code fills each list through the
 * Set, Add, Remove and Select calls. Each of these writes rows into the matching TreeList and
 * raises a depth counter while it works, so the tree's focus events do not echo the change back to
 * subscribers. When the user moves focus in a tree, edits a property cell or switches tab, the
 * matching handler fires with the focused key or the changed value. Only the binder constructor
 * wires actions, bindings and context menus; the parameterless one just builds and lays out the
 * controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

internal sealed class WorkspaceForm2 : ShortcutHostControl, IDocumentTree, IPanelHost
{
  #region [ Properties ]
  private readonly INodeSource helpAction;
  private INodeSource newAction;
  private INodeSource openAction;
  private INodeSource exportAction;
  private INodeSource viewAction;
  private readonly INodeSource moveUpAction;
  private readonly INodeSource moveDownAction;
  private INodeSource addAction;
  private INodeSource editAction;
  private INodeSource removeAction;
  private INodeSource copyAction;
  private INodeSource pasteAction;
  private INodeSource deleteAction;
  private readonly INodeSource refreshAction;
  private readonly INodeSource importAction;
  private INodeSource reloadAction;
  private INodeSource searchAction;
  private INumericBinding levelSelector;
  private ControlBinding titleBinding;
  private ControlBinding detailBinding;
  private ClearHandler clearRequested;
  private NameChangedHandler nodeSelected;
  private InfoHandler sourceSelected;
  private GroupSelectedHandler groupSelected;
  private NameValueHandler valueChanged;
  /// <summary>
  /// Copy of the last list passed to SetProjects; AddProject, ReplaceProject and RemoveProject
  /// change only the tree, so this list can differ from the rows shown.
  /// </summary>
  private List<ConnectionInfo2> projects;
  private List<LabelRecord> labels;
  private List<ValuePair> members;
  /// <summary>
  /// True only while SetSelectedTabKind switches pages, so OnTabChanged can tell a page change made
  /// by code from one made by the user.
  /// </summary>
  private bool changingTab;
  /// <summary>
  /// Nesting counter rather than a flag, because SetProjects calls AddProjectNode, which raises it
  /// again. A bool would be cleared by the inner call's finally while the outer update was still
  /// running.
  /// </summary>
  private int projectUpdateDepth;
  /// <summary>
  /// Set while SetPropertyRows rebuilds the grid, so OnPropertyValueChanged ignores the values it
  /// assigns.
  /// </summary>
  private bool updatingRows;
  /// <summary>
  /// Same nesting counter as projectUpdateDepth, for the labels tree; SetLabels raises it and
  /// AddLabel raises it again inside.
  /// </summary>
  private int labelUpdateDepth;
  /// <summary>
  /// Same nesting counter for the members tree, raised by SetMembers and again by each AddMember it
  /// calls.
  /// </summary>
  private int memberUpdateDepth;
  #endregion

  #region [ Controls ]
  private IContainer components;
  private BarManager barManager;
  private Bar mainBar;
  private BarDockControl barDockControlTop;
  private BarDockControl barDockControlBottom;
  private BarDockControl barDockControlLeft;
  private BarDockControl barDockControlRight;
  private BarButtonItem quickOpenItem;
  private ImageCollection barImages;
  private BarButtonItem quickSaveItem;
  private RepositoryItemComboBox repositoryComboBox;
  private RepositoryItemCheckEdit repositoryCheckEdit;
  private BarButtonItem searchItem;
  private BarStaticItem statusItem;
  private BarButtonItem reloadItem;
  protected PanelControl contentPanel;
  private XtraTabControl tabControl;
  private XtraTabPage propertiesPage;
  private XtraTabPage dataPage;
  private XtraTabPage sourcePage;
  private ContentPanelControl sourceEditor;
  private DataTableEditor dataEditor;
  private TextEdit titleEdit;
  private LabelControl titleLabel;
  private XtraTabPage projectsPage;
  private TreeList projectsTree;
  private TreeListColumn hostColumn;
  private TreeListColumn databaseColumn;
  private TreeListColumn primaryFlagColumn;
  private ImageCollection treeImages;
  private XtraTabPage labelsPage;
  private TreeList labelsTree;
  private TreeListColumn labelNameColumn;
  private TreeListColumn labelDescriptionColumn;
  private LabelControl propertiesLabel;
  private VGridControl propertiesGrid;
  private RepositoryItemTextEdit textRowEdit;
  private RepositoryItemMemoEdit memoRowEdit;
  private PanelControl loadingPanel;
  private SimpleButton loadButton;
  private LabelControl loadingLabel;
  private PanelControl errorPanel;
  private PictureBox errorPicture;
  private LabelControl errorLabel;
  private BarButtonItem newItem;
  private BarEditItem levelItem;
  private RepositoryItemSpinEdit levelSpinEdit;
  private BarButtonItem addItem;
  private BarButtonItem editItem;
  private BarButtonItem removeItem;
  private BarButtonItem openItem;
  private BarButtonItem loadItem;
  private PopupMenu projectsMenu;
  private TreeListColumn tertiaryFlagColumn;
  private TreeListColumn secondaryFlagColumn;
  private BarButtonItem copyItem;
  private BarButtonItem deleteItem;
  private PopupMenu labelsMenu;
  private BarButtonItem refreshItem;
  private BarButtonItem importItem;
  private XtraTabPage membersPage;
  private TreeList membersTree;
  private TreeListColumn memberNameColumn;
  private TreeListColumn memberValueColumn;
  private PopupMenu membersMenu;
  private BarButtonItem exportItem;
  private BarButtonItem helpItem;
  private BarButtonItem viewItem;
  private BarButtonItem moveUpItem;
  private BarButtonItem moveDownItem;
  private BarButtonItem pasteItem;
  #endregion

  #region [ Constructors ]
  public WorkspaceForm2()
  {
    InitializeComponent();
  }

  /// <summary>
  /// InitializeComponent must run first because every control field is null until it does. Each
  /// BindBarItem call wraps one bar button in an INodeSource that the getters in the Actions region
  /// hand out later.
  /// </summary>
  public WorkspaceForm2(ControlBinder binder)
  {
    InitializeComponent();
    this.dataEditor.BindCommandProvider(binder);
    this.helpAction = binder.BindBarItem(this.helpItem);
    this.newAction = binder.BindBarItem(this.newItem);
    this.openAction = binder.BindBarItem(this.openItem);
    this.exportAction = binder.BindBarItem(this.exportItem);
    this.viewAction = binder.BindBarItem(this.viewItem);
    this.moveUpAction = binder.BindBarItem(this.moveUpItem);
    this.moveDownAction = binder.BindBarItem(this.moveDownItem);
    this.addAction = binder.BindBarItem(this.addItem);
    this.editAction = binder.BindBarItem(this.editItem);
    this.removeAction = binder.BindBarItem(this.removeItem);
    this.copyAction = binder.BindBarItem(this.copyItem);
    this.pasteAction = binder.BindBarItem(this.pasteItem);
    this.deleteAction = binder.BindBarItem(this.deleteItem);
    this.refreshAction = binder.BindBarItem(this.refreshItem);
    this.importAction = binder.BindBarItem(this.importItem);
    this.searchAction = binder.BindBarItem(this.searchItem);
    this.reloadAction = binder.BindBarItem(this.reloadItem);
    this.levelSelector = binder.GetBarNumber(this.levelItem);
    this.titleBinding = binder.BindText(this.titleEdit, null);
    this.detailBinding = binder.BindField(this.sourceEditor, null);
    // Both panels start hidden; ClearSelection and ExpandProject then switch between the loading
    // panel, the error panel and the data editor.
    this.loadingPanel.Visible = false;
    this.errorPanel.Visible = false;
    // Right-clicking a tree opens its own menu: add, edit and remove for projects; copy, paste and
    // delete for labels; refresh, import, copy and delete for members.
    this.barManager.SetPopupContextMenu(this.projectsTree, this.projectsMenu);
    this.barManager.SetPopupContextMenu(this.labelsTree, this.labelsMenu);
    this.barManager.SetPopupContextMenu(this.membersTree, this.membersMenu);
    this.propertiesGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
  }
  #endregion

  #region [ View ]
  protected override Image GetSessionImage()
  {
    return ImageResources4.GetBitmap20();
  }

  /// <summary>
  /// Shows or hides the data tab together with the label above the property grid.
  /// </summary>
  public void SetPlaceholderVisible(bool visible)
  {
    this.dataPage.PageVisible = visible;
    this.propertiesLabel.Visible = visible;
  }

  public void SetMembersPageVisible(bool visible)
  {
    this.membersPage.PageVisible = visible;
  }

  /// <summary>
  /// Switches the data tab to its loading state: hides the error panel and editor and shows the
  /// panel whose button runs ReloadAction.
  /// </summary>
  public void ClearSelection()
  {
    this.errorPanel.Visible = false;
    this.dataEditor.Visible = false;
    this.loadingPanel.Visible = true;
  }

  /// <summary>
  /// Ends the loading state set by ClearSelection. An empty message shows the data editor and hides
  /// the error panel. Any other text, for example "timeout", goes into errorLabel, and the error
  /// panel is shown instead of the editor.
  /// </summary>
  public void ExpandProject(string message)
  {
    this.loadingPanel.Visible = false;
    this.errorLabel.Text = message;
    this.dataEditor.Visible = message == string.Empty;
    this.errorPanel.Visible = message != string.Empty;
  }
  #endregion

  #region [ Projects ]
  public void AddProject(ConnectionInfo2 project)
  {
    AddProjectNode(project, null);
  }

  /// <summary>
  /// Rewrites the row whose host column equals oldName in place. If no row matches, FindProjectNode
  /// returns null and AddProjectNode appends a new row instead.
  /// </summary>
  public void ReplaceProject(ConnectionInfo2 project, string oldName)
  {
    TreeListNode node = FindProjectNode(oldName);
    AddProjectNode(project, node);
  }

  public void RemoveProject(string host)
  {
    this.projectUpdateDepth++;
    try
    {
      TreeListNode node = FindProjectNode(host);
      this.projectsTree.Nodes.Remove(node);
    }
    finally
    {
      this.projectUpdateDepth--;
    }
  }

  /// <summary>
  /// Passing null clears the focus. The counter keeps the resulting FocusedNodeChanged from raising
  /// nodeSelected, so only user focus changes reach subscribers.
  /// </summary>
  public void SelectProject(string host)
  {
    this.projectUpdateDepth++;
    try
    {
      TreeListNode node = host != null ? FindProjectNode(host) : null;
      this.projectsTree.SetFocusedNode(node);
    }
    finally
    {
      this.projectUpdateDepth--;
    }
  }

  public List<ConnectionInfo2> Projects()
  {
    return this.projects;
  }

  /// <summary>
  /// Stores a copy of the list, so later changes to the caller's list do not reach this form.
  /// BeginUpdate and EndUpdate bracket the rebuild so the tree repaints once instead of once per
  /// row.
  /// </summary>
  public void SetProjects(List<ConnectionInfo2> value)
  {
    this.projects = new List<ConnectionInfo2>(value);
    this.projectsTree.BeginUpdate();
    this.projectUpdateDepth++;
    try
    {
      this.projectsTree.ClearNodes();
      foreach (ConnectionInfo2 project in this.projects)
      {
        AddProjectNode(project, null);
      }
    }
    finally
    {
      this.projectUpdateDepth--;
      this.projectsTree.EndUpdate();
    }
  }

  /// <summary>
  /// Fills either the given node or a newly appended root node with the host, database and three
  /// flag columns. It tags the node with the ConnectionInfo2 itself and uses state image 0 from
  /// treeImages.
  /// </summary>
  private TreeListNode AddProjectNode(ConnectionInfo2 project, TreeListNode node)
  {
    this.projectUpdateDepth++;
    try
    {
      if (node == null)
      {
        node = this.projectsTree.AppendNode(null, (TreeListNode)null);
      }
      node.SetValue(this.hostColumn, project.GetHost());
      node.SetValue(this.databaseColumn, project.GetDatabase());
      node.SetValue(this.primaryFlagColumn, project.GetPrimaryFlag());
      node.SetValue(this.tertiaryFlagColumn, project.GetTertiaryFlag());
      node.SetValue(this.secondaryFlagColumn, project.GetSecondaryFlag());
      node.StateImageIndex = 0;
      node.Tag = project;
      return node;
    }
    finally
    {
      this.projectUpdateDepth--;
    }
  }

  /// <summary>
  /// Linear scan of the top-level nodes by exact string match on the host column; returns the first
  /// match, or null when none matches.
  /// </summary>
  private TreeListNode FindProjectNode(string host)
  {
    foreach (TreeListNode node in this.projectsTree.Nodes)
    {
      if ((string)node.GetValue(this.hostColumn) == host)
      {
        return node;
      }
    }
    return null;
  }
  #endregion

  #region [ Labels ]
  /// <summary>
  /// Appends a root row with name and description and state image 1. Unlike project rows, it sets
  /// no Tag, so only the name column identifies the row later.
  /// </summary>
  public void AddLabel(LabelRecord label)
  {
    this.labelUpdateDepth++;
    try
    {
      TreeListNode node = this.labelsTree.AppendNode(null, (TreeListNode)null);
      node.SetValue(this.labelNameColumn, label.GetName());
      node.SetValue(this.labelDescriptionColumn, label.GetDescription());
      node.StateImageIndex = 1;
    }
    finally
    {
      this.labelUpdateDepth--;
    }
  }

  public void RemoveLabel(string name)
  {
    this.labelUpdateDepth++;
    try
    {
      TreeListNode node = FindLabelNode(name);
      this.labelsTree.Nodes.Remove(node);
    }
    finally
    {
      this.labelUpdateDepth--;
    }
  }

  public void SelectLabel(string name)
  {
    this.labelUpdateDepth++;
    try
    {
      TreeListNode node = name != null ? FindLabelNode(name) : null;
      this.labelsTree.SetFocusedNode(node);
    }
    finally
    {
      this.labelUpdateDepth--;
    }
  }

  public List<LabelRecord> Labels()
  {
    return this.labels;
  }

  /// <summary>
  /// Mirrors SetProjects: copies the list, then clears and refills the tree inside BeginUpdate and
  /// EndUpdate with the counter raised.
  /// </summary>
  public void SetLabels(List<LabelRecord> value)
  {
    this.labels = new List<LabelRecord>(value);
    this.labelsTree.BeginUpdate();
    this.labelUpdateDepth++;
    try
    {
      this.labelsTree.ClearNodes();
      foreach (LabelRecord label in this.labels)
      {
        AddLabel(label);
      }
    }
    finally
    {
      this.labelUpdateDepth--;
      this.labelsTree.EndUpdate();
    }
  }

  /// <summary>
  /// First top-level row whose name column equals name, or null.
  /// </summary>
  private TreeListNode FindLabelNode(string name)
  {
    foreach (TreeListNode node in this.labelsTree.Nodes)
    {
      if ((string)node.GetValue(this.labelNameColumn) == name)
      {
        return node;
      }
    }
    return null;
  }
  #endregion

  #region [ Members ]
  /// <summary>
  /// Appends a root row holding the pair's left value as name and right value as value, with state
  /// image 2.
  /// </summary>
  public void AddMember(ValuePair member)
  {
    this.memberUpdateDepth++;
    try
    {
      TreeListNode node = this.membersTree.AppendNode(null, (TreeListNode)null);
      node.SetValue(this.memberNameColumn, member.GetLeftValue());
      node.SetValue(this.memberValueColumn, member.GetRightValue());
      node.StateImageIndex = 2;
    }
    finally
    {
      this.memberUpdateDepth--;
    }
  }

  public void RemoveMember(string name)
  {
    this.memberUpdateDepth++;
    try
    {
      TreeListNode node = FindMemberNode(name);
      this.membersTree.Nodes.Remove(node);
    }
    finally
    {
      this.memberUpdateDepth--;
    }
  }

  public void SelectMember(string name)
  {
    this.memberUpdateDepth++;
    try
    {
      TreeListNode node = name != null ? FindMemberNode(name) : null;
      this.membersTree.SetFocusedNode(node);
    }
    finally
    {
      this.memberUpdateDepth--;
    }
  }

  public List<ValuePair> Members()
  {
    return this.members;
  }

  /// <summary>
  /// Copies the list and rebuilds the members tree inside one update, as SetProjects does.
  /// </summary>
  public void SetMembers(List<ValuePair> value)
  {
    this.members = new List<ValuePair>(value);
    this.membersTree.BeginUpdate();
    this.memberUpdateDepth++;
    try
    {
      this.membersTree.ClearNodes();
      foreach (ValuePair member in this.members)
      {
        AddMember(member);
      }
    }
    finally
    {
      this.memberUpdateDepth--;
      this.membersTree.EndUpdate();
    }
  }

  /// <summary>
  /// First top-level row whose name column equals name, or null.
  /// </summary>
  private TreeListNode FindMemberNode(string name)
  {
    foreach (TreeListNode node in this.membersTree.Nodes)
    {
      if ((string)node.GetValue(this.memberNameColumn) == name)
      {
        return node;
      }
    }
    return null;
  }
  #endregion

  #region [ Property rows ]
  /// <summary>
  /// Reads back each grid row's caption and value into a new list. The required flag is always
  /// written as false, whichever editor the row uses.
  /// </summary>
  public List<NamedValue> PropertyRows()
  {
    var result = new List<NamedValue>();
    foreach (EditorRow row in this.propertiesGrid.Rows)
    {
      var value = new NamedValue(row.Properties.Caption, (string)row.Properties.Value, false);
      result.Add(value);
    }
    return result;
  }

  /// <summary>
  /// Replaces every row in the grid. A NamedValue whose IsRequired is true gets the multi-line memo
  /// editor; any other gets the single-line text editor.
  /// </summary>
  public void SetPropertyRows(List<NamedValue> rows)
  {
    this.propertiesGrid.BeginUpdate();
    this.updatingRows = true;
    try
    {
      this.propertiesGrid.Rows.Clear();
      foreach (NamedValue value in rows)
      {
        var row = new EditorRow();
        row.Properties.Caption = value.GetName();
        row.Properties.Value = value.GetValue();
        row.Properties.RowEdit = !value.IsRequired() ? (RepositoryItem)this.textRowEdit : this.memoRowEdit;
        this.propertiesGrid.Rows.Add(row);
      }
    }
    finally
    {
      this.updatingRows = false;
      this.propertiesGrid.EndUpdate();
    }
  }
  #endregion

  #region [ Event handlers ]
  /// <summary>
  /// Fires clearRequested only for user tab switches; SetSelectedTabKind sets changingTab so its
  /// own switches stay silent.
  /// </summary>
  private void OnTabChanged(object sender, TabPageChangedEventArgs e)
  {
    if (!this.changingTab)
    {
      this.clearRequested?.Invoke();
    }
  }

  /// <summary>
  /// The button on the loading panel runs the same command source as the reload bar item.
  /// </summary>
  private void OnLoadButtonClick(object sender, EventArgs e)
  {
    this.ReloadAction().Execute();
  }

  /// <summary>
  /// A double-click edits the focused project only when the edit command is currently enabled.
  /// </summary>
  private void OnProjectsTreeDoubleClick(object sender, EventArgs e)
  {
    if (this.EditAction().IsEnabled())
    {
      this.EditAction().Execute();
    }
  }

  /// <summary>
  /// Suppressed while any programmatic project update is in progress; otherwise passes the focused
  /// row's host text to subscribers.
  /// </summary>
  private void OnProjectFocusChanged(object sender, FocusedNodeChangedEventArgs e)
  {
    if (this.projectUpdateDepth > 0)
    {
      return;
    }
    this.nodeSelected?.Invoke((string)e.Node.GetValue(this.hostColumn));
  }

  /// <summary>
  /// Reports the row caption and the new cell value as a string, except during SetPropertyRows.
  /// </summary>
  private void OnPropertyValueChanged(object sender, DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs e)
  {
    if (this.updatingRows)
    {
      return;
    }
    this.valueChanged?.Invoke(e.Row.Properties.Caption, (string)e.Value);
  }

  /// <summary>
  /// Passes the focused label's name to sourceSelected unless a label update is running.
  /// </summary>
  private void OnLabelFocusChanged(object sender, FocusedNodeChangedEventArgs e)
  {
    if (this.labelUpdateDepth > 0)
    {
      return;
    }
    this.sourceSelected?.Invoke((string)e.Node.GetValue(this.labelNameColumn));
  }

  /// <summary>
  /// Passes the focused member's name to groupSelected unless a member update is running.
  /// </summary>
  private void OnMemberFocusChanged(object sender, FocusedNodeChangedEventArgs e)
  {
    if (this.memberUpdateDepth > 0)
    {
      return;
    }
    this.groupSelected?.Invoke((string)e.Node.GetValue(this.memberNameColumn));
  }
  #endregion

  #region [ Actions ]
  public INodeSource HelpAction() => this.helpAction;

  public INodeSource NewAction() => this.newAction;

  public INodeSource OpenAction() => this.openAction;

  public INodeSource ExportAction() => this.exportAction;

  public INodeSource SaveAction() => this.viewAction;

  public INodeSource MoveUpAction() => this.moveUpAction;

  public INodeSource MoveDownAction() => this.moveDownAction;

  public INodeSource AddAction() => this.addAction;

  public INodeSource EditAction() => this.editAction;

  public INodeSource RemoveAction() => this.removeAction;

  public INodeSource CopyAction() => this.copyAction;

  public INodeSource PasteAction() => this.pasteAction;

  public INodeSource DeleteAction() => this.deleteAction;

  public INodeSource RefreshAction() => this.refreshAction;

  public INodeSource ImportAction() => this.importAction;

  public INodeSource ReloadAction() => this.reloadAction;

  public INodeSource SearchAction() => this.searchAction;

  /// <summary>
  /// Numeric binding over the spin editor in the level bar item.
  /// </summary>
  public INumericBinding LevelSelectorProperty() => this.levelSelector;

  public ControlBinding TitleBinding() => this.titleBinding;

  public ControlBinding DetailBinding() => this.detailBinding;

  /// <summary>
  /// The data tab's editor, exposed through the grid-view interface.
  /// </summary>
  public IGridView PlaceholderView() => this.dataEditor;
  #endregion

  #region [ Tabs ]
  /// <summary>
  /// Compares the selected page against each page field in turn; if none matches, it falls back to
  /// Properties.
  /// </summary>
  public TabKind SelectedTabKind()
  {
    if (this.tabControl.SelectedTabPage == this.propertiesPage)
    {
      return TabKind.Properties;
    }
    if (this.tabControl.SelectedTabPage == this.projectsPage)
    {
      return TabKind.Projects;
    }
    if (this.tabControl.SelectedTabPage == this.labelsPage)
    {
      return TabKind.Labels;
    }
    if (this.tabControl.SelectedTabPage == this.membersPage)
    {
      return TabKind.Members;
    }
    if (this.tabControl.SelectedTabPage == this.dataPage)
    {
      return TabKind.Data;
    }
    if (this.tabControl.SelectedTabPage == this.sourcePage)
    {
      return TabKind.Source;
    }
    return TabKind.Properties;
  }

  /// <summary>
  /// Maps the enum to its page; an unknown value throws. The page is assigned only when it differs
  /// from the current one, and changingTab is held during the assignment so OnTabChanged does not
  /// raise clearRequested.
  /// </summary>
  public void SetSelectedTabKind(TabKind kind)
  {
    XtraTabPage page;
    switch (kind)
    {
      case TabKind.Properties:
        page = this.propertiesPage;
        break;
      case TabKind.Projects:
        page = this.projectsPage;
        break;
      case TabKind.Labels:
        page = this.labelsPage;
        break;
      case TabKind.Members:
        page = this.membersPage;
        break;
      case TabKind.Data:
        page = this.dataPage;
        break;
      case TabKind.Source:
        page = this.sourcePage;
        break;
      default:
        throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324693823));
    }

    if (this.tabControl.SelectedTabPage != page)
    {
      this.changingTab = true;
      try
      {
        this.tabControl.SelectedTabPage = page;
      }
      finally
      {
        this.changingTab = false;
      }
    }
  }

  /// <summary>
  /// Lists this control's own bar manager followed by those of the source and data editors, so the
  /// base class handles all three.
  /// </summary>
  protected override BarManager[] GetBarManagers()
  {
    return new BarManager[] { this.barManager, this.sourceEditor.GetBarManager(), this.dataEditor.GetBarManager() };
  }
  #endregion

  #region [ Event subscriptions ]
  /// <summary>
  /// Each Add and Remove pair combines or removes a delegate on the matching field. Removing a
  /// handler that was never added leaves the field unchanged.
  /// </summary>
  public void AddClearRequested(ClearHandler handler)
  {
    this.clearRequested += handler;
  }

  public void RemoveClearRequested(ClearHandler handler)
  {
    this.clearRequested -= handler;
  }

  public void AddNodeSelected(NameChangedHandler handler)
  {
    this.nodeSelected += handler;
  }

  public void RemoveNodeSelected(NameChangedHandler handler)
  {
    this.nodeSelected -= handler;
  }

  public void AddSourceSelected(InfoHandler handler)
  {
    this.sourceSelected += handler;
  }

  public void RemoveSourceSelected(InfoHandler handler)
  {
    this.sourceSelected -= handler;
  }

  public void AddGroupSelected(GroupSelectedHandler handler)
  {
    this.groupSelected += handler;
  }

  public void RemoveGroupSelected(GroupSelectedHandler handler)
  {
    this.groupSelected -= handler;
  }

  public void AddValueChanged(NameValueHandler handler)
  {
    this.valueChanged += handler;
  }

  public void RemoveValueChanged(NameValueHandler handler)
  {
    this.valueChanged -= handler;
  }
  #endregion

  /// <summary>
  /// Disposes the component container, which owns the bar manager, image collections and popup
  /// menus created with it, before the base disposal.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
    {
      this.components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region [ Component Designer generated code ]
  /// <summary>
  /// Creates every control, sets its layout, fonts and captions, and places the six tab pages in
  /// order: properties, projects, labels, members, data, source. It wires the tab change, cell
  /// change, tree focus, double-click and load button handlers used above. BeginInit and
  /// SuspendLayout calls are paired with EndInit and ResumeLayout at the end, so settings apply
  /// together. Bar items get their ids and image indexes here, and the trees share treeImages for
  /// state images 0 to 2.
  /// </summary>
  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    var resources = new ComponentResourceManager(typeof(WorkspaceForm2));
    string fontName = EmbeddedStringTable.GetString(1324671654);
    string editorFontName = EmbeddedStringTable.GetString(1324672742);
    var generalCategoryId = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
    var listCategoryId = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324693766));
    this.contentPanel = new PanelControl();
    this.tabControl = new XtraTabControl();
    this.propertiesPage = new XtraTabPage();
    this.propertiesGrid = new VGridControl();
    this.textRowEdit = new RepositoryItemTextEdit();
    this.memoRowEdit = new RepositoryItemMemoEdit();
    this.propertiesLabel = new LabelControl();
    this.titleEdit = new TextEdit();
    this.barManager = new BarManager(this.components);
    this.mainBar = new Bar();
    this.newItem = new BarButtonItem();
    this.reloadItem = new BarButtonItem();
    this.openItem = new BarButtonItem();
    this.levelItem = new BarEditItem();
    this.levelSpinEdit = new RepositoryItemSpinEdit();
    this.searchItem = new BarButtonItem();
    this.addItem = new BarButtonItem();
    this.editItem = new BarButtonItem();
    this.removeItem = new BarButtonItem();
    this.copyItem = new BarButtonItem();
    this.deleteItem = new BarButtonItem();
    this.refreshItem = new BarButtonItem();
    this.importItem = new BarButtonItem();
    this.exportItem = new BarButtonItem();
    this.viewItem = new BarButtonItem();
    this.moveDownItem = new BarButtonItem();
    this.moveUpItem = new BarButtonItem();
    this.helpItem = new BarButtonItem();
    this.barDockControlTop = new BarDockControl();
    this.barDockControlBottom = new BarDockControl();
    this.barDockControlLeft = new BarDockControl();
    this.barDockControlRight = new BarDockControl();
    this.barImages = new ImageCollection(this.components);
    this.quickOpenItem = new BarButtonItem();
    this.quickSaveItem = new BarButtonItem();
    this.statusItem = new BarStaticItem();
    this.loadItem = new BarButtonItem();
    this.pasteItem = new BarButtonItem();
    this.repositoryCheckEdit = new RepositoryItemCheckEdit();
    this.repositoryComboBox = new RepositoryItemComboBox();
    this.titleLabel = new LabelControl();
    this.projectsPage = new XtraTabPage();
    this.projectsTree = new TreeList();
    this.hostColumn = new TreeListColumn();
    this.databaseColumn = new TreeListColumn();
    this.primaryFlagColumn = new TreeListColumn();
    this.tertiaryFlagColumn = new TreeListColumn();
    this.secondaryFlagColumn = new TreeListColumn();
    this.treeImages = new ImageCollection(this.components);
    this.labelsPage = new XtraTabPage();
    this.labelsTree = new TreeList();
    this.labelNameColumn = new TreeListColumn();
    this.labelDescriptionColumn = new TreeListColumn();
    this.membersPage = new XtraTabPage();
    this.membersTree = new TreeList();
    this.memberNameColumn = new TreeListColumn();
    this.memberValueColumn = new TreeListColumn();
    this.dataPage = new XtraTabPage();
    this.errorPanel = new PanelControl();
    this.errorPicture = new PictureBox();
    this.errorLabel = new LabelControl();
    this.loadingPanel = new PanelControl();
    this.loadButton = new SimpleButton();
    this.loadingLabel = new LabelControl();
    this.dataEditor = new DataTableEditor();
    this.sourcePage = new XtraTabPage();
    this.sourceEditor = new ContentPanelControl();
    this.projectsMenu = new PopupMenu(this.components);
    this.labelsMenu = new PopupMenu(this.components);
    this.membersMenu = new PopupMenu(this.components);
    ((ISupportInitialize)this.contentPanel).BeginInit();
    this.contentPanel.SuspendLayout();
    ((ISupportInitialize)this.tabControl).BeginInit();
    this.tabControl.SuspendLayout();
    this.propertiesPage.SuspendLayout();
    ((ISupportInitialize)this.propertiesGrid).BeginInit();
    ((ISupportInitialize)this.textRowEdit).BeginInit();
    ((ISupportInitialize)this.memoRowEdit).BeginInit();
    ((ISupportInitialize)this.titleEdit.Properties).BeginInit();
    ((ISupportInitialize)this.barManager).BeginInit();
    ((ISupportInitialize)this.levelSpinEdit).BeginInit();
    ((ISupportInitialize)this.barImages).BeginInit();
    ((ISupportInitialize)this.repositoryCheckEdit).BeginInit();
    ((ISupportInitialize)this.repositoryComboBox).BeginInit();
    this.projectsPage.SuspendLayout();
    ((ISupportInitialize)this.projectsTree).BeginInit();
    ((ISupportInitialize)this.treeImages).BeginInit();
    this.labelsPage.SuspendLayout();
    ((ISupportInitialize)this.labelsTree).BeginInit();
    this.membersPage.SuspendLayout();
    ((ISupportInitialize)this.membersTree).BeginInit();
    this.dataPage.SuspendLayout();
    ((ISupportInitialize)this.errorPanel).BeginInit();
    this.errorPanel.SuspendLayout();
    ((ISupportInitialize)this.errorPicture).BeginInit();
    ((ISupportInitialize)this.loadingPanel).BeginInit();
    this.loadingPanel.SuspendLayout();
    this.sourcePage.SuspendLayout();
    ((ISupportInitialize)this.projectsMenu).BeginInit();
    ((ISupportInitialize)this.labelsMenu).BeginInit();
    ((ISupportInitialize)this.membersMenu).BeginInit();
    this.SuspendLayout();
    //
    // contentPanel
    //
    this.contentPanel.BorderStyle = BorderStyles.NoBorder;
    this.contentPanel.Controls.Add(this.tabControl);
    this.contentPanel.Dock = DockStyle.Fill;
    this.contentPanel.Location = new Point(0, 26);
    this.contentPanel.Name = EmbeddedStringTable.GetString(1324672482);
    this.contentPanel.Size = new Size(864, 481);
    this.contentPanel.TabIndex = 0;
    //
    // tabControl
    //
    this.tabControl.Appearance.Font = new Font(fontName, 10F);
    this.tabControl.Appearance.Options.UseFont = true;
    this.tabControl.AppearancePage.Header.Font = new Font(fontName, 10F);
    this.tabControl.AppearancePage.Header.Options.UseFont = true;
    this.tabControl.AppearancePage.HeaderActive.Font = new Font(fontName, 10F);
    this.tabControl.AppearancePage.HeaderActive.Options.UseFont = true;
    this.tabControl.BorderStyle = BorderStyles.NoBorder;
    this.tabControl.BorderStylePage = BorderStyles.NoBorder;
    this.tabControl.Dock = DockStyle.Fill;
    this.tabControl.HeaderButtonsShowMode = TabButtonShowMode.Always;
    this.tabControl.Location = new Point(0, 0);
    this.tabControl.Name = EmbeddedStringTable.GetString(1324648808);
    this.tabControl.PaintStyleName = EmbeddedStringTable.GetString(1324638399);
    this.tabControl.SelectedTabPage = this.propertiesPage;
    this.tabControl.ShowHeaderFocus = DefaultBoolean.False;
    this.tabControl.Size = new Size(864, 481);
    this.tabControl.TabIndex = 3;
    this.tabControl.TabPages.AddRange(new XtraTabPage[] {
      this.propertiesPage,
      this.projectsPage,
      this.labelsPage,
      this.membersPage,
      this.dataPage,
      this.sourcePage});
    this.tabControl.SelectedPageChanged += new TabPageChangedEventHandler(this.OnTabChanged);
    //
    // propertiesPage
    //
    this.propertiesPage.Controls.Add(this.propertiesGrid);
    this.propertiesPage.Controls.Add(this.propertiesLabel);
    this.propertiesPage.Controls.Add(this.titleEdit);
    this.propertiesPage.Controls.Add(this.titleLabel);
    this.propertiesPage.Name = EmbeddedStringTable.GetString(1324648791);
    this.propertiesPage.Size = new Size(856, 450);
    this.propertiesPage.Text = EmbeddedStringTable.GetString(1324648776);
    //
    // propertiesGrid
    //
    this.propertiesGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    foreach (AppearanceObject appearance in new AppearanceObject[] {
      this.propertiesGrid.Appearance.Category,
      this.propertiesGrid.Appearance.DisabledRecordValue,
      this.propertiesGrid.Appearance.DisabledRow,
      this.propertiesGrid.Appearance.Empty,
      this.propertiesGrid.Appearance.FocusedCell,
      this.propertiesGrid.Appearance.FocusedRecord,
      this.propertiesGrid.Appearance.FocusedRow,
      this.propertiesGrid.Appearance.HideSelectionRow,
      this.propertiesGrid.Appearance.ModifiedRecordValue,
      this.propertiesGrid.Appearance.ModifiedRow,
      this.propertiesGrid.Appearance.PressedRow,
      this.propertiesGrid.Appearance.ReadOnlyRecordValue,
      this.propertiesGrid.Appearance.ReadOnlyRow,
      this.propertiesGrid.Appearance.RecordValue,
      this.propertiesGrid.Appearance.RowHeaderPanel})
    {
      appearance.Font = new Font(fontName, 10F);
      appearance.Options.UseFont = true;
    }
    this.propertiesGrid.LayoutStyle = LayoutViewStyle.SingleRecordView;
    this.propertiesGrid.Location = new Point(11, 80);
    this.propertiesGrid.Name = EmbeddedStringTable.GetString(1324699410);
    this.propertiesGrid.OptionsView.AutoScaleBands = true;
    this.propertiesGrid.OptionsView.FixRowHeaderPanelWidth = true;
    this.propertiesGrid.RecordWidth = 153;
    this.propertiesGrid.RepositoryItems.AddRange(new RepositoryItem[] {
      this.textRowEdit,
      this.memoRowEdit});
    this.propertiesGrid.RowHeaderWidth = 47;
    this.propertiesGrid.Size = new Size(825, 354);
    this.propertiesGrid.TabIndex = 4;
    this.propertiesGrid.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.OnPropertyValueChanged);
    //
    // textRowEdit
    //
    this.textRowEdit.AutoHeight = false;
    this.textRowEdit.Name = EmbeddedStringTable.GetString(1324693800);
    //
    // memoRowEdit
    //
    this.memoRowEdit.Name = EmbeddedStringTable.GetString(1324693785);
    //
    // propertiesLabel
    //
    this.propertiesLabel.Appearance.Font = new Font(fontName, 10F);
    this.propertiesLabel.Location = new Point(11, 58);
    this.propertiesLabel.Name = EmbeddedStringTable.GetString(1324699440);
    this.propertiesLabel.Size = new Size(43, 16);
    this.propertiesLabel.TabIndex = 2;
    this.propertiesLabel.Text = EmbeddedStringTable.GetString(1324659427);
    //
    // titleEdit
    //
    this.titleEdit.Location = new Point(71, 15);
    this.titleEdit.MenuManager = this.barManager;
    this.titleEdit.Name = EmbeddedStringTable.GetString(1324699342);
    this.titleEdit.Properties.Appearance.Font = new Font(fontName, 10F);
    this.titleEdit.Properties.Appearance.Options.UseFont = true;
    this.titleEdit.Size = new Size(420, 25);
    this.titleEdit.TabIndex = 1;
    //
    // barManager
    //
    this.barManager.AllowCustomization = false;
    this.barManager.AllowQuickCustomization = false;
    this.barManager.Bars.AddRange(new Bar[] { this.mainBar });
    this.barManager.Categories.AddRange(new BarManagerCategory[] {
      new BarManagerCategory(EmbeddedStringTable.GetString(1324638347), generalCategoryId),
      new BarManagerCategory(EmbeddedStringTable.GetString(1324729385), listCategoryId)});
    this.barManager.DockControls.Add(this.barDockControlTop);
    this.barManager.DockControls.Add(this.barDockControlBottom);
    this.barManager.DockControls.Add(this.barDockControlLeft);
    this.barManager.DockControls.Add(this.barDockControlRight);
    this.barManager.Form = this;
    this.barManager.Images = this.barImages;
    this.barManager.Items.AddRange(new BarItem[] {
      this.quickOpenItem,
      this.quickSaveItem,
      this.searchItem,
      this.statusItem,
      this.reloadItem,
      this.newItem,
      this.levelItem,
      this.addItem,
      this.removeItem,
      this.editItem,
      this.openItem,
      this.loadItem,
      this.copyItem,
      this.deleteItem,
      this.refreshItem,
      this.importItem,
      this.exportItem,
      this.helpItem,
      this.viewItem,
      this.moveUpItem,
      this.moveDownItem,
      this.pasteItem});
    this.barManager.MaxItemId = 31;
    this.barManager.RepositoryItems.AddRange(new RepositoryItem[] {
      this.repositoryCheckEdit,
      this.repositoryComboBox,
      this.levelSpinEdit});
    //
    // mainBar
    //
    this.mainBar.BarName = EmbeddedStringTable.GetString(1324653504);
    this.mainBar.CanDockStyle = BarCanDockStyle.Top;
    this.mainBar.DockCol = 0;
    this.mainBar.DockRow = 0;
    this.mainBar.DockStyle = BarDockStyle.Top;
    this.mainBar.FloatLocation = new Point(49, 167);
    this.mainBar.FloatSize = new Size(46, 24);
    this.mainBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
      new LinkPersistInfo(this.newItem, true),
      new LinkPersistInfo(this.reloadItem),
      new LinkPersistInfo(this.openItem, true),
      new LinkPersistInfo(this.levelItem, true),
      new LinkPersistInfo(this.searchItem),
      new LinkPersistInfo(this.addItem, true),
      new LinkPersistInfo(this.editItem),
      new LinkPersistInfo(this.removeItem),
      new LinkPersistInfo(this.copyItem, true),
      new LinkPersistInfo(this.pasteItem),
      new LinkPersistInfo(this.deleteItem),
      new LinkPersistInfo(this.refreshItem, true),
      new LinkPersistInfo(this.importItem),
      new LinkPersistInfo(this.exportItem, true),
      new LinkPersistInfo(this.viewItem),
      new LinkPersistInfo(this.moveDownItem),
      new LinkPersistInfo(this.moveUpItem),
      new LinkPersistInfo(this.helpItem, true)});
    this.mainBar.OptionsBar.AllowQuickCustomization = false;
    this.mainBar.OptionsBar.DisableClose = true;
    this.mainBar.OptionsBar.DisableCustomization = true;
    this.mainBar.OptionsBar.DrawDragBorder = false;
    this.mainBar.OptionsBar.UseWholeRow = true;
    this.mainBar.Text = EmbeddedStringTable.GetString(1324653504);
    //
    // newItem
    //
    this.newItem.Caption = EmbeddedStringTable.GetString(1324659347);
    this.newItem.CategoryGuid = generalCategoryId;
    this.newItem.Id = 14;
    this.newItem.ImageIndex = 0;
    this.newItem.Name = EmbeddedStringTable.GetString(1324704901);
    //
    // reloadItem
    //
    this.reloadItem.Caption = EmbeddedStringTable.GetString(1324638545);
    this.reloadItem.CategoryGuid = generalCategoryId;
    this.reloadItem.Hint = EmbeddedStringTable.GetString(1324694227);
    this.reloadItem.Id = 9;
    this.reloadItem.ImageIndex = 6;
    this.reloadItem.Name = EmbeddedStringTable.GetString(1324653386);
    //
    // openItem
    //
    this.openItem.Caption = EmbeddedStringTable.GetString(1324704885);
    this.openItem.CategoryGuid = generalCategoryId;
    this.openItem.Id = 19;
    this.openItem.ImageIndex = 2;
    this.openItem.Name = EmbeddedStringTable.GetString(1324704873);
    //
    // levelItem
    //
    this.levelItem.Caption = EmbeddedStringTable.GetString(1324729472);
    this.levelItem.CategoryGuid = generalCategoryId;
    this.levelItem.Edit = this.levelSpinEdit;
    this.levelItem.Id = 15;
    this.levelItem.Name = EmbeddedStringTable.GetString(1324694218);
    this.levelItem.PaintStyle = BarItemPaintStyle.Caption;
    this.levelItem.Width = 71;
    //
    // levelSpinEdit
    //
    this.levelSpinEdit.AutoHeight = false;
    this.levelSpinEdit.Buttons.AddRange(new EditorButton[] { new EditorButton() });
    this.levelSpinEdit.IsFloatValue = false;
    this.levelSpinEdit.Mask.EditMask = EmbeddedStringTable.GetString(1324687904);
    this.levelSpinEdit.Name = EmbeddedStringTable.GetString(1324704818);
    //
    // searchItem
    //
    this.searchItem.Caption = EmbeddedStringTable.GetString(1324694204);
    this.searchItem.CategoryGuid = generalCategoryId;
    this.searchItem.Id = 7;
    this.searchItem.ImageIndex = 5;
    this.searchItem.Name = EmbeddedStringTable.GetString(1324694190);
    //
    // addItem
    //
    this.addItem.Caption = EmbeddedStringTable.GetString(1324694146);
    this.addItem.CategoryGuid = listCategoryId;
    this.addItem.Hint = EmbeddedStringTable.GetString(1324694146);
    this.addItem.Id = 16;
    this.addItem.ImageIndex = 10;
    this.addItem.Name = EmbeddedStringTable.GetString(1324694137);
    //
    // editItem
    //
    this.editItem.Caption = EmbeddedStringTable.GetString(1324699370);
    this.editItem.CategoryGuid = listCategoryId;
    this.editItem.Hint = EmbeddedStringTable.GetString(1324699370);
    this.editItem.Id = 18;
    this.editItem.ImageIndex = 11;
    this.editItem.Name = EmbeddedStringTable.GetString(1324694123);
    //
    // removeItem
    //
    this.removeItem.Caption = EmbeddedStringTable.GetString(1324694108);
    this.removeItem.CategoryGuid = listCategoryId;
    this.removeItem.Hint = EmbeddedStringTable.GetString(1324694108);
    this.removeItem.Id = 17;
    this.removeItem.ImageIndex = 12;
    this.removeItem.Name = EmbeddedStringTable.GetString(1324694064);
    //
    // copyItem
    //
    this.copyItem.Caption = EmbeddedStringTable.GetString(1324694055);
    this.copyItem.Id = 21;
    this.copyItem.ImageIndex = 13;
    this.copyItem.Name = EmbeddedStringTable.GetString(1324694043);
    //
    // deleteItem
    //
    this.deleteItem.Caption = EmbeddedStringTable.GetString(1324694026);
    this.deleteItem.Id = 22;
    this.deleteItem.ImageIndex = 14;
    this.deleteItem.Name = EmbeddedStringTable.GetString(1324694527);
    //
    // refreshItem
    //
    this.refreshItem.Caption = EmbeddedStringTable.GetString(1324694483);
    this.refreshItem.Id = 23;
    this.refreshItem.ImageIndex = 18;
    this.refreshItem.Name = EmbeddedStringTable.GetString(1324694473);
    //
    // importItem
    //
    this.importItem.Caption = EmbeddedStringTable.GetString(1324694458);
    this.importItem.Id = 24;
    this.importItem.ImageIndex = 19;
    this.importItem.Name = EmbeddedStringTable.GetString(1324694417);
    //
    // exportItem
    //
    this.exportItem.Caption = EmbeddedStringTable.GetString(1324694407);
    this.exportItem.Id = 25;
    this.exportItem.ImageIndex = 20;
    this.exportItem.Name = EmbeddedStringTable.GetString(1324701893);
    //
    // viewItem
    //
    this.viewItem.Caption = EmbeddedStringTable.GetString(1324694399);
    this.viewItem.Id = 27;
    this.viewItem.ImageIndex = 22;
    this.viewItem.Name = EmbeddedStringTable.GetString(1324694363);
    //
    // moveDownItem
    //
    this.moveDownItem.Caption = EmbeddedStringTable.GetString(1324694348);
    this.moveDownItem.CategoryGuid = generalCategoryId;
    this.moveDownItem.Id = 29;
    this.moveDownItem.ImageIndex = 24;
    this.moveDownItem.Name = EmbeddedStringTable.GetString(1324694306);
    //
    // moveUpItem
    //
    this.moveUpItem.Caption = EmbeddedStringTable.GetString(1324694299);
    this.moveUpItem.CategoryGuid = generalCategoryId;
    this.moveUpItem.Id = 28;
    this.moveUpItem.ImageIndex = 23;
    this.moveUpItem.Name = EmbeddedStringTable.GetString(1324694286);
    //
    // helpItem
    //
    this.helpItem.Caption = EmbeddedStringTable.GetString(1324694756);
    this.helpItem.Id = 26;
    this.helpItem.ImageIndex = 21;
    this.helpItem.Name = EmbeddedStringTable.GetString(1324694745);
    //
    // barDockControlTop
    //
    this.barDockControlTop.CausesValidation = false;
    this.barDockControlTop.Dock = DockStyle.Top;
    this.barDockControlTop.Location = new Point(0, 0);
    this.barDockControlTop.Size = new Size(864, 26);
    //
    // barDockControlBottom
    //
    this.barDockControlBottom.CausesValidation = false;
    this.barDockControlBottom.Dock = DockStyle.Bottom;
    this.barDockControlBottom.Location = new Point(0, 507);
    this.barDockControlBottom.Size = new Size(864, 0);
    //
    // barDockControlLeft
    //
    this.barDockControlLeft.CausesValidation = false;
    this.barDockControlLeft.Dock = DockStyle.Left;
    this.barDockControlLeft.Location = new Point(0, 26);
    this.barDockControlLeft.Size = new Size(0, 481);
    //
    // barDockControlRight
    //
    this.barDockControlRight.CausesValidation = false;
    this.barDockControlRight.Dock = DockStyle.Right;
    this.barDockControlRight.Location = new Point(864, 26);
    this.barDockControlRight.Size = new Size(0, 481);
    //
    // barImages
    //
    this.barImages.ImageStream = (ImageCollectionStreamer)resources.GetObject(EmbeddedStringTable.GetString(1324653368));
    this.barImages.Images.SetKeyName(0, EmbeddedStringTable.GetString(1324640225));
    this.barImages.Images.SetKeyName(1, EmbeddedStringTable.GetString(1324640211));
    this.barImages.Images.SetKeyName(2, EmbeddedStringTable.GetString(1324640203));
    this.barImages.Images.SetKeyName(3, EmbeddedStringTable.GetString(1324640191));
    this.barImages.Images.SetKeyName(4, EmbeddedStringTable.GetString(1324640147));
    this.barImages.Images.SetKeyName(5, EmbeddedStringTable.GetString(1324653331));
    this.barImages.Images.SetKeyName(6, EmbeddedStringTable.GetString(1324649980));
    this.barImages.Images.SetKeyName(8, EmbeddedStringTable.GetString(1324710631));
    this.barImages.Images.SetKeyName(9, EmbeddedStringTable.GetString(1324710623));
    this.barImages.Images.SetKeyName(10, EmbeddedStringTable.GetString(1324694733));
    this.barImages.Images.SetKeyName(11, EmbeddedStringTable.GetString(1324694688));
    this.barImages.Images.SetKeyName(12, EmbeddedStringTable.GetString(1324694678));
    this.barImages.Images.SetKeyName(13, EmbeddedStringTable.GetString(1324694670));
    this.barImages.Images.SetKeyName(14, EmbeddedStringTable.GetString(1324694632));
    this.barImages.Images.SetKeyName(15, EmbeddedStringTable.GetString(1324694599));
    this.barImages.Images.SetKeyName(16, EmbeddedStringTable.GetString(1324694567));
    this.barImages.Images.SetKeyName(17, EmbeddedStringTable.GetString(1324694528));
    this.barImages.Images.SetKeyName(18, EmbeddedStringTable.GetString(1324695026));
    this.barImages.Images.SetKeyName(19, EmbeddedStringTable.GetString(1324695016));
    this.barImages.Images.SetKeyName(20, EmbeddedStringTable.GetString(1324702043));
    this.barImages.Images.SetKeyName(21, EmbeddedStringTable.GetString(1324641251));
    this.barImages.Images.SetKeyName(22, EmbeddedStringTable.GetString(1324694979));
    this.barImages.Images.SetKeyName(23, EmbeddedStringTable.GetString(1324694969));
    this.barImages.Images.SetKeyName(24, EmbeddedStringTable.GetString(1324694954));
    //
    // quickOpenItem
    //
    this.quickOpenItem.Caption = EmbeddedStringTable.GetString(1324638913);
    this.quickOpenItem.CategoryGuid = generalCategoryId;
    this.quickOpenItem.Id = 2;
    this.quickOpenItem.ImageIndex = 3;
    this.quickOpenItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.O);
    this.quickOpenItem.Name = EmbeddedStringTable.GetString(1324638898);
    //
    // quickSaveItem
    //
    this.quickSaveItem.Caption = EmbeddedStringTable.GetString(1324657257);
    this.quickSaveItem.CategoryGuid = generalCategoryId;
    this.quickSaveItem.Id = 4;
    this.quickSaveItem.ImageIndex = 4;
    this.quickSaveItem.ItemShortcut = new BarShortcut(Keys.Control | Keys.S);
    this.quickSaveItem.Name = EmbeddedStringTable.GetString(1324638864);
    //
    // statusItem
    //
    this.statusItem.Caption = EmbeddedStringTable.GetString(1324638467);
    this.statusItem.CategoryGuid = generalCategoryId;
    this.statusItem.Id = 8;
    this.statusItem.Name = EmbeddedStringTable.GetString(1324638970);
    this.statusItem.TextAlignment = StringAlignment.Near;
    this.statusItem.Width = 200;
    //
    // loadItem
    //
    this.loadItem.Caption = EmbeddedStringTable.GetString(1324671563);
    this.loadItem.CategoryGuid = generalCategoryId;
    this.loadItem.Id = 20;
    this.loadItem.ImageIndex = 1;
    this.loadItem.Name = EmbeddedStringTable.GetString(1324704860);
    //
    // pasteItem
    //
    this.pasteItem.Caption = EmbeddedStringTable.GetString(1324699560);
    this.pasteItem.Id = 30;
    this.pasteItem.ImageIndex = 16;
    this.pasteItem.Name = EmbeddedStringTable.GetString(1324694917);
    //
    // repositoryCheckEdit
    //
    this.repositoryCheckEdit.AutoHeight = false;
    this.repositoryCheckEdit.Name = EmbeddedStringTable.GetString(1324653795);
    //
    // repositoryComboBox
    //
    this.repositoryComboBox.AutoHeight = false;
    this.repositoryComboBox.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
    this.repositoryComboBox.ImmediatePopup = true;
    this.repositoryComboBox.Name = EmbeddedStringTable.GetString(1324653760);
    this.repositoryComboBox.TextEditStyle = TextEditStyles.HideTextEditor;
    //
    // titleLabel
    //
    this.titleLabel.Appearance.Font = new Font(fontName, 10F);
    this.titleLabel.Location = new Point(11, 18);
    this.titleLabel.Name = EmbeddedStringTable.GetString(1324649274);
    this.titleLabel.Size = new Size(33, 16);
    this.titleLabel.TabIndex = 0;
    this.titleLabel.Text = EmbeddedStringTable.GetString(1324671879);
    //
    // projectsPage
    //
    this.projectsPage.Controls.Add(this.projectsTree);
    this.projectsPage.Name = EmbeddedStringTable.GetString(1324694903);
    this.projectsPage.Size = new Size(856, 450);
    this.projectsPage.Text = EmbeddedStringTable.GetString(1324729385);
    //
    // projectsTree
    //
    this.projectsTree.Appearance.HeaderPanel.Font = new Font(fontName, 10F);
    this.projectsTree.Appearance.HeaderPanel.Options.UseFont = true;
    this.projectsTree.Appearance.Row.Font = new Font(fontName, 10F);
    this.projectsTree.Appearance.Row.Options.UseFont = true;
    this.projectsTree.BorderStyle = BorderStyles.NoBorder;
    this.projectsTree.Columns.AddRange(new TreeListColumn[] {
      this.hostColumn,
      this.databaseColumn,
      this.primaryFlagColumn,
      this.tertiaryFlagColumn,
      this.secondaryFlagColumn});
    this.projectsTree.Dock = DockStyle.Fill;
    this.projectsTree.Location = new Point(0, 0);
    this.projectsTree.Name = EmbeddedStringTable.GetString(1324694887);
    this.projectsTree.OptionsBehavior.Editable = false;
    this.projectsTree.OptionsMenu.EnableColumnMenu = false;
    this.projectsTree.OptionsMenu.EnableFooterMenu = false;
    this.projectsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
    this.projectsTree.OptionsView.ShowRoot = false;
    this.projectsTree.Size = new Size(856, 450);
    this.projectsTree.StateImageList = this.treeImages;
    this.projectsTree.TabIndex = 0;
    this.projectsTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnProjectFocusChanged);
    this.projectsTree.DoubleClick += new EventHandler(this.OnProjectsTreeDoubleClick);
    //
    // hostColumn
    //
    this.hostColumn.Caption = EmbeddedStringTable.GetString(1324671879);
    this.hostColumn.FieldName = EmbeddedStringTable.GetString(1324671879);
    this.hostColumn.MinWidth = 33;
    this.hostColumn.Name = EmbeddedStringTable.GetString(1324694871);
    this.hostColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
    this.hostColumn.Visible = true;
    this.hostColumn.VisibleIndex = 0;
    this.hostColumn.Width = 422;
    //
    // databaseColumn
    //
    this.databaseColumn.Caption = EmbeddedStringTable.GetString(1324694859);
    this.databaseColumn.FieldName = EmbeddedStringTable.GetString(1324694859);
    this.databaseColumn.Name = EmbeddedStringTable.GetString(1324694843);
    this.databaseColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
    this.databaseColumn.Visible = true;
    this.databaseColumn.VisibleIndex = 1;
    this.databaseColumn.Width = 162;
    //
    // primaryFlagColumn
    //
    this.primaryFlagColumn.AppearanceHeader.Options.UseTextOptions = true;
    this.primaryFlagColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
    this.primaryFlagColumn.Caption = EmbeddedStringTable.GetString(1324699306);
    this.primaryFlagColumn.FieldName = EmbeddedStringTable.GetString(1324699306);
    this.primaryFlagColumn.Name = EmbeddedStringTable.GetString(1324694803);
    this.primaryFlagColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
    this.primaryFlagColumn.Visible = true;
    this.primaryFlagColumn.VisibleIndex = 2;
    this.primaryFlagColumn.Width = 84;
    //
    // tertiaryFlagColumn
    //
    this.tertiaryFlagColumn.AppearanceHeader.Options.UseTextOptions = true;
    this.tertiaryFlagColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
    this.tertiaryFlagColumn.Caption = EmbeddedStringTable.GetString(1324694793);
    this.tertiaryFlagColumn.FieldName = EmbeddedStringTable.GetString(1324694793);
    this.tertiaryFlagColumn.Name = EmbeddedStringTable.GetString(1324695293);
    this.tertiaryFlagColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
    this.tertiaryFlagColumn.Visible = true;
    this.tertiaryFlagColumn.VisibleIndex = 3;
    //
    // secondaryFlagColumn
    //
    this.secondaryFlagColumn.AppearanceHeader.Options.UseTextOptions = true;
    this.secondaryFlagColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
    this.secondaryFlagColumn.Caption = EmbeddedStringTable.GetString(1324695257);
    this.secondaryFlagColumn.FieldName = EmbeddedStringTable.GetString(1324695240);
    this.secondaryFlagColumn.Name = EmbeddedStringTable.GetString(1324695231);
    this.secondaryFlagColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Boolean;
    this.secondaryFlagColumn.Visible = true;
    this.secondaryFlagColumn.VisibleIndex = 4;
    //
    // treeImages
    //
    this.treeImages.ImageStream = (ImageCollectionStreamer)resources.GetObject(EmbeddedStringTable.GetString(1324648262));
    this.treeImages.Images.SetKeyName(0, EmbeddedStringTable.GetString(1324649449));
    this.treeImages.Images.SetKeyName(1, EmbeddedStringTable.GetString(1324695188));
    this.treeImages.Images.SetKeyName(2, EmbeddedStringTable.GetString(1324694528));
    //
    // labelsPage
    //
    this.labelsPage.Controls.Add(this.labelsTree);
    this.labelsPage.Name = EmbeddedStringTable.GetString(1324695178);
    this.labelsPage.Size = new Size(856, 450);
    this.labelsPage.Text = EmbeddedStringTable.GetString(1324695162);
    //
    // labelsTree
    //
    this.labelsTree.Appearance.HeaderPanel.Font = new Font(fontName, 10F);
    this.labelsTree.Appearance.HeaderPanel.Options.UseFont = true;
    this.labelsTree.Appearance.Row.Font = new Font(fontName, 10F);
    this.labelsTree.Appearance.Row.Options.UseFont = true;
    this.labelsTree.BorderStyle = BorderStyles.NoBorder;
    this.labelsTree.Columns.AddRange(new TreeListColumn[] {
      this.labelNameColumn,
      this.labelDescriptionColumn});
    this.labelsTree.Dock = DockStyle.Fill;
    this.labelsTree.Location = new Point(0, 0);
    this.labelsTree.Name = EmbeddedStringTable.GetString(1324695144);
    this.labelsTree.OptionsBehavior.Editable = false;
    this.labelsTree.OptionsMenu.EnableColumnMenu = false;
    this.labelsTree.OptionsMenu.EnableFooterMenu = false;
    this.labelsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
    this.labelsTree.OptionsView.ShowRoot = false;
    this.labelsTree.Size = new Size(856, 450);
    this.labelsTree.StateImageList = this.treeImages;
    this.labelsTree.TabIndex = 1;
    this.labelsTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnLabelFocusChanged);
    //
    // labelNameColumn
    //
    this.labelNameColumn.Caption = EmbeddedStringTable.GetString(1324671879);
    this.labelNameColumn.FieldName = EmbeddedStringTable.GetString(1324671879);
    this.labelNameColumn.MinWidth = 33;
    this.labelNameColumn.Name = EmbeddedStringTable.GetString(1324695128);
    this.labelNameColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
    this.labelNameColumn.Visible = true;
    this.labelNameColumn.VisibleIndex = 0;
    this.labelNameColumn.Width = 215;
    //
    // labelDescriptionColumn
    //
    this.labelDescriptionColumn.Caption = EmbeddedStringTable.GetString(1324729385);
    this.labelDescriptionColumn.FieldName = EmbeddedStringTable.GetString(1324694859);
    this.labelDescriptionColumn.Name = EmbeddedStringTable.GetString(1324695119);
    this.labelDescriptionColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
    this.labelDescriptionColumn.Visible = true;
    this.labelDescriptionColumn.VisibleIndex = 1;
    this.labelDescriptionColumn.Width = 453;
    //
    // membersPage
    //
    this.membersPage.Controls.Add(this.membersTree);
    this.membersPage.Name = EmbeddedStringTable.GetString(1324695079);
    this.membersPage.Size = new Size(856, 450);
    this.membersPage.Text = EmbeddedStringTable.GetString(1324729349);
    //
    // membersTree
    //
    this.membersTree.Appearance.HeaderPanel.Font = new Font(fontName, 10F);
    this.membersTree.Appearance.HeaderPanel.Options.UseFont = true;
    this.membersTree.Appearance.Row.Font = new Font(fontName, 10F);
    this.membersTree.Appearance.Row.Options.UseFont = true;
    this.membersTree.BorderStyle = BorderStyles.NoBorder;
    this.membersTree.Columns.AddRange(new TreeListColumn[] {
      this.memberNameColumn,
      this.memberValueColumn});
    this.membersTree.Dock = DockStyle.Fill;
    this.membersTree.Location = new Point(0, 0);
    this.membersTree.Name = EmbeddedStringTable.GetString(1324695062);
    this.membersTree.OptionsBehavior.Editable = false;
    this.membersTree.OptionsMenu.EnableColumnMenu = false;
    this.membersTree.OptionsMenu.EnableFooterMenu = false;
    this.membersTree.OptionsSelection.EnableAppearanceFocusedCell = false;
    this.membersTree.OptionsView.ShowRoot = false;
    this.membersTree.Size = new Size(856, 450);
    this.membersTree.StateImageList = this.treeImages;
    this.membersTree.TabIndex = 2;
    this.membersTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnMemberFocusChanged);
    //
    // memberNameColumn
    //
    this.memberNameColumn.Caption = EmbeddedStringTable.GetString(1324671879);
    this.memberNameColumn.FieldName = EmbeddedStringTable.GetString(1324671879);
    this.memberNameColumn.MinWidth = 33;
    this.memberNameColumn.Name = EmbeddedStringTable.GetString(1324695049);
    this.memberNameColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
    this.memberNameColumn.Visible = true;
    this.memberNameColumn.VisibleIndex = 0;
    this.memberNameColumn.Width = 215;
    //
    // memberValueColumn
    //
    this.memberValueColumn.Caption = EmbeddedStringTable.GetString(1324695548);
    this.memberValueColumn.FieldName = EmbeddedStringTable.GetString(1324695528);
    this.memberValueColumn.Name = EmbeddedStringTable.GetString(1324695517);
    this.memberValueColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
    this.memberValueColumn.Visible = true;
    this.memberValueColumn.VisibleIndex = 1;
    this.memberValueColumn.Width = 453;
    //
    // dataPage
    //
    this.dataPage.Controls.Add(this.errorPanel);
    this.dataPage.Controls.Add(this.loadingPanel);
    this.dataPage.Controls.Add(this.dataEditor);
    this.dataPage.Name = EmbeddedStringTable.GetString(1324695475);
    this.dataPage.Size = new Size(856, 450);
    this.dataPage.Text = EmbeddedStringTable.GetString(1324729842);
    //
    // errorPanel
    //
    this.errorPanel.BorderStyle = BorderStyles.NoBorder;
    this.errorPanel.Controls.Add(this.errorPicture);
    this.errorPanel.Controls.Add(this.errorLabel);
    this.errorPanel.Dock = DockStyle.Top;
    this.errorPanel.Location = new Point(0, 0);
    this.errorPanel.Name = EmbeddedStringTable.GetString(1324688035);
    this.errorPanel.Size = new Size(856, 150);
    this.errorPanel.TabIndex = 8;
    //
    // errorPicture
    //
    this.errorPicture.Image = ImageResources4.GetBitmap10();
    this.errorPicture.Location = new Point(15, 15);
    this.errorPicture.Name = EmbeddedStringTable.GetString(1324688021);
    this.errorPicture.Size = new Size(32, 32);
    this.errorPicture.SizeMode = PictureBoxSizeMode.AutoSize;
    this.errorPicture.TabIndex = 8;
    this.errorPicture.TabStop = false;
    //
    // errorLabel
    //
    this.errorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.errorLabel.Appearance.Font = new Font(fontName, 10F);
    this.errorLabel.Appearance.ForeColor = Color.Red;
    this.errorLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
    this.errorLabel.LineStyle = DashStyle.Dot;
    this.errorLabel.Location = new Point(60, 15);
    this.errorLabel.Name = EmbeddedStringTable.GetString(1324688007);
    this.errorLabel.Size = new Size(782, 32);
    this.errorLabel.TabIndex = 7;
    this.errorLabel.Text = EmbeddedStringTable.GetString(1324642582);
    //
    // loadingPanel
    //
    this.loadingPanel.Anchor = AnchorStyles.None;
    this.loadingPanel.Controls.Add(this.loadButton);
    this.loadingPanel.Controls.Add(this.loadingLabel);
    this.loadingPanel.Location = new Point(236, 157);
    this.loadingPanel.Name = EmbeddedStringTable.GetString(1324645194);
    this.loadingPanel.Size = new Size(264, 100);
    this.loadingPanel.TabIndex = 6;
    //
    // loadButton
    //
    this.loadButton.Appearance.Font = new Font(fontName, 10F);
    this.loadButton.Appearance.Options.UseFont = true;
    this.loadButton.Location = new Point(95, 60);
    this.loadButton.Name = EmbeddedStringTable.GetString(1324671581);
    this.loadButton.Size = new Size(75, 25);
    this.loadButton.TabIndex = 1;
    this.loadButton.Text = EmbeddedStringTable.GetString(1324671563);
    this.loadButton.Click += new EventHandler(this.OnLoadButtonClick);
    //
    // loadingLabel
    //
    this.loadingLabel.Appearance.Font = new Font(fontName, 10F, FontStyle.Bold);
    this.loadingLabel.Location = new Point(85, 20);
    this.loadingLabel.Name = EmbeddedStringTable.GetString(1324710827);
    this.loadingLabel.Size = new Size(96, 16);
    this.loadingLabel.TabIndex = 0;
    this.loadingLabel.Text = EmbeddedStringTable.GetString(1324687993);
    //
    // dataEditor
    //
    this.dataEditor.SetMultiSelect(false);
    this.dataEditor.Dock = DockStyle.Fill;
    this.dataEditor.Font = new Font(editorFontName, 10F);
    this.dataEditor.Location = new Point(0, 0);
    this.dataEditor.Name = EmbeddedStringTable.GetString(1324687983);
    this.dataEditor.Size = new Size(856, 450);
    this.dataEditor.TabIndex = 0;
    //
    // sourcePage
    //
    this.sourcePage.Controls.Add(this.sourceEditor);
    this.sourcePage.Name = EmbeddedStringTable.GetString(1324695486);
    this.sourcePage.Size = new Size(856, 450);
    this.sourcePage.Text = EmbeddedStringTable.GetString(1324729855);
    //
    // sourceEditor
    //
    this.sourceEditor.BackColor = SystemColors.ControlLightLight;
    this.sourceEditor.Dock = DockStyle.Fill;
    this.sourceEditor.Font = new Font(editorFontName, 10F);
    this.sourceEditor.SetLineNumbersVisible(false);
    this.sourceEditor.Location = new Point(0, 0);
    this.sourceEditor.Margin = new System.Windows.Forms.Padding(4);
    this.sourceEditor.Name = EmbeddedStringTable.GetString(1324704921);
    this.sourceEditor.SetReadOnlyState(true);
    this.sourceEditor.SetText(string.Empty);
    this.sourceEditor.Size = new Size(856, 450);
    this.sourceEditor.TabIndex = 0;
    //
    // projectsMenu
    //
    this.projectsMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
      new LinkPersistInfo(this.addItem),
      new LinkPersistInfo(this.editItem),
      new LinkPersistInfo(this.removeItem)});
    this.projectsMenu.Manager = this.barManager;
    this.projectsMenu.Name = EmbeddedStringTable.GetString(1324695466);
    //
    // labelsMenu
    //
    this.labelsMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
      new LinkPersistInfo(this.copyItem),
      new LinkPersistInfo(this.pasteItem),
      new LinkPersistInfo(this.deleteItem)});
    this.labelsMenu.Manager = this.barManager;
    this.labelsMenu.Name = EmbeddedStringTable.GetString(1324695450);
    //
    // membersMenu
    //
    this.membersMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
      new LinkPersistInfo(this.refreshItem),
      new LinkPersistInfo(this.importItem),
      new LinkPersistInfo(this.copyItem),
      new LinkPersistInfo(this.deleteItem)});
    this.membersMenu.Manager = this.barManager;
    this.membersMenu.Name = EmbeddedStringTable.GetString(1324695434);
    //
    // WorkspaceForm2
    //
    this.AutoScaleMode = AutoScaleMode.None;
    this.Controls.Add(this.contentPanel);
    this.Controls.Add(this.barDockControlLeft);
    this.Controls.Add(this.barDockControlRight);
    this.Controls.Add(this.barDockControlBottom);
    this.Controls.Add(this.barDockControlTop);
    this.Font = new Font(editorFontName, 10F);
    this.Name = EmbeddedStringTable.GetString(1324695421);
    this.Size = new Size(864, 507);
    ((ISupportInitialize)this.contentPanel).EndInit();
    this.contentPanel.ResumeLayout(false);
    ((ISupportInitialize)this.tabControl).EndInit();
    this.tabControl.ResumeLayout(false);
    this.propertiesPage.ResumeLayout(false);
    this.propertiesPage.PerformLayout();
    ((ISupportInitialize)this.propertiesGrid).EndInit();
    ((ISupportInitialize)this.textRowEdit).EndInit();
    ((ISupportInitialize)this.memoRowEdit).EndInit();
    ((ISupportInitialize)this.titleEdit.Properties).EndInit();
    ((ISupportInitialize)this.barManager).EndInit();
    ((ISupportInitialize)this.levelSpinEdit).EndInit();
    ((ISupportInitialize)this.barImages).EndInit();
    ((ISupportInitialize)this.repositoryCheckEdit).EndInit();
    ((ISupportInitialize)this.repositoryComboBox).EndInit();
    this.projectsPage.ResumeLayout(false);
    ((ISupportInitialize)this.projectsTree).EndInit();
    ((ISupportInitialize)this.treeImages).EndInit();
    this.labelsPage.ResumeLayout(false);
    ((ISupportInitialize)this.labelsTree).EndInit();
    this.membersPage.ResumeLayout(false);
    ((ISupportInitialize)this.membersTree).EndInit();
    this.dataPage.ResumeLayout(false);
    ((ISupportInitialize)this.errorPanel).EndInit();
    this.errorPanel.ResumeLayout(false);
    this.errorPanel.PerformLayout();
    ((ISupportInitialize)this.errorPicture).EndInit();
    ((ISupportInitialize)this.loadingPanel).EndInit();
    this.loadingPanel.ResumeLayout(false);
    this.loadingPanel.PerformLayout();
    this.sourcePage.ResumeLayout(false);
    ((ISupportInitialize)this.projectsMenu).EndInit();
    ((ISupportInitialize)this.labelsMenu).EndInit();
    ((ISupportInitialize)this.membersMenu).EndInit();
    this.ResumeLayout(false);
  }
  #endregion
}
