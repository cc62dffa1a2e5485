// Stand-in for DevExpress XtraTreeList (a multi-column tree over an owner-drawn TreeView), written from this project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList.Data
{
	public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListColumnOptions
	{
		public bool AllowMove { get; set; } = true;
		public bool AllowMoveToCustomizationForm { get; set; } = true;
		public bool ShowInCustomizationForm { get; set; } = true;
		public bool FixedWidth { get; set; }
		public bool AllowSort { get; set; } = true;
		public bool AllowEdit { get; set; } = true;
		public bool ReadOnly { get; set; }
	}

	public class TreeListColumn : Component
	{
		bool visible;
		int width = 150;
		internal TreeList owner;
		public string Caption { get; set; } = "";
		public string FieldName { get; set; } = "";
		public string Name { get; set; }
		public int VisibleIndex { get; set; } = -1;
		public int MinWidth { get; set; }
		public int MaxWidth { get; set; }
		public UnboundColumnType UnboundType { get; set; }
		public RepositoryItem ColumnEdit { get; set; }
		public TreeListColumnOptions OptionsColumn { get; } = new TreeListColumnOptions();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public object Tag { get; set; }
		public TreeList TreeList => owner;
		public int AbsoluteIndex => owner == null ? -1 : owner.Columns.IndexOf(this);
		public bool Visible
		{
			get => visible;
			set { visible = value; if (value && VisibleIndex < 0) VisibleIndex = owner == null ? 0 : owner.Columns.Count(c => c != this && c.visible); owner?.Invalidate(); }
		}
		public int Width { get => width; set { width = value; owner?.Invalidate(); } }
		public void BestFit() => owner?.BestFitColumns();
	}

	public class TreeListColumnCollection : IEnumerable<TreeListColumn>
	{
		readonly List<TreeListColumn> list = new List<TreeListColumn>();
		readonly TreeList owner;
		internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }
		public int Count => list.Count;
		public TreeListColumn this[int index] => list[index];
		public TreeListColumn this[string fieldName] => list.FirstOrDefault(c => c.FieldName == fieldName);
		public int IndexOf(TreeListColumn column) => list.IndexOf(column);
		public TreeListColumn Add() { var c = new TreeListColumn(); Add(c); return c; }
		public void Add(TreeListColumn column) { column.owner = owner; list.Add(column); owner.Invalidate(); }
		public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
		public void Remove(TreeListColumn column) { list.Remove(column); owner.Invalidate(); }
		public void Clear() { list.Clear(); owner.Invalidate(); }
		public IEnumerator<TreeListColumn> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
	}
}

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNode : TreeNode
	{
		readonly Dictionary<TreeListColumn, object> values = new Dictionary<TreeListColumn, object>();
		static int nextId;
		TreeListNodes nodes;

		internal TreeListNode(TreeList owner) { TreeList = owner; Id = nextId++; }

		public TreeList TreeList { get; }
		public int Id { get; }
		public new TreeListNodes Nodes => nodes ?? (nodes = new TreeListNodes(TreeList, this));
		public TreeListNode ParentNode => Parent as TreeListNode;
		public new TreeListNode FirstNode => Nodes.FirstNode;
		public new TreeListNode NextNode { get { var n = base.NextNode; while (n != null && !(n is TreeListNode)) n = n.NextNode; return (TreeListNode)n; } }
		public new TreeListNode PrevNode { get { var n = base.PrevNode; while (n != null && !(n is TreeListNode)) n = n.PrevNode; return (TreeListNode)n; } }
		public bool Focused => TreeList != null && TreeList.FocusedNode == this;
		public bool Selected { get => Focused; set { if (value && TreeList != null) TreeList.FocusedNode = this; } }
		public bool Expanded
		{
			get => IsExpanded;
			set { if (value) Expand(); else Collapse(); }
		}
		// A node may show an expand button before its children are loaded; a placeholder child keeps the button. False drops only the placeholder.
		public bool HasChildren
		{
			get => base.Nodes.Count > 0;
			set
			{
				if (value && base.Nodes.Count == 0) base.Nodes.Add(new TreeNode());
				else if (!value) foreach (var p in base.Nodes.Cast<TreeNode>().Where(n => !(n is TreeListNode)).ToArray()) p.Remove();
			}
		}
		public int SelectImageIndex { get => base.SelectedImageIndex; set => base.SelectedImageIndex = value; }

		public object GetValue(TreeListColumn column) => column != null && values.TryGetValue(column, out var v) ? v : null;
		public object GetValue(int columnIndex) => GetValue(TreeList.Columns[columnIndex]);
		public object GetValue(string fieldName) => GetValue(TreeList.Columns[fieldName]);
		public string GetDisplayText(TreeListColumn column) => Convert.ToString(GetValue(column)) ?? "";
		public string GetDisplayText(int columnIndex) => GetDisplayText(TreeList.Columns[columnIndex]);

		public void SetValue(TreeListColumn column, object value)
		{
			if (column == null) return;
			values[column] = value;
			Text = TreeList.NodeText(this);
			TreeList.Invalidate();
		}
		public void SetValue(int columnIndex, object value) => SetValue(TreeList.Columns[columnIndex], value);
		public void SetValue(string fieldName, object value) => SetValue(TreeList.Columns[fieldName], value);

		internal void RaiseValue(TreeListColumn column, object value)
		{
			SetValue(column, value);
			TreeList.OnCellValueChanged(new CellValueChangedEventArgs(column, this, value));
		}
	}

	public class TreeListNodes : IEnumerable
	{
		readonly TreeList tree;
		readonly TreeListNode parent;
		internal TreeListNodes(TreeList tree, TreeListNode parent) { this.tree = tree; this.parent = parent; }
		TreeNodeCollection Raw => parent == null ? ((TreeView)tree).Nodes : ((TreeNode)parent).Nodes;
		IEnumerable<TreeListNode> Items => Raw.OfType<TreeListNode>();
		public int Count => Items.Count();
		public TreeListNode this[int index] => Items.ElementAt(index);
		public TreeListNode FirstNode => Items.FirstOrDefault();
		public TreeList TreeList => tree;
		public TreeListNode ParentNode => parent;
		public TreeListNode Add(object nodeData) => tree.AppendNode(nodeData, parent);
		public void Remove(TreeListNode node) { if (node != null) tree.DeleteNode(node); }
		public void Clear()
		{
			if (parent == null) tree.ClearNodes();
			else foreach (var n in Raw.Cast<TreeNode>().ToArray()) n.Remove();
		}
		public IEnumerator GetEnumerator() => Items.ToList().GetEnumerator();
	}
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
	public abstract class TreeListOperation
	{
		public abstract void Execute(TreeListNode node);
		public virtual bool CanContinueIteration(TreeListNode node) => true;
		public virtual bool NeedsVisitChildren(TreeListNode node) => true;
	}

	public class TreeListNodesIterator
	{
		readonly TreeList tree;
		internal TreeListNodesIterator(TreeList tree) { this.tree = tree; }
		public void DoOperation(TreeListOperation operation) => Visit(tree.Nodes, operation);
		bool Visit(TreeListNodes nodes, TreeListOperation op)
		{
			foreach (TreeListNode n in nodes)
			{
				if (!op.CanContinueIteration(n)) return false;
				op.Execute(n);
				if (op.NeedsVisitChildren(n) && !Visit(n.Nodes, op)) return false;
			}
			return true;
		}
	}
}

