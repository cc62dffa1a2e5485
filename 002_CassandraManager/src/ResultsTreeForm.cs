/*
 * Panel showing a titled flat list in a tree, one node per item with a name, an optional
 * description and an icon chosen by the item's kind. WriteTables rebuilds the list. GetImageIndex
 * maps kinds to positions in the image collection set up in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;

internal sealed class ResultsTreeForm : StatusPanel, ISchemaWriter
{
	private IContainer components;

	private ImageCollection imageCollection;

	private PopupMenu popupMenu;

	private BarManager barManager;

	private BarDockControl barDockControlTop;

	private BarDockControl barDockControlBottom;

	private BarDockControl barDockControlLeft;

	private BarDockControl barDockControlRight;

	private TreeList treeList;

	private PanelControl panelControl;

	private LabelControl labelControl;

	private TreeListColumn nameColumn;

	private TreeListColumn descriptionColumn;

	public ResultsTreeForm()
	{
		InitializeComponent();
		// Removes the placeholder node that InitializeComponent appends.
		treeList.ClearNodes();
	}

	public void WriteTables(string title, IEnumerable<TextTriple> tables)
	{
		labelControl.Text = title;
		// Update and unbound-load modes are ended in finally even if enumerating tables throws.
		treeList.BeginUpdate();
		treeList.BeginUnboundLoad();
		try
		{
			treeList.ClearNodes();
			bool hasDescription = false;
			foreach (TextTriple item in tables)
			{
				// Nodes are added with a null parent, so every entry sits at root level.
				TreeListNode treeListNode = treeList.AppendNode(null, null);
				((TreeListNode)treeListNode).SetValue((TreeListColumn)(object)nameColumn, (object)item.GetSecondary());
				((TreeListNode)treeListNode).SetValue((TreeListColumn)(object)descriptionColumn, (object)item.GetTertiary());
				((TreeListNode)treeListNode).ImageIndex = (((TreeListNode)treeListNode).SelectImageIndex = GetImageIndex(item.GetPrimary()));
				if (item.GetTertiary() != string.Empty)
				{
					hasDescription = true;
				}
			}
			// The description column stays visible only if at least one item has a non-empty
			// tertiary value; with no items it is hidden.
			descriptionColumn.Visible = hasDescription;
			treeList.BestFitColumns();
			// The first node is focused only when the list is non-empty.
			if (treeList.Nodes.Count != 0)
			{
				treeList.SetFocusedNode(treeList.Nodes[0]);
			}
		}
		finally
		{
			treeList.EndUnboundLoad();
			treeList.EndUpdate();
		}
	}

	/// <summary>
	/// Returns an index into imageCollection; "property" and any unknown kind give -1. Several
	/// kinds share an index, for example "function" and "datetime" both give 4.
	/// </summary>
	private static int GetImageIndex(string kind)
	{
		switch (kind)
		{
		case "true":
			return 0;
		case "false":
			return 7;
		case "view":
			return 1;
		case "role":
			return 6;
		case "user":
			return 9;
		case "database":
			return 2;
		case "function":
			return 4;
		case "keyspace":
			return 8;
		case "property":
			return -1;
		case "decimal":
			return 3;
		case "datetime":
			return 4;
		case "format":
			return 10;
		case "schema":
			return 13;
		case "Nullable?":
			return 5;
		case "Matching Column":
			return 13;
		case "Column Name":
			return 12;
		default:
			return -1;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The key order set here fixes the indices GetImageIndex returns; reordering the images
	/// changes which icon each kind shows.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ResultsTreeForm));
		imageCollection = new ImageCollection(components);
		popupMenu = new PopupMenu(components);
		barManager = new BarManager(components);
		barDockControlTop = new BarDockControl();
		barDockControlBottom = new BarDockControl();
		barDockControlLeft = new BarDockControl();
		barDockControlRight = new BarDockControl();
		panelControl = new PanelControl();
		labelControl = new LabelControl();
		treeList = new TreeList();
		nameColumn = new TreeListColumn();
		descriptionColumn = new TreeListColumn();
		((ISupportInitialize)imageCollection).BeginInit();
		((ISupportInitialize)popupMenu).BeginInit();
		((ISupportInitialize)barManager).BeginInit();
		((ISupportInitialize)panelControl).BeginInit();
		((Control)panelControl).SuspendLayout();
		((ISupportInitialize)treeList).BeginInit();
		SuspendLayout();
		imageCollection.ImageStream = (ImageCollectionStreamer)componentResourceManager.GetObject("iconList1.ImageStream");
		imageCollection.Images.SetKeyName(0, "folder.png");
		imageCollection.Images.SetKeyName(1, "window_application.png");
		imageCollection.Images.SetKeyName(2, "server_database.png");
		imageCollection.Images.SetKeyName(3, "16x16_class.png");
		imageCollection.Images.SetKeyName(4, "window_edit.png");
		imageCollection.Images.SetKeyName(5, "toggle.png");
		imageCollection.Images.SetKeyName(6, "user_group.png");
		imageCollection.Images.SetKeyName(7, "Package_1.png");
		imageCollection.Images.SetKeyName(8, "textbox.png");
		imageCollection.Images.SetKeyName(9, "15x16_user.png");
		imageCollection.Images.SetKeyName(10, "13x16_script.png");
		imageCollection.Images.SetKeyName(11, "cog-2-16x16.png");
		imageCollection.Images.SetKeyName(12, "window_find.png");
		imageCollection.Images.SetKeyName(13, "16x16_questionmark.png");
		((PopupMenuBase)popupMenu).Manager = barManager;
		((PopupMenuBase)popupMenu).Name = "popupMenu1";
		barManager.DockControls.Add(barDockControlTop);
		barManager.DockControls.Add(barDockControlBottom);
		barManager.DockControls.Add(barDockControlLeft);
		barManager.DockControls.Add(barDockControlRight);
		barManager.DockWindowTabFont = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 204);
		barManager.Form = this;
		barManager.MaxItemId = 16;
		((Control)barDockControlTop).CausesValidation = false;
		barDockControlTop.Dock = DockStyle.Top;
		barDockControlTop.Location = new Point(0, 0);
		((Control)barDockControlTop).Margin = new Padding(4);
		barDockControlTop.Size = new Size(252, 0);
		((Control)barDockControlBottom).CausesValidation = false;
		barDockControlBottom.Dock = DockStyle.Bottom;
		barDockControlBottom.Location = new Point(0, 377);
		((Control)barDockControlBottom).Margin = new Padding(4);
		barDockControlBottom.Size = new Size(252, 0);
		((Control)barDockControlLeft).CausesValidation = false;
		barDockControlLeft.Dock = DockStyle.Left;
		barDockControlLeft.Location = new Point(0, 0);
		((Control)barDockControlLeft).Margin = new Padding(4);
		barDockControlLeft.Size = new Size(0, 377);
		((Control)barDockControlRight).CausesValidation = false;
		barDockControlRight.Dock = DockStyle.Right;
		barDockControlRight.Location = new Point(252, 0);
		((Control)barDockControlRight).Margin = new Padding(4);
		barDockControlRight.Size = new Size(0, 377);
		((XtraScrollableControl)panelControl).Appearance.Font = new Font("Segoe UI", 10f);
		((XtraScrollableControl)panelControl).Appearance.Options.UseFont = true;
		panelControl.BorderStyle = BorderStyles.NoBorder;
		((Control)panelControl).Controls.Add(labelControl);
		((Control)panelControl).Dock = DockStyle.Top;
		((Control)panelControl).Location = new Point(0, 0);
		((Control)panelControl).Name = "panelControl1";
		((Control)panelControl).Size = new Size(252, 20);
		((Control)panelControl).TabIndex = 5;
		((AppearanceObject)labelControl.Appearance).Font = new Font("Segoe UI", 10f);
		((LabelControl)labelControl).AutoSizeMode = LabelAutoSizeMode.None;
		((Control)labelControl).Dock = DockStyle.Fill;
		((Control)labelControl).Location = new Point(0, 0);
		((Control)labelControl).Name = "labelControl1";
		((Control)labelControl).Padding = new Padding(5, 0, 0, 0);
		((Control)labelControl).Size = new Size(252, 20);
		((Control)labelControl).TabIndex = 0;
		((Control)labelControl).Text = "Type Overloaded";
		treeList.Appearance.Row.Font = new Font("Segoe UI", 10f);
		treeList.Appearance.Row.Options.UseFont = true;
		treeList.BorderStyle = BorderStyles.Flat;
		treeList.Columns.AddRange(new TreeListColumn[2] { nameColumn, descriptionColumn });
		((Control)treeList).Dock = DockStyle.Fill;
		((Control)treeList).Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 204);
		((Control)treeList).Location = new Point(0, 20);
		((Control)treeList).Margin = new Padding(4);
		((Control)treeList).Name = "treeList";
		treeList.BeginUnboundLoad();
		treeList.AppendNode(new object[2] { "Property", "Property" }, -1);
		treeList.EndUnboundLoad();
		treeList.OptionsBehavior.Editable = false;
		treeList.OptionsView.ShowColumns = false;
		treeList.OptionsView.ShowIndicator = false;
		treeList.OptionsView.ShowRoot = false;
		treeList.SelectImageList = imageCollection;
		((Control)treeList).Size = new Size(252, 357);
		((Control)treeList).TabIndex = 6;
		treeList.TreeLevelWidth = 12;
		treeList.TreeLineStyle = LineStyle.Percent50;
		nameColumn.Caption = "Type Overloaded";
		nameColumn.FieldName = "Type Overloaded";
		nameColumn.MinWidth = 75;
		nameColumn.Name = "Name";
		nameColumn.UnboundType = UnboundColumnType.String;
		nameColumn.Visible = true;
		nameColumn.VisibleIndex = 0;
		descriptionColumn.Caption = "Property";
		descriptionColumn.FieldName = "Property";
		descriptionColumn.Name = "Description";
		descriptionColumn.Visible = true;
		descriptionColumn.VisibleIndex = 1;
		base.Controls.Add(treeList);
		base.Controls.Add(panelControl);
		base.Controls.Add(barDockControlLeft);
		base.Controls.Add(barDockControlRight);
		base.Controls.Add(barDockControlBottom);
		base.Controls.Add(barDockControlTop);
		((Control)this).Font = new Font("Segoe UI", 10f, FontStyle.Regular, GraphicsUnit.Point, 204);
		base.Margin = new Padding(4);
		base.Name = "PropertyGridControl";
		base.Size = new Size(252, 377);
		((ISupportInitialize)imageCollection).EndInit();
		((ISupportInitialize)popupMenu).EndInit();
		((ISupportInitialize)barManager).EndInit();
		((ISupportInitialize)panelControl).EndInit();
		((Control)panelControl).ResumeLayout(false);
		((ISupportInitialize)treeList).EndInit();
		ResumeLayout(false);
	}
}
