/*
 * A tree panel that mirrors document items (IDocumentNode) as tree nodes, each node's Tag holding
 * its item, and lets the user search them. The host changes nodes through IEditorCommands, using
 * Undo and Redo to bracket a batch so that matches and selection are recomputed once, after the
 * batch ends. The search box collects the nodes whose value text contains the trimmed search text,
 * ignoring case, and the counter and arrow buttons step through that list. Focus, selection and
 * activation go out to host-supplied handlers, but not while updateDepth is above zero. A popup
 * menu is built from a MenuItem list, and menuItems maps each bar item back to its MenuItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo;
using Cursors = System.Windows.Forms.Cursors;

internal sealed partial class SearchableTreePanel : StatusPanel, IEditorCommands
{
    /// <summary>
    /// Nodes matching the search text, in depth-first tree order with parents before their
    /// descendants.
    /// </summary>
    private readonly List<TreeListNode> matches;
    /// <summary>
    /// Zero-based position of the focused match; the counter shows it plus one, so index 2 of 5
    /// matches reads "3(5)".
    /// </summary>
    private int matchIndex;
    /// <summary>
    /// Nesting count of updates in progress; while it is above zero, focus and selection events are
    /// not passed to the host handlers.
    /// </summary>
    private int updateDepth;
    /// <summary>
    /// Item last passed to Select, possibly null; double-click acts on this item rather than on the
    /// node under the mouse.
    /// </summary>
    private IDocumentNode currentItem;
    /// <summary>
    /// Maps each BarItem created for the popup menu to its MenuItem, so clicks can be routed and
    /// ApplyFormat can remove the items again.
    /// </summary>
    private readonly Hashtable menuItems;
    /// <summary>
    /// Caches the image index of each icon object, so a given icon is added to imageCollection only
    /// once.
    /// </summary>
    private readonly Hashtable imageIndexes;
    /// <summary>
    /// Set by commands that change nodes; Redo rescans matches and reports the selection only when
    /// this is true.
    /// </summary>
    private bool nodesChanged;

    /// <summary>
    /// Ends with UpdateSearchButtons: with an empty search box, the counter is hidden and the arrow
    /// and clear buttons are disabled.
    /// </summary>
    public SearchableTreePanel()
    {
        instance = this;
        InitializeComponent();
        this.menuItems = new Hashtable();
        this.imageIndexes = new Hashtable();
        this.matches = new List<TreeListNode>();
        this.UpdateSearchButtons();
    }

    /// <summary>
    /// Opens a batch: raises updateDepth and begins an unbound load so that node changes up to Redo
    /// land together, and clears nodesChanged. Each call must be paired with Redo.
    /// </summary>
    void IEditorCommands.Undo()
    {
        this.updateDepth++;
        this.treeList.BeginUnboundLoad();
        this.nodesChanged = false;
    }

    /// <summary>
    /// Closes the batch opened by Undo. The load ends before updateDepth drops, so events raised as
    /// it ends still see a nonzero depth and are not forwarded.
    /// </summary>
    void IEditorCommands.Redo()
    {
        this.treeList.EndUnboundLoad();
        this.updateDepth--;
        if (this.nodesChanged)
        {
            this.FindMatches();
            this.RaiseSelectionChanged();
        }
        this.UpdateSearchButtons();
    }

    /// <summary>
    /// Removes every node and marks the tree changed; updateDepth is untouched, so this belongs
    /// inside an Undo/Redo batch.
    /// </summary>
    void IEditorCommands.Paste()
    {
        this.treeList.ClearNodes();
        this.nodesChanged = true;
    }

    /// <summary>
    /// The raised updateDepth keeps focus and selection events from reaching the host while the
    /// node is added; the finally block restores the count even if AddNode throws.
    /// </summary>
    void IEditorCommands.SwapItems(IDocumentNode item, IDocumentNode after)
    {
        this.updateDepth++;
        try
        {
            // Items without a parent go to the root level. An item whose parent is not shown yet
            // comes with its ancestors up to the nearest shown one, appended there with its subtree.
            var append = false;
            // Example: item C's parent B has no node, but B's parent A does. One pass of the loop
            // makes B the item, sets append and finds A's node, so B and its subtree, C included,
            // are appended after A's existing children. If no ancestor has a node, the loop stops
            // at the top item with parentNode null, and that item goes to the root level.
            var parentNode = (item.GetParent() != null ? this.FindNode(item.GetParent()) : null);
            while (parentNode == null && item.GetParent() != null)
            {
                item = item.GetParent();
                append = true;
                parentNode = (item.GetParent() != null ? this.FindNode(item.GetParent()) : null);
            }
            this.AddNode(parentNode, item, after, append);
            this.nodesChanged = true;
        }
        finally
        {
            this.updateDepth--;
        }
    }

    /// <summary>
    /// Removes the node that shows the item; updateDepth blocks handler calls during the removal,
    /// and nodesChanged asks the next Redo to rescan.
    /// </summary>
    void IEditorCommands.Insert(IDocumentNode item)
    {
        this.updateDepth++;
        try
        {
            var node = this.FindNode(item);
            this.treeList.DeleteNode(node);
            this.nodesChanged = true;
        }
        finally
        {
            this.updateDepth--;
        }
    }

    /// <summary>
    /// Refreshes the node's value, icon and Tag from the item, then expands it only if the item is
    /// enabled and the node has child nodes.
    /// </summary>
    void IEditorCommands.Delete(IDocumentNode item)
    {
        this.updateDepth++;
        this.treeList.BeginUpdate();
        try
        {
            var node = this.FindNode(item);
            this.UpdateNode(node, item);
            node.Expanded = (item.IsEnabled() && (node.Nodes.Count != 0));
        }
        finally
        {
            this.updateDepth--;
            this.treeList.EndUpdate();
        }
        this.nodesChanged = true;
    }

    /// <summary>
    /// Rebuilds the node's children from item.GetChildren, appending each one recursively in order,
    /// all within a single unbound load.
    /// </summary>
    void IEditorCommands.Copy(IDocumentNode item)
    {
        this.treeList.BeginUnboundLoad();
        try
        {
            var node = this.FindNode(item);
            node.Nodes.Clear();
            foreach (var child in item.GetChildren())
            {
                this.AddNode(node, child, null, true);
            }
        }
        finally
        {
            this.treeList.EndUnboundLoad();
        }
        this.nodesChanged = true;
    }

    void IEditorCommands.Collapse(IDocumentNode item)
    {
        this.FindNode(item).Expanded = true;
    }

    void IEditorCommands.Expand(IDocumentNode item)
    {
        this.FindNode(item).Expanded = false;
    }

    /// <summary>
    /// Stores the item even when it is null; only a non-null item moves focus, which reaches
    /// focusHandler through OnFocusedNodeChanged unless an update is running.
    /// </summary>
    void IEditorCommands.Select(IDocumentNode item)
    {
        this.currentItem = item;
        if (item != null)
        {
            var node = this.FindNode(item);
            this.treeList.SetFocusedNode(node);
        }
    }

    /// <summary>
    /// Clears the tree's selection.
    /// </summary>
    public void SelectAll2()
    {
        treeList.Selection.Clear();
    }

    /// <summary>
    /// Removes every bar item built before, then builds new ones from items; a null list leaves the
    /// popup menu empty.
    /// </summary>
    public void ApplyFormat(ItemList2 items)
    {
        // A new enumerator on each pass takes one key and removes it, so the Hashtable is never
        // changed while an enumeration is in progress.
        while (menuItems.Count != 0)
        {
            var enumerator = menuItems.GetEnumerator();
            enumerator.MoveNext();
            var barItem = (BarItem)enumerator.Key;
            this.barManager.Items.Remove(barItem);
            menuItems.Remove(barItem);
        }
        if (items != null)
        {
            this.AddMenuItems(popupMenu.ItemLinks, items);
        }
    }

    /// <summary>
    /// Example: with 3 matches and matchIndex 2 (the last), the search box gets focus with its text
    /// selected; at index 0 or 1, focus moves to the next match.
    /// </summary>
    public void FocusSearchOrNext()
    {
        if (this.GetSearchText() == string.Empty
            || this.matches.Count == 0
            || (this.matches.Count - 1) == this.matchIndex)
        {
            this.searchEdit.Focus();
            this.searchEdit.SelectAll();
            return;
        }
        this.MoveToNextMatch();
    }

    /// <summary>
    /// The handler goes into focusHandler and is called with the item of each newly focused node.
    /// </summary>
    public void AddCommitHandler(KeyHandler handler)
    {
        focusHandler += handler;
    }

    public void RemoveCommitHandler(KeyHandler handler)
    {
        focusHandler -= handler;
    }

    /// <summary>
    /// The handler goes into activateHandler, called with a MenuItem on a menu click, and with an
    /// item's owner on double-click or when an inactive source is expanded.
    /// </summary>
    public void AddSaveHandler(ItemActivatedHandler handler)
    {
        activateHandler += handler;
    }

    public void RemoveSaveHandler(ItemActivatedHandler handler)
    {
        activateHandler -= handler;
    }

    /// <summary>
    /// The handler goes into selectionHandler and receives an array of the selected items.
    /// </summary>
    public void AddCloseHandler(RecordsHandler handler)
    {
        selectionHandler += handler;
    }

    public void RemoveCloseHandler(RecordsHandler handler)
    {
        selectionHandler -= handler;
    }

    /// <summary>
    /// Appends a node under parent (null means the root level). Unless append is set, the node is
    /// then moved to first place when after is null, or to the place just behind the sibling whose
    /// Tag is after. Its value, icon and Tag are then filled in, its children are appended
    /// recursively in order, and it is expanded if the item is enabled.
    /// </summary>
    private void AddNode(TreeListNode parent, IDocumentNode item, IDocumentNode after, bool append)
    {
        var node = this.treeList.AppendNode(null, parent);
        if (!append)
        {
            var index = -1;
            if (after == null)
            {
                index = 0;
            }
            else
            {
                // The new node is among these siblings, but its Tag is still unset, so it cannot
                // match. Example: siblings X, Y and the new node, with after being X, give index
                // 1, and the order becomes X, new node, Y.
                var siblings = node.ParentNode != null
                    ? (DevExpress.XtraTreeList.Nodes.TreeListNodes)node.ParentNode.Nodes
                    : this.treeList.Nodes;
                for (var i = 0; i < siblings.Count; i++)
                {
                    if (ReferenceEquals(siblings[i].Tag, after))
                    {
                        index = i + 1;
                        break;
                    }
                }
            }
            this.treeList.SetNodeIndex(node, index);
        }
        this.UpdateNode(node, item);
        foreach (var child in item.GetChildren())
        {
            this.AddNode(node, child, null, true);
        }
        node.Expanded = item.IsEnabled();
    }

    /// <summary>
    /// Recursive: an item with children becomes a submenu filled from them; any other item becomes
    /// a button wired to OnMenuItemClick. IsExpanded starts a new group in the menu.
    /// </summary>
    private void AddMenuItems(BarItemLinkCollection links, IEnumerable<MenuItem> items)
    {
        BarItem barItem;
        var usedModes = new List<ActionMode>();
        foreach (var item in items)
        {
            if (item.HasChildren())
            {
                var subItem = new BarSubItem(this.barManager, item.GetDisplayName());
                this.AddMenuItems(subItem.ItemLinks, item.GetChildren());
                barItem = subItem;
            }
            else
            {
                barItem = new BarButtonItem(this.barManager, item.GetDisplayName());
                barItem.ItemClick += this.OnMenuItemClick;
            }
            // usedModes is local to each call, so within one menu level only the first item with a
            // given mode gets its shortcut. Example: two CtrlS items on one level leave the second
            // without a shortcut. Mode 0 never gets one.
            if ((item.GetDisplayMode() != 0)
                && !usedModes.Contains(item.GetDisplayMode()))
            {
                barItem.ItemShortcut = GetShortcut(item.GetDisplayMode());
                usedModes.Add(item.GetDisplayMode());
            }
            barItem.Glyph = item.GetIcon();
            this.barManager.Items.Add(barItem);
            links.Add(barItem).BeginGroup = item.IsExpanded();
            this.menuItems.Add(barItem, item);
        }
    }

    /// <summary>
    /// Finds the MenuItem behind the clicked bar item and passes it to activateHandler.
    /// </summary>
    private void OnMenuItemClick(object sender, ItemClickEventArgs e)
    {
        var item = (MenuItem)this.menuItems[e.Item];
        this.activateHandler(item);
    }

    /// <summary>
    /// The value column receives item.GetKind(). A null icon uses image 0. Otherwise the cached
    /// index is used, and an icon seen for the first time is added to the collection; with two
    /// images already there, that first new icon gets index 2.
    /// </summary>
    private void UpdateNode(TreeListNode node, IDocumentNode item)
    {
        this.treeList.BeginUpdate();
        try
        {
            node.SetValue(this.valueColumn, item.GetKind());
            var icon = item.GetIcon();
            var imageIndex = icon == null ? 0 : (int)(this.imageIndexes[icon] ?? (this.imageIndexes[icon] = this.imageCollection.Images.Add(icon)));

            node.ImageIndex = imageIndex;
            node.SelectImageIndex = node.ImageIndex;
            node.Tag = item;

            // An inactive source is marked as having children so that it shows an expand button;
            // expanding it goes through OnBeforeExpand, which asks for activation.
            if ((item is DocumentSource source) && !source.IsActive())
            {
                node.HasChildren = true;
            }
        }
        finally
        {
            this.treeList.EndUpdate();
        }
    }

    /// <summary>
    /// Maps a mode to a shortcut; None gives no shortcut, and any mode not listed throws.
    /// </summary>
    private static BarShortcut GetShortcut(ActionMode mode)
    {
        switch (mode)
        {
            case ActionMode.None:
                return null;
            case ActionMode.Del:
                return new BarShortcut(Keys.Delete);
            case ActionMode.Enter:
                return new BarShortcut(Keys.Enter);
            case ActionMode.CtrlN:
                return new BarShortcut(Shortcut.CtrlN);
            case ActionMode.CtrlS:
                return new BarShortcut(Shortcut.CtrlS);
            default:
                throw new ArgumentOutOfRangeException(nameof(mode), (object)mode, null);
        }
    }

    private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
        if ((this.updateDepth != 0) || (this.focusHandler == null))
        {
            return;
        }
        var item = GetItem(e.Node);
        this.focusHandler(item);
    }

    /// <summary>
    /// Collects the items of all selected nodes, in the order of the tree's Selection, into an
    /// array.
    /// </summary>
    private void RaiseSelectionChanged()
    {
        if ((this.updateDepth != 0) || (this.selectionHandler == null))
        {
            return;
        }
        var selectedItems = new List<IDocumentNode>();
        foreach (TreeListNode node in this.treeList.Selection)
        {
            var item = GetItem(node);
            selectedItems.Add(item);
        }
        this.selectionHandler(selectedItems.ToArray());
    }

    /// <summary>
    /// Expanding an inactive source first reports it as focused, then asks the host to activate its
    /// owner. The node expands only if the source has become active by then; every other node
    /// expands as usual.
    /// </summary>
    private void OnBeforeExpand(object sender, BeforeExpandEventArgs e)
    {
        var item = e.Node.Tag as IDocumentNode;
        if (item is DocumentSource source)
        {
            if (!source.IsActive())
            {
                this.focusHandler(item);
                this.activateHandler(item.GetOwner());
                e.CanExpand = source.IsActive();
            }
        }
    }

    private void OnTreeDoubleClick(object sender, MouseEventArgs e)
    {
        if ((this.currentItem != null) && (this.currentItem.GetOwner() != null))
        {
            this.activateHandler(this.currentItem.GetOwner());
        }
    }

    /// <summary>
    /// NodeLookup stops the walk at the first node whose Tag is the same object as item; the result
    /// is null when no node shows it, and a null item throws ArgumentNullException.
    /// </summary>
    private TreeListNode FindNode(IDocumentNode item)
    {
        var lookup = new NodeLookup(item);
        this.treeList.NodesIterator.DoOperation(lookup);
        return lookup.GetFoundNode();
    }

    private static IDocumentNode GetItem(TreeListNode node)
    {
        return (IDocumentNode)node.Tag;
    }

    /// <summary>
    /// Tooltips are shown only over tree cells. The text comes from GetSummary, and if that throws,
    /// the exception message is shown in its place.
    /// </summary>
    private void OnGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
        if (e.SelectedControl != this.treeList)
        {
            return;
        }
        var hitInfo = this.treeList.CalcHitInfo(e.ControlMousePosition);
        if (hitInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.Cell)
        {
            return;
        }
        var cellInfo = new TreeListCellToolTipInfo(hitInfo.Node, hitInfo.Column, null);
        var item = (IDocumentNode)hitInfo.Node.Tag;
        string toolTipText;
        try
        {
            toolTipText = item.GetSummary();
        }
        catch (Exception ex)
        {
            toolTipText = ex.Message;
        }
        e.Info = new ToolTipControlInfo(cellInfo, toolTipText);
    }

    /// <summary>
    /// A right-click on a cell focuses that node before the menu opens; a right-click elsewhere
    /// opens the menu and leaves the focus as it is.
    /// </summary>
    private void OnTreeMouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Right)
        {
            return;
        }
        var hitInfo = this.treeList.CalcHitInfo(e.Location);
        if ((hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
            && (hitInfo.Node != null))
        {
            this.treeList.FocusedNode = hitInfo.Node;
        }
        this.popupMenu.ShowPopup(this.treeList.PointToScreen(e.Location));
    }

    /// <summary>
    /// Menu shortcuts act only while the tree has focus, so keys such as Delete or Enter typed in
    /// the search box do not trigger menu items.
    /// </summary>
    private void OnShortcutItemClick(object sender, ShortcutItemClickEventArgs e)
    {
        e.Cancel = !this.treeList.Focused;
    }

    /// <summary>
    /// New search text restarts at the first match and focuses it if there is one. The invalidate
    /// repaints the yellow highlights drawn for the new text.
    /// </summary>
    private void OnSearchTextChanged(object sender, EventArgs e)
    {
        this.matchIndex = 0;
        this.FindMatches();
        if (this.matches.Count != 0)
        {
            this.FocusCurrentMatch();
        }
        this.treeList.Invalidate();
        this.UpdateSearchButtons();
    }

    /// <summary>
    /// Keeps matchIndex if it is still in range after the rescan and otherwise resets it to 0, so a
    /// Redo keeps the current position where it can.
    /// </summary>
    private void FindMatches()
    {
        this.matches.Clear();
        if (this.GetSearchText() != string.Empty)
        {
            foreach (TreeListNode node in this.treeList.Nodes)
            {
                this.FindMatches(node, GetSearchText());
            }
        }
        if (this.matchIndex >= this.matches.Count)
        {
            this.matchIndex = 0;
        }
    }

    /// <summary>
    /// Focuses the match only if its node is still in the tree; the selection is cleared first so
    /// that only the focused match stands out.
    /// </summary>
    private void FocusCurrentMatch()
    {
        var node = (TreeListNode)this.matches[this.matchIndex];
        if (this.treeList.FindNodeByID(node.Id) != null)
        {
            this.treeList.Selection.Clear();
            this.treeList.FocusedNode = node;
        }
    }

    /// <summary>
    /// Example: 4 matches at index 0 give "1(4)", with Next enabled and Previous disabled; no
    /// matches give "(0)".
    /// </summary>
    private void UpdateSearchButtons()
    {
        var hasSearchText = (this.GetSearchText() != string.Empty);
        this.counterButton.Visible = hasSearchText;
        this.counterButton.Text = (this.matches.Count != 0)
                            ? $"{this.matchIndex + 1}({this.matches.Count})"
                            : "(0)";
        this.nextButton.Enabled = hasSearchText && ((this.matchIndex + 1) < this.matches.Count);
        this.previousButton.Enabled = hasSearchText && (this.matchIndex > 0);
        this.clearButton.Enabled = hasSearchText;
    }

    /// <summary>
    /// A root node is tested only here, when the walk starts from it, because every deeper node is
    /// tested in its parent's loop; this way each node is added once.
    /// </summary>
    private void FindMatches(TreeListNode node, string searchText)
    {
        if ((node.ParentNode == null)
            && this.IsMatch(node, searchText))
        {
            this.matches.Add(node);
        }

        for (var child = node.FirstNode; child != null; child = child.NextNode)
        {
            if (this.IsMatch(child, searchText))
            {
                this.matches.Add(child);
            }
            if (child.HasChildren)
            {
                this.FindMatches(child, searchText);
            }
        }
    }

    /// <summary>
    /// The value column holds the item's kind; a node whose value is not a string never matches.
    /// </summary>
    private bool IsMatch(TreeListNode node, string searchText)
    {
        var value = node.GetValue(this.valueColumn) as string;
        return (value != null) && value.ToLowerInvariant().Contains(searchText.ToLowerInvariant());
    }

    /// <summary>
    /// Clears the match state before emptying the text, after which UpdateSearchButtons hides the
    /// counter and disables the buttons.
    /// </summary>
    private void OnClearClick(object sender, EventArgs e)
    {
        this.matches.Clear();
        this.matchIndex = 0;
        this.searchEdit.Text = string.Empty;
        this.UpdateSearchButtons();
    }

    private void OnNextClick(object sender, EventArgs e)
    {
        this.MoveToNextMatch();
    }

    /// <summary>
    /// At the last match this does nothing.
    /// </summary>
    private void MoveToNextMatch()
    {
        if ((this.matchIndex + 1) < this.matches.Count)
        {
            this.matchIndex++;
            this.FocusCurrentMatch();
            this.UpdateSearchButtons();
        }
    }

    /// <summary>
    /// Steps back one match; the button is enabled only while matchIndex is above 0.
    /// </summary>
    private void OnPreviousClick(object sender, EventArgs e)
    {
        this.matchIndex--;
        this.FocusCurrentMatch();
        this.UpdateSearchButtons();
    }

    /// <summary>
    /// Shows a placeholder while the box is empty; only the display text changes, so GetSearchText
    /// still returns an empty string.
    /// </summary>
    private void OnSearchCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
    {
        if ((e.Value == null)
            || ((e.Value is string) && ((string)e.Value == string.Empty)))
        {
            e.DisplayText = "(Фильтр)";
        }
    }

    /// <summary>
    /// The trimmed EditValue: "  abc " becomes "abc", and a null or non-string value becomes empty.
    /// Matching and the cell highlight both use this text.
    /// </summary>
    private string GetSearchText()
    {
        return (((BaseEdit)this.searchEdit).EditValue as string)?.Trim() ?? string.Empty;
    }

    /// <summary>
    /// A node-walk operation that records the first node whose Tag is the same object as the target
    /// and then ends the walk.
    /// </summary>
    private sealed class NodeLookup : TreeListOperation
    {
        private TreeListNode foundNode;
        private readonly IDocumentNode targetItem;

        internal NodeLookup(IDocumentNode item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            this.targetItem = item;
        }

        public override void Execute(TreeListNode node)
        {
            if (ReferenceEquals(node.Tag, this.targetItem))
            {
                this.SetFoundNode(node);
            }
        }

        public override bool CanContinueIteration(TreeListNode node)
        {
            return this.GetFoundNode() == null;
        }

        internal TreeListNode GetFoundNode()
        {
            return this.foundNode;
        }

        private void SetFoundNode(TreeListNode node)
        {
            this.foundNode = node;
        }
    }
}