namespace DevExpress.XtraTreeList.ViewInfo
{
	public class TreeListCellToolTipInfo
	{
		public TreeListCellToolTipInfo(TreeListNode node, TreeListColumn column, object info) { Node = node; Column = column; }
		public TreeListNode Node { get; }
		public TreeListColumn Column { get; }
		public override bool Equals(object obj) => obj is TreeListCellToolTipInfo o && o.Node == Node && o.Column == Column;
		public override int GetHashCode() => (Node?.GetHashCode() ?? 0) ^ (Column?.GetHashCode() ?? 0);
	}
}

namespace DevExpress.XtraTreeList
{
	public enum HitInfoType { None, Empty, Cell, Button, Column, RowIndicator, StateImage, SelectImage }
	public enum LineStyle { None, Percent50, Solid, Dark, Light, Wide, Large }

	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
	public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
	public delegate void CustomDrawNodeButtonEventHandler(object sender, CustomDrawNodeButtonEventArgs e);

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(TreeListNode node) { Node = node; }
		public TreeListNode Node { get; }
	}

	public class FocusedNodeChangedEventArgs : NodeEventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { }
	}

	public class BeforeExpandEventArgs : NodeEventArgs
	{
		public BeforeExpandEventArgs(TreeListNode node) : base(node) { }
		public bool CanExpand { get; set; } = true;
	}

	public class CellValueChangedEventArgs : NodeEventArgs
	{
		public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value) : base(node) { Column = column; Value = value; }
		public TreeListColumn Column { get; }
		public object Value { get; }
	}

	public class CustomDrawEventArgs : EventArgs
	{
		internal CustomDrawEventArgs(Graphics g, Rectangle bounds, AppearanceObject appearance) { Graphics = g; Bounds = bounds; Appearance = appearance; Cache = new GraphicsCache(g); }
		public Graphics Graphics { get; }
		public GraphicsCache Cache { get; }
		public Rectangle Bounds { get; }
		public AppearanceObject Appearance { get; }
		public bool Handled { get; set; }
	}

	public class CustomDrawNodeCellEventArgs : CustomDrawEventArgs
	{
		internal CustomDrawNodeCellEventArgs(Graphics g, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column)
			: base(g, bounds, appearance) { Node = node; Column = column; CellValue = node.GetValue(column); CellText = node.GetDisplayText(column); }
		public TreeListNode Node { get; }
		public TreeListColumn Column { get; }
		public object CellValue { get; }
		public string CellText { get; set; }
	}

	public class CustomDrawNodeButtonEventArgs : CustomDrawEventArgs
	{
		internal CustomDrawNodeButtonEventArgs(Graphics g, Rectangle bounds, AppearanceObject appearance, TreeListNode node) : base(g, bounds, appearance) { Node = node; }
		public TreeListNode Node { get; }
		public bool Expanded => Node.Expanded;
	}

	public class TreeListHitInfo
	{
		public HitInfoType HitInfoType { get; internal set; } = HitInfoType.None;
		public TreeListNode Node { get; internal set; }
		public TreeListColumn Column { get; internal set; }
	}

	public class TreeListAppearanceCollection
	{
		public AppearanceObject Row { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		public AppearanceObject Empty { get; } = new AppearanceObject();
	}

	public class TreeListOptionsBehavior { public bool AllowIndeterminateCheckState { get; set; } public bool Editable { get; set; } = true; public bool ReadOnly { get; set; } }
	public class TreeListOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; public bool EnableNodeMenu { get; set; } = true; public bool ShowAutoFilterRowItem { get; set; } = true; public bool ShowExpandCollapseItems { get; set; } = true; }
	public class TreeListOptionsSelection { public bool InvertSelection { get; set; } public bool MultiSelect { get; set; } public bool EnableAppearanceFocusedCell { get; set; } = true; public bool EnableAppearanceFocusedRow { get; set; } = true; }
	public class TreeListOptionsView
	{
		internal Action Changed;
		bool showRoot = true;
		public bool ShowColumns { get; set; } = true;
		public bool ShowHorzLines { get; set; } = true;
		public bool ShowVertLines { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
		public bool AutoWidth { get; set; } = true;
		public LineStyle TreeLineStyle { get; set; } = LineStyle.Percent50;
		public bool ShowRoot { get => showRoot; set { showRoot = value; Changed?.Invoke(); } }
	}

	public class TreeList : TreeView, ISupportInitialize
	{
		TreeListNode focused;
		int updateCount;
		object selectImages, stateImages;
		TextBox editor;

		public TreeList()
		{
			Columns = new TreeListColumnCollection(this);
			NodesIterator = new TreeListNodesIterator(this);
			Nodes = new TreeListNodes(this, null);
			Selection = new TreeListMultiSelection(this);
			OptionsView.Changed = () => ShowRootLines = OptionsView.ShowRoot;
			DrawMode = TreeViewDrawMode.OwnerDrawText;
			HideSelection = false;
			FullRowSelect = true;
		}

		public TreeListColumnCollection Columns { get; }
		public new TreeListNodes Nodes { get; }
		public TreeListNodesIterator NodesIterator { get; }
		public TreeListMultiSelection Selection { get; }
		public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
		public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
		public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
		public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
		public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
		public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
		ToolTipController toolTipController;
		public ToolTipController ToolTipController { get => toolTipController; set { toolTipController = value; value?.Attach(this); } }
		public new BorderStyles BorderStyle
		{
			get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
			set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
		}
		public int TreeLevelWidth { get => Indent; set => Indent = Math.Max(value, 1); }
		public LineStyle TreeLineStyle { get => OptionsView.TreeLineStyle; set => OptionsView.TreeLineStyle = value; }
		public object SelectImageList { get => selectImages; set { selectImages = value; ImageList = ToImageList(value); } }
		// A collection without images (its art is missing) gives no list: Mono's TreeView throws on a
		// node's state image index into an empty list.
		public new object StateImageList { get => stateImages; set { stateImages = value; base.StateImageList = ToImageList(value) is ImageList l && l.Images.Count != 0 ? l : null; } }
		public TreeListColumn FocusedColumn { get; set; }
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public TreeListViewInfo ViewInfo => new TreeListViewInfo(this);
		// The horizontal scroll offset; a TreeView scrolls itself, so the offset is only kept.
		public int LeftCoord { get; set; }
		public void InvalidateNodes() => Invalidate();

		public TreeListNode FocusedNode
		{
			get => focused;
			set => SetFocusedNode(value);
		}

		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		public new event BeforeExpandEventHandler BeforeExpand;
		public event CellValueChangedEventHandler CellValueChanged;
		public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
		public event CustomDrawNodeButtonEventHandler CustomDrawNodeButton;
		public event EventHandler SelectionChanged;

		static ImageList ToImageList(object images)
		{
			if (images is ImageList il) return il;
			if (images is ImageCollection ic)
			{
				var list = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
				foreach (Image img in ic.Images) list.Images.Add(img);
				return list;
			}
			return null;
		}

		public void BeginInit() { }
		public void EndInit() => ShowRootLines = OptionsView.ShowRoot;
		public new void BeginUpdate() { if (updateCount++ == 0) base.BeginUpdate(); }
		public new void EndUpdate() { if (updateCount > 0 && --updateCount == 0) base.EndUpdate(); }
		public void BeginUnboundLoad() => BeginUpdate();
		public void EndUnboundLoad() => EndUpdate();

		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
		{
			var node = new TreeListNode(this);
			if (nodeData is object[] values)
				for (int i = 0; i < values.Length && i < Columns.Count; i++) node.SetValue(i, values[i]);
			if (parentNode != null) parentNode.HasChildren = false;
			var target = parentNode == null ? base.Nodes : ((TreeNode)parentNode).Nodes;
			target.Add(node);
			node.Text = NodeText(node);
			return node;
		}

		public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId));

		public void DeleteNode(TreeListNode node)
		{
			if (node == null) return;
			bool hadFocus = IsInside(focused, node);
			((TreeNode)node).Remove();
			if (hadFocus) SetFocusedNode(SelectedNode as TreeListNode);
		}

		public void ClearNodes()
		{
			base.Nodes.Clear();
			if (focused != null) SetFocusedNode(null);
		}

		public void SetNodeIndex(TreeListNode node, int index)
		{
			var coll = node.Parent == null ? base.Nodes : node.Parent.Nodes;
			if (node.Index == index) return;
			bool sel = focused == node;
			((TreeNode)node).Remove();
			coll.Insert(index < 0 || index > coll.Count ? coll.Count : index, node);
			if (sel) SelectedNode = node;
		}

		public TreeListNode FindNodeByID(int id)
		{
			TreeListNode found = null;
			NodesIterator.DoOperation(new FindOp(n => n.Id == id, n => found = n));
			return found;
		}

		sealed class FindOp : TreeListOperation
		{
			readonly Func<TreeListNode, bool> match; readonly Action<TreeListNode> found; bool done;
			public FindOp(Func<TreeListNode, bool> match, Action<TreeListNode> found) { this.match = match; this.found = found; }
			public override void Execute(TreeListNode node) { if (match(node)) { found(node); done = true; } }
			public override bool CanContinueIteration(TreeListNode node) => !done;
		}

		static bool IsInside(TreeNode node, TreeNode ancestor)
		{
			for (var n = node; n != null; n = n.Parent) if (n == ancestor) return true;
			return false;
		}

		public void SetFocusedNode(TreeListNode node)
		{
			if (node != null && node.TreeView != this) node = null;
			if (SelectedNode != node) SelectedNode = node; else ChangeFocus(node);
			if (node == null) ChangeFocus(null);
		}

		void ChangeFocus(TreeListNode node)
		{
			if (focused == node) return;
			var old = focused;
			focused = node;
			FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			ChangeFocus(e.Node as TreeListNode);
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			base.OnBeforeExpand(e);
			if (!(e.Node is TreeListNode node)) return;
			var args = new BeforeExpandEventArgs(node);
			BeforeExpand?.Invoke(this, args);
			e.Cancel = !args.CanExpand;
			if (!e.Cancel) node.HasChildren = false;
		}


		IEnumerable<TreeListColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);

		internal TreeListAppearanceCollection PaintAppearance
		{
			get
			{
				var a = new TreeListAppearanceCollection();
				a.Row.Assign(Appearance.Row);
				a.SelectedRow.BackColor = SystemColors.Highlight; a.SelectedRow.ForeColor = SystemColors.HighlightText;
				return a;
			}
		}

		internal Rectangle ColumnBounds(TreeListColumn column)
		{
			var node = focused ?? Nodes.FirstNode;
			var r = node == null ? new Rectangle(Indent, 0, 0, ItemHeight) : node.Bounds;
			return Cells(node, r).FirstOrDefault(c => c.Key == column).Value;
		}

		internal string NodeText(TreeListNode node) => node.GetDisplayText(VisibleColumns.FirstOrDefault());

		// Column cells of a node: each column keeps its width, the last one runs to the right edge.
		IEnumerable<KeyValuePair<TreeListColumn, Rectangle>> Cells(TreeNode node, Rectangle textBounds)
		{
			int x = textBounds.X;
			var cols = VisibleColumns.ToList();
			for (int i = 0; i < cols.Count; i++)
			{
				int w = i == cols.Count - 1 ? Math.Max(ClientSize.Width - x, textBounds.Width) : (i == 0 ? Math.Max(cols[i].Width - x, 40) : cols[i].Width);
				yield return new KeyValuePair<TreeListColumn, Rectangle>(cols[i], new Rectangle(x, textBounds.Y, w, textBounds.Height));
				x += w;
			}
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			if (!(e.Node is TreeListNode node) || e.Bounds.IsEmpty) { e.DrawDefault = true; base.OnDrawNode(e); return; }
			bool sel = (e.State & TreeNodeStates.Selected) != 0;
			foreach (var cell in Cells(node, e.Bounds))
			{
				var app = new AppearanceObject();
				app.Font = Appearance.Row.Options.UseFont && Appearance.Row.Font != null ? Appearance.Row.Font : Font;
				app.ForeColor = sel ? SystemColors.HighlightText : ForeColor;
				app.BackColor = sel ? SystemColors.Highlight : BackColor;
				var args = new CustomDrawNodeCellEventArgs(e.Graphics, cell.Value, app, node, cell.Key);
				CustomDrawNodeCell?.Invoke(this, args);
				if (args.Handled) continue;
				using (var b = new SolidBrush(app.BackColor)) e.Graphics.FillRectangle(b, cell.Value);
				TextRenderer.DrawText(e.Graphics, args.CellText, app.Font, cell.Value, app.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			}
			base.OnDrawNode(e);
		}

		public TreeListHitInfo CalcHitInfo(Point pt)
		{
			var info = new TreeListHitInfo();
			var node = GetNodeAt(pt) as TreeListNode;
			if (node == null) { info.HitInfoType = HitInfoType.Empty; return info; }
			info.Node = node;
			if (pt.X < node.Bounds.X) { info.HitInfoType = pt.X >= node.Bounds.X - Indent ? HitInfoType.Button : HitInfoType.Empty; return info; }
			info.HitInfoType = HitInfoType.Cell;
			info.Column = Cells(node, node.Bounds).Where(c => c.Value.Left <= pt.X).Select(c => c.Key).LastOrDefault();
			return info;
		}

		public void BestFitColumns()
		{
			using (var g = CreateGraphics())
				foreach (var col in VisibleColumns)
				{
					int w = TextRenderer.MeasureText(g, col.Caption ?? "", Font).Width;
					NodesIterator.DoOperation(new FindOp(n => { w = Math.Max(w, TextRenderer.MeasureText(g, n.GetDisplayText(col), Font).Width + (col.VisibleIndex == 0 ? n.Bounds.X : 0)); return false; }, n => { }));
					w += 12;
					if (col.MaxWidth > 0) w = Math.Min(w, col.MaxWidth);
					col.Width = Math.Max(w, col.MinWidth);
				}
			Invalidate();
		}

		public void ShowEditor()
		{
			var node = focused;
			var col = FocusedColumn ?? VisibleColumns.FirstOrDefault();
			if (node == null || col == null || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !col.OptionsColumn.AllowEdit || col.OptionsColumn.ReadOnly) return;
			CloseEditor();
			var bounds = Cells(node, node.Bounds).FirstOrDefault(c => c.Key == col).Value;
			editor = new TextBox { Bounds = bounds, Text = node.GetDisplayText(col), Font = Font };
			var ed = editor;
			ed.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) PostEditor(); else if (e.KeyCode == Keys.Escape) CloseEditor(); };
			ed.LostFocus += (s, e) => { if (editor == ed) PostEditor(); };
			ed.Tag = new object[] { node, col };
			Controls.Add(ed);
			ed.Focus();
			ed.SelectAll();
		}

		public void PostEditor()
		{
			if (editor == null) return;
			var ctx = (object[])editor.Tag;
			var node = (TreeListNode)ctx[0]; var col = (TreeListColumn)ctx[1];
			object value = editor.Text;
			if (col.UnboundType == UnboundColumnType.Integer && int.TryParse(editor.Text, out var i)) value = i;
			else if (col.UnboundType == UnboundColumnType.Integer) value = node.GetValue(col);
			CloseEditor();
			if (!Equals(value, node.GetValue(col))) node.RaiseValue(col, value);
		}

		public void CloseEditor()
		{
			var ed = editor;
			editor = null;
			if (ed != null) { Controls.Remove(ed); ed.Dispose(); Focus(); }
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			var hit = CalcHitInfo(e.Location);
			if (hit.HitInfoType == HitInfoType.Cell && OptionsBehavior.Editable) { FocusedColumn = hit.Column; ShowEditor(); }
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.F2 && OptionsBehavior.Editable) ShowEditor();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			var node = GetNodeAt(e.Location);
			if (node != null && e.Button == MouseButtons.Right) SelectedNode = node;
			base.OnMouseDown(e);
		}

		internal void OnCellValueChanged(CellValueChangedEventArgs e) => CellValueChanged?.Invoke(this, e);
	}

	public class TreeListViewInfo
	{
		readonly TreeList tree;
		internal TreeListViewInfo(TreeList tree) { this.tree = tree; }
		public TreeListAppearanceCollection PaintAppearance => tree.PaintAppearance;
		public ColumnsInfoCollection ColumnsInfo => new ColumnsInfoCollection(tree);
	}

	public class ColumnInfo { public Rectangle Bounds { get; internal set; } }

	public class ColumnsInfoCollection
	{
		readonly TreeList tree;
		internal ColumnsInfoCollection(TreeList tree) { this.tree = tree; }
		public ColumnInfo this[TreeListColumn column] => new ColumnInfo { Bounds = tree.ColumnBounds(column) };
	}

	public class TreeListMultiSelection : IEnumerable
	{
		readonly TreeList tree;
		internal TreeListMultiSelection(TreeList tree) { this.tree = tree; }
		public int Count => tree.FocusedNode == null ? 0 : 1;
		public TreeListNode this[int index] => tree.FocusedNode;
		public void Clear() { }
		public void Add(TreeListNode node) => tree.FocusedNode = node;
		public IEnumerator GetEnumerator() => (tree.FocusedNode == null ? new TreeListNode[0] : new[] { tree.FocusedNode }).GetEnumerator();
	}
}
