// Stand-in for DevExpress XtraBars (bars over ToolStrip/MenuStrip, popup menus over ContextMenuStrip), written from this project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
	public delegate void ShortcutItemClickEventHandler(object sender, ShortcutItemClickEventArgs e);

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
		public BarItem Item { get; }
		public BarItemLink Link { get; }
	}

	public class ShortcutItemClickEventArgs : CancelEventArgs
	{
		public ShortcutItemClickEventArgs(BarItem item, BarShortcut shortcut) { Item = item; Shortcut = shortcut; }
		public BarItem Item { get; }
		public BarShortcut Shortcut { get; }
	}

	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
	[Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
	public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
	public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
	public enum BarButtonStyle { Default, DropDown, Check, CheckDropDown }
	public enum BarStaticItemSize { None, Content, Spring }

	public class BarShortcut
	{
		public BarShortcut(Keys key) { Key = key; }
		public BarShortcut(Shortcut shortcut) { Key = (Keys)shortcut; }
		public Keys Key { get; }
		public override string ToString() => new KeysConverter().ConvertToString(Key);
	}

	public class BarManagerCategory
	{
		public BarManagerCategory() { }
		public BarManagerCategory(string name, Guid guid) { Name = name; Guid = guid; }
		public string Name { get; set; }
		public Guid Guid { get; set; }
	}

	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item) : this(item, false) { }
		public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
		public BarItem Item { get; set; }
		public bool BeginGroup { get; set; }
	}

	public class BarItemLink : LinkPersistInfo
	{
		public BarItemLink(BarItem item) : base(item) { }
		public BarItemLink(BarItem item, bool beginGroup) : base(item, beginGroup) { }
	}

	// The links of a bar, sub menu or popup menu; a change rebuilds the strip that shows them.
	public class LinkCollection : Collection<LinkPersistInfo>
	{
		internal Action Changed;
		public void AddRange(LinkPersistInfo[] links) { foreach (var l in links) Add(l); }
		// Each entry is kept as a link, so ItemLinks sees the links that LinksPersistInfo adds.
		static BarItemLink AsLink(LinkPersistInfo l) => l as BarItemLink ?? new BarItemLink(l.Item, l.BeginGroup);
		protected override void InsertItem(int index, LinkPersistInfo item) { base.InsertItem(index, AsLink(item)); item.Item?.linkLists.Add(this); Changed?.Invoke(); }
		// Drops every link of the item, as its removal from the manager does.
		internal void RemoveLinks(BarItem item) { for (int i = Count - 1; i >= 0; i--) if (this[i].Item == item) RemoveAt(i); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
		protected override void SetItem(int index, LinkPersistInfo item) { base.SetItem(index, AsLink(item)); Changed?.Invoke(); }
		protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
	}

	public class BarItemLinkCollection
	{
		readonly LinkCollection links;
		internal BarItemLinkCollection(LinkCollection links) { this.links = links; }
		public int Count => links.Count;
		public BarItemLink this[int index] => (BarItemLink)links[index];
		public BarItemLink Add(BarItem item) => Insert(links.Count, item);
		public BarItemLink Insert(int index, BarItem item) { var l = new BarItemLink(item); links.Insert(index, l); return l; }
		public void RemoveAt(int index) => links.RemoveAt(index);
		public void Clear() => links.Clear();
	}

	public class BarCollection : Collection<Bar>
	{
		internal BarManager Manager;
		public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
		protected override void InsertItem(int index, Bar item) { base.InsertItem(index, item); item.Manager = Manager; Manager.Relayout(); }
	}

	public class BarItems : Collection<BarItem>
	{
		internal BarManager Manager;
		public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
		// An item joins once: items that add themselves to their manager are often added again.
		protected override void InsertItem(int index, BarItem item) { if (Contains(item)) return; base.InsertItem(index, item); item.Manager = Manager; }
		// A removed item leaves the bars and menus that link it.
		protected override void RemoveItem(int index) { var item = this[index]; base.RemoveItem(index); foreach (var l in item.linkLists.ToArray()) l.RemoveLinks(item); item.linkLists.Clear(); }
	}

	public class BarManager : Component, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
	{
		Control form;
		Bar statusBar;
		int initCount;

		public BarManager() { Bars = new BarCollection { Manager = this }; Items = new BarItems { Manager = this }; }
		public BarManager(IContainer container) : this() { container?.Add(this); }

		public BarCollection Bars { get; }
		public BarItems Items { get; }
		public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
		public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
		public List<BarManagerCategory> Categories { get; } = new List<BarManagerCategory>();
		public object Images { get; set; }
		public int MaxItemId { get; set; }
		public bool AllowCustomization { get; set; }
		public bool AllowQuickCustomization { get; set; }
		public Font DockWindowTabFont { get; set; }
		public Bar MainMenu { get; set; }
		public Bar StatusBar
		{
			get => statusBar;
			set { statusBar = value; if (value != null && !Bars.Contains(value)) Bars.Add(value); Relayout(); }
		}

		public event ShortcutItemClickEventHandler ShortcutItemClick;

		public Control Form
		{
			get => form;
			set
			{
				form = value;
				if (form == null) return;
				form.HandleCreated += (s, e) => HookKeys();
				if (form.IsHandleCreated) HookKeys();
			}
		}

		public void BeginInit() => initCount++;
		public void EndInit() { if (--initCount <= 0) { initCount = 0; Relayout(); } }

		public void SetPopupContextMenu(Control control, PopupMenu menu)
		{
			control.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) menu?.ShowPopup(control.PointToScreen(e.Location)); };
		}

		internal Image GetImage(int index)
		{
			if (index < 0) return null;
			if (Images is ImageList il) return index < il.Images.Count ? il.Images[index] : null;
			if (Images is ImageCollection ic) return index < ic.Images.Count ? ic.Images[index] : null;
			return null;
		}

		// Puts each bar's strip into the dock control of its side.
		internal void Relayout()
		{
			if (initCount > 0) return;
			foreach (var bar in Bars)
			{
				var style = bar == statusBar ? BarDockStyle.Bottom : bar.DockStyle;
				var dock = DockControls.FirstOrDefault(d => d.BarSide == style);
				if (dock != null) dock.Host(bar.Strip);
				bar.Rebuild();
			}
		}

		Form keyForm;
		void HookKeys()
		{
			var f = form as Form ?? form.FindForm();
			if (f == null || f == keyForm) return;
			keyForm = f;
			f.KeyPreview = true;
			f.KeyDown += OnFormKeyDown;
		}

		void OnFormKeyDown(object sender, KeyEventArgs e)
		{
			if (form == null || !form.ContainsFocus) return;
			var item = Items.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key == e.KeyData && i.Enabled && i.Visibility != BarItemVisibility.Never);
			if (item == null) return;
			var args = new ShortcutItemClickEventArgs(item, item.ItemShortcut);
			ShortcutItemClick?.Invoke(this, args);
			if (args.Cancel) return;
			e.Handled = true;
			item.PerformClick();
		}
	}

	public class BarDockControl : Panel
	{
		BarManager manager;
		public BarDockControl() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; }
		public BarManager Manager
		{
			get => manager;
			set { manager = value; if (value != null && !value.DockControls.Contains(this)) value.DockControls.Add(this); value?.Relayout(); }
		}
		internal BarDockStyle BarSide
		{
			get
			{
				switch (Dock)
				{
					case DockStyle.Top: return BarDockStyle.Top;
					case DockStyle.Bottom: return BarDockStyle.Bottom;
					case DockStyle.Left: return BarDockStyle.Left;
					case DockStyle.Right: return BarDockStyle.Right;
					default: return BarDockStyle.None;
				}
			}
		}
		internal void Host(ToolStrip strip)
		{
			if (strip.Parent == this) return;
			strip.Dock = Dock == DockStyle.Left || Dock == DockStyle.Right ? DockStyle.Fill : DockStyle.Top;
			Controls.Add(strip);
		}
	}

	public class BarOptions
	{
		public bool AllowQuickCustomization { get; set; }
		public bool DisableClose { get; set; }
		public bool DisableCustomization { get; set; }
		public bool DrawDragBorder { get; set; }
		public bool UseWholeRow { get; set; }
	}

	public class BarAppearances
	{
		public AppearanceObject Normal { get; } = new AppearanceObject();
	}

	public class Bar : Component
	{
		ToolStrip strip;
		BarManager manager;

		public Bar() { LinksPersistInfo = new LinkCollection { Changed = Rebuild }; ItemLinks = new BarItemLinkCollection(LinksPersistInfo); }
		public Bar(BarManager manager) : this() { manager.Bars.Add(this); }
		public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }

		public BarManager Manager { get => manager; set => manager = value; }
		public string BarName { get; set; }
		public string Text { get; set; }
		public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
		public Point FloatLocation { get; set; }
		public Size FloatSize { get; set; }
		public bool Visible { get => Strip.Visible; set => Strip.Visible = value; }
		public BarOptions OptionsBar { get; } = new BarOptions();
		public BarAppearances BarAppearance { get; } = new BarAppearances();
		public BarAppearances ItemAppearance { get; } = new BarAppearances();
		public LinkCollection LinksPersistInfo { get; }
		public BarItemLinkCollection ItemLinks { get; }

		internal ToolStrip Strip
		{
			get
			{
				if (strip == null)
					strip = DockStyle == BarDockStyle.Bottom || (manager != null && manager.StatusBar == this) ? new StatusStrip { SizingGrip = false }
						: manager != null && manager.MainMenu == this ? new MenuStrip() : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
				return strip;
			}
		}

		public BarItemLink AddItem(BarItem item)
		{
			if (manager != null && !manager.Items.Contains(item)) manager.Items.Add(item);
			return ItemLinks.Add(item);
		}

		internal void Rebuild()
		{
			var s = Strip;
			if (BarAppearance.Normal.Options.UseFont && BarAppearance.Normal.Font != null) s.Font = BarAppearance.Normal.Font;
			BarItem.Fill(s.Items, LinksPersistInfo, false, manager);
		}
	}

	public class BarItemImageOptions
	{
		internal Action Changed;
		int imageIndex = -1;
		Image image;
		public int ImageIndex { get => imageIndex; set { imageIndex = value; Changed?.Invoke(); } }
		public Image Image { get => image; set { image = value; Changed?.Invoke(); } }
		public Point Location { get; set; }
	}

	public class BarItem : Component
	{
		string caption = "";
		bool enabled = true;
		string hint;
		BarItemVisibility visibility;
		internal readonly List<ToolStripItem> views = new List<ToolStripItem>();
		internal readonly List<LinkCollection> linkLists = new List<LinkCollection>();

		public BarItem() { ImageOptions.Changed = Sync; }

		public BarManager Manager { get; set; }
		public string Name { get; set; }
		public int Id { get; set; }
		public object Tag { get; set; }
		public Guid CategoryGuid { get; set; }
		public BarManagerCategory Category { get; set; }
		public BarItemPaintStyle PaintStyle { get; set; }
		public BarShortcut ItemShortcut { get; set; }
		public string ShortcutKeyDisplayString { get; set; }
		public BarAppearances ItemAppearance { get; } = new BarAppearances();
		public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
		public string Caption { get => caption; set { caption = value ?? ""; Sync(); } }
		public bool Enabled { get => enabled; set { enabled = value; Sync(); } }
		public string Hint { get => hint; set { hint = value; Sync(); } }
		public BarItemVisibility Visibility { get => visibility; set { visibility = value; Sync(); } }
		public int ImageIndex { get => ImageOptions.ImageIndex; set => ImageOptions.ImageIndex = value; }
		public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
		public Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }

		public event ItemClickEventHandler ItemClick;

		public virtual void PerformClick() => OnClick(null);

		protected virtual void OnClick(BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));

		// Makes the strip item that shows this item in a toolbar or a menu.
		internal virtual ToolStripItem CreateView(bool inMenu) => inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();

		internal ToolStripItem MakeView(bool inMenu, BarItemLink link)
		{
			var v = CreateView(inMenu);
			v.Tag = link;
			if (!(this is BarSubItem) && !(this is BarEditItem)) v.Click += (s, e) => OnClick(link);
			views.Add(v);
			v.Disposed += (s, e) => views.Remove(v);
			SyncView(v);
			return v;
		}

		protected void Sync() { foreach (var v in views.ToArray()) SyncView(v); }

		internal virtual void SyncView(ToolStripItem v)
		{
			bool inMenu = v.Owner is ToolStripDropDown || v is ToolStripMenuItem;
			v.Text = caption;
			v.Enabled = enabled;
			v.Visible = visibility != BarItemVisibility.Never;
			v.ToolTipText = hint;
			if (ItemAppearance.Normal.Options.UseFont) v.Font = ItemAppearance.Normal.Font;
			var img = ImageOptions.Image ?? Manager?.GetImage(ImageOptions.ImageIndex);
			v.Image = img;
			if (img != null && !inMenu && PaintStyle != BarItemPaintStyle.Caption)
				v.DisplayStyle = PaintStyle == BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
			if (v is ToolStripMenuItem mi && ItemShortcut != null)
				mi.ShortcutKeyDisplayString = ShortcutKeyDisplayString ?? ItemShortcut.ToString();
		}

		internal static void Fill(ToolStripItemCollection target, IList<LinkPersistInfo> links, bool inMenu, BarManager manager)
		{
			foreach (var old in target.Cast<ToolStripItem>().ToArray()) { target.Remove(old); old.Dispose(); }
			foreach (var l in links)
			{
				if (l.Item == null) continue;
				if (l.Item.Manager == null) l.Item.Manager = manager;
				if (l.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
				target.Add(l.Item.MakeView(inMenu, (BarItemLink)l));
			}
		}
	}

	public class BarButtonItem : BarItem
	{
		bool down;
		public BarButtonItem() { }
		public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
		public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { ImageIndex = imageIndex; }
		public BarButtonStyle ButtonStyle { get; set; }
		public int GroupIndex { get; set; }
		// Check buttons of one group index: pressing one releases the others.
		public bool Down
		{
			get => down;
			set
			{
				if (down == value) return;
				down = value;
				if (value && GroupIndex != 0 && Manager != null)
					foreach (var other in Manager.Items.OfType<BarButtonItem>().Where(b => b != this && b.GroupIndex == GroupIndex && b.down).ToArray()) other.Down = false;
				Sync();
				DownChanged?.Invoke(this, new ItemClickEventArgs(this, null));
			}
		}
		public event ItemClickEventHandler DownChanged;

		protected override void OnClick(BarItemLink link)
		{
			if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !down || GroupIndex != 0;
			base.OnClick(link);
		}

		internal override void SyncView(ToolStripItem v)
		{
			base.SyncView(v);
			if (v is ToolStripButton b) b.Checked = down;
			if (v is ToolStripMenuItem m) m.Checked = down;
		}
	}

	public class BarStaticItem : BarItem
	{
		public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
		public int Width { get; set; }
		public StringAlignment TextAlignment { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();

		internal override ToolStripItem CreateView(bool inMenu)
		{
			var l = new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleLeft };
			if (AutoSize == BarStaticItemSize.Spring) l.Spring = true;
			else if (AutoSize == BarStaticItemSize.None && Width > 0) { l.AutoSize = false; l.Width = Width; }
			return l;
		}
	}

	public class BarSubItem : BarItem
	{
		public BarSubItem() { LinksPersistInfo = new LinkCollection { Changed = Sync }; ItemLinks = new BarItemLinkCollection(LinksPersistInfo); }
		public BarSubItem(BarManager manager, string caption) : this() { Caption = caption; manager?.Items.Add(this); }
		public LinkCollection LinksPersistInfo { get; }
		public BarItemLinkCollection ItemLinks { get; }

		public BarItemLink AddItem(BarItem item)
		{
			if (Manager != null && !Manager.Items.Contains(item)) Manager.Items.Add(item);
			return ItemLinks.Add(item);
		}

		internal override ToolStripItem CreateView(bool inMenu)
		{
			var v = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
			v.DropDown.Items.Add(new ToolStripMenuItem());
			v.DropDownOpening += (s, e) => { Fill(v.DropDownItems, LinksPersistInfo, true, Manager); };
			return v;
		}
	}

	public class BarEditItem : BarItem
	{
		object editValue;
		RepositoryItem edit;
		public RepositoryItem Edit
		{
			get => edit;
			set { if (edit != null) edit.Changed -= OnEditChanged; edit = value; if (edit != null) edit.Changed += OnEditChanged; Sync(); }
		}
		void OnEditChanged(object sender, EventArgs e) => Sync();
		public int Width { get; set; }
		public object EditValue
		{
			get => editValue;
			set
			{
				if (Equals(editValue, value)) return;
				editValue = value;
				foreach (var v in views.ToArray()) SyncView(v);
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		public event EventHandler EditValueChanged;

		internal override ToolStripItem CreateView(bool inMenu)
		{
			if (Edit is RepositoryItemCheckEdit)
			{
				var b = new ToolStripButton { CheckOnClick = true };
				b.CheckedChanged += (s, e) => EditValue = b.Checked;
				return b;
			}
			if (Edit is RepositoryItemComboBox cb)
			{
				var c = new ToolStripComboBox();
				if (Width > 0) c.Width = Width;
				c.DropDownStyle = cb.TextEditStyle == XtraEditors.Controls.TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
				c.DropDown += (s, e) => FillCombo(c, cb);
				c.TextChanged += (s, e) => { if (!syncing) EditValue = c.Text; };
				c.SelectedIndexChanged += (s, e) => { if (!syncing) EditValue = c.Text; };
				return c;
			}
			var t = new ToolStripTextBox();
			if (Width > 0) t.Width = Width;
			t.TextChanged += (s, e) => { if (!syncing) EditValue = Edit is RepositoryItemSpinEdit && decimal.TryParse(t.Text, out var d) ? (object)d : t.Text; };
			return t;
		}

		bool syncing;

		// Loads the repository item's list into the strip combo and shows the edit value.
		void FillCombo(ToolStripComboBox c, RepositoryItemComboBox cb)
		{
			bool was = syncing;
			syncing = true;
			try
			{
				var text = Convert.ToString(editValue) ?? "";
				c.Items.Clear();
				foreach (var o in cb.Items) c.Items.Add(o);
				if (c.DropDownStyle == ComboBoxStyle.DropDownList) c.SelectedItem = c.Items.Cast<object>().FirstOrDefault(o => Convert.ToString(o) == text);
				else c.Text = text;
			}
			finally { syncing = was; }
		}
		internal override void SyncView(ToolStripItem v)
		{
			syncing = true;
			try
			{
				base.SyncView(v);
				if (v is ToolStripButton b) { b.Text = Caption; b.Checked = editValue is bool x && x; }
				else if (v is ToolStripComboBox c && Edit is RepositoryItemComboBox cb) FillCombo(c, cb);
				else v.Text = Convert.ToString(editValue) ?? "";
				if (v is ToolStripControlHost h) { h.Enabled = Enabled && !(Edit?.ReadOnly ?? false); h.ToolTipText = Caption; }
			}
			finally { syncing = false; }
		}
	}

	public class PopupMenu : PopupMenuBase
	{
		public PopupMenu() { }
		public PopupMenu(IContainer container) { container?.Add(this); }
		public PopupMenu(BarManager manager) { Manager = manager; }
	}

	public class PopupMenuBase : Component, ISupportInitialize
	{
		ContextMenuStrip menu;
		public void BeginInit() { }
		public void EndInit() { }
		public PopupMenuBase() { LinksPersistInfo = new LinkCollection(); ItemLinks = new BarItemLinkCollection(LinksPersistInfo); }
		public BarManager Manager { get; set; }
		public string Name { get; set; }
		public LinkCollection LinksPersistInfo { get; }
		public BarItemLinkCollection ItemLinks { get; }
		public event CancelEventHandler BeforePopup;

		public void ShowPopup(Point screenPoint)
		{
			var args = new CancelEventArgs();
			BeforePopup?.Invoke(this, args);
			if (args.Cancel) return;
			HidePopup();
			menu = new ContextMenuStrip();
			BarItem.Fill(menu.Items, LinksPersistInfo, true, Manager);
			var m = menu;
			m.Closed += (s, e) => m.BeginInvoke((Action)m.Dispose);
			m.Show(screenPoint);
		}

		public void HidePopup() { if (menu != null && !menu.IsDisposed) menu.Close(); }
	}
}

namespace DevExpress.XtraBars.Docking2010 { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraBars.Docking2010.Base { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraBars.Docking2010.Customization { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraBars.Docking2010.Views { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraBars.Docking2010.Views.Tabbed { internal static class NamespaceAnchor { } }
