// Stand-in for DevExpress.XtraTab (not served by any registry): a TabControl whose pages can be hidden, with close and header buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
	public enum TabButtonShowMode { Default, Always, Never, WhenNeeded }
	public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InActiveTabPageHeaderAndOnMouseHover, InAllTabPagesAndTabControlHeader, InTabControlHeader }
	public enum TabHeaderLocation { Top, Bottom, Left, Right }
	public enum TabOrientation { Default, Horizontal, Vertical }

	public class PageAppearance
	{
		public AppearanceObject Header { get; } = new AppearanceObject();
		public AppearanceObject HeaderActive { get; } = new AppearanceObject();
		public AppearanceObject PageClient { get; } = new AppearanceObject();
	}

	public class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { Page = page; }
		public XtraTabPage Page { get; }
	}
	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	public class XtraTabPage : TabPage
	{
		bool pageVisible = true;
		public XtraTabPage() { UseVisualStyleBackColor = true; Appearance.PageClient.Changed += (s, e) => Appearance.PageClient.ApplyTo(this); }
		internal XtraTabControl Owner { get; set; }
		public PageAppearance Appearance { get; } = new PageAppearance();
		public ImageCollectionImageOptions ImageOptions { get; } = new ImageCollectionImageOptions();
		public new int ImageIndex { get => ImageOptions.ImageIndex; set { ImageOptions.ImageIndex = value; Owner?.UpdateImage(this); } }
		public Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }
		public string Tooltip { get => ToolTipText; set => ToolTipText = value; }
		public bool PageVisible { get => pageVisible; set { if (pageVisible == value) return; pageVisible = value; Owner?.SyncPages(); } }
	}

	// All pages, shown or hidden; the TabControl shows those with PageVisible.
	public class XtraTabPageCollection : CollectionBase, IEnumerable<XtraTabPage>
	{
		readonly XtraTabControl owner;
		internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
		public XtraTabPage this[int index] => (XtraTabPage)List[index];
		public XtraTabPage Add(XtraTabPage page) { List.Add(page); return page; }
		public XtraTabPage Add(string text) => Add(new XtraTabPage { Text = text });
		public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) if (!List.Contains(p)) List.Add(p); }
		public void Insert(int index, XtraTabPage page) => List.Insert(index, page);
		public void Remove(XtraTabPage page) { if (List.Contains(page)) List.Remove(page); }
		public bool Contains(XtraTabPage page) => List.Contains(page);
		public int IndexOf(XtraTabPage page) => List.IndexOf(page);
		protected override void OnInsertComplete(int index, object value) { ((XtraTabPage)value).Owner = owner; owner.SyncPages(); }
		protected override void OnRemoveComplete(int index, object value) { ((XtraTabPage)value).Owner = null; owner.SyncPages(); }
		protected override void OnClear() { foreach (XtraTabPage p in List) p.Owner = null; }
		protected override void OnClearComplete() => owner.SyncPages();
		IEnumerator<XtraTabPage> IEnumerable<XtraTabPage>.GetEnumerator() => InnerList.Cast<XtraTabPage>().GetEnumerator();
	}

	public class XtraTabControl : TabControl, ISupportInitialize
	{
		XtraTabPage pendingSelection, lastSelected;
		bool syncing;
		object images;
		public XtraTabControl()
		{
			TabPages = new XtraTabPageCollection(this);
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			AppearancePage.Header.Changed += (s, e) => AppearancePage.Header.ApplyTo(this);
		}
		public new XtraTabPageCollection TabPages { get; }
		public new AppearanceObject Appearance { get; } = new AppearanceObject();
		public PageAppearance AppearancePage { get; } = new PageAppearance();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public string PaintStyleName { get; set; }
		public BorderStyles BorderStyle { get; set; }
		public BorderStyles BorderStylePage { get; set; }
		public DefaultBoolean ShowTabHeader { get; set; } = DefaultBoolean.Default;
		// Without headers the pages fill the control.
		public override Rectangle DisplayRectangle => ShowTabHeader == DefaultBoolean.False ? ClientRectangle : base.DisplayRectangle;
		public DefaultBoolean ShowHeaderFocus { get; set; }
		public DefaultBoolean HeaderAutoFill { get; set; }
		public TabButtonShowMode HeaderButtonsShowMode { get; set; }
		public TabOrientation HeaderOrientation { get; set; }
		public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
		public TabHeaderLocation HeaderLocation { get => (TabHeaderLocation)(int)Alignment; set => Alignment = (TabAlignment)(int)value; }
		public CustomHeaderButtonCollection CustomHeaderButtons { get; } = new CustomHeaderButtonCollection();
		public object Images { get => images; set { images = value; SyncImages(); } }
		public event TabPageChangedEventHandler SelectedPageChanged;
		public event EventHandler CloseButtonClick;
		public event CustomHeaderButtonEventHandler CustomHeaderButtonClick;
		public XtraTabPage SelectedTabPage
		{
			get => SelectedTab as XtraTabPage ?? pendingSelection;
			set { if (value != null && base.TabPages.Contains(value)) SelectedTab = value; else pendingSelection = value; }
		}
		public void BeginInit() { }
		public void EndInit() { }

		// Puts the visible pages, in order, into the Windows Forms tab strip.
		internal void SyncPages()
		{
			var selected = SelectedTabPage;
			syncing = true;
			try
			{
				var visible = TabPages.Cast<XtraTabPage>().Where(p => p.PageVisible).ToList();
				for (int i = base.TabPages.Count - 1; i >= 0; i--)
					if (!visible.Contains(base.TabPages[i]))
					{
						// Mono never shows the page that slides into a removed selected page's place: a
						// neighbour (one that stays, after it) is selected first.
						if (i == SelectedIndex && base.TabPages.Count > 1) SelectedIndex = i + 1 < base.TabPages.Count ? i + 1 : i - 1;
						base.TabPages.RemoveAt(i);
					}
				for (int i = 0; i < visible.Count; i++)
				{
					int at = base.TabPages.IndexOf(visible[i]);
					if (at == i) continue;
					if (at >= 0) base.TabPages.RemoveAt(at);
					base.TabPages.Insert(i, visible[i]);
				}
				SyncImages();
				if (selected != null && base.TabPages.Contains(selected)) SelectedTab = selected;
				if (pendingSelection != null && base.TabPages.Contains(pendingSelection)) { SelectedTab = pendingSelection; pendingSelection = null; }
			}
			finally { syncing = false; }
			RaiseChanged();
		}
		internal void UpdateImage(XtraTabPage page) => SyncImages();
		void SyncImages()
		{
			if (!(images is ImageCollection c) || c.Images.Count == 0) return;
			if (ImageList == null) ImageList = new ImageList();
			if (ImageList.Images.Count != c.Images.Count) { ImageList.Images.Clear(); foreach (var i in c.Images) ImageList.Images.Add(i); }
			foreach (TabPage p in base.TabPages) if (p is XtraTabPage x) p.ImageIndex = x.ImageIndex < c.Images.Count ? x.ImageIndex : -1;
		}
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!syncing) RaiseChanged();
		}
		void RaiseChanged()
		{
			var now = SelectedTab as XtraTabPage;
			if (now == lastSelected) return;
			var prev = lastSelected;
			lastSelected = now;
			SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, now));
		}
		// A middle click on a header stands for its close button; a double click on the free header strip for the first custom header button.
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Middle || ClosePageButtonShowMode == ClosePageButtonShowMode.Default) return;
			for (int i = 0; i < base.TabPages.Count; i++)
				if (GetTabRect(i).Contains(e.Location)) CloseButtonClick?.Invoke(this, new ClosePageButtonEventArgs(base.TabPages[i] as XtraTabPage));
		}
		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (CustomHeaderButtons.Count > 0) CustomHeaderButtonClick?.Invoke(this, new CustomHeaderButtonEventArgs(CustomHeaderButtons[0]));
		}
	}
}

namespace DevExpress.XtraTab.Buttons
{
	public class CustomHeaderButton : EditorButton
	{
		public CustomHeaderButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, DevExpress.XtraEditors.ImageLocation imageLocation, Image image, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
			: base(kind) { Caption = caption; Width = width; Enabled = enabled; Visible = visible; ToolTip = toolTip; Tag = tag; }
	}

	public class CustomHeaderButtonCollection : DxList<CustomHeaderButton> { }
}

namespace DevExpress.XtraTab.ViewInfo
{
	public class CustomHeaderButtonEventArgs : EventArgs
	{
		public CustomHeaderButtonEventArgs(CustomHeaderButton button) { Button = button; }
		public CustomHeaderButton Button { get; }
	}
	public delegate void CustomHeaderButtonEventHandler(object sender, CustomHeaderButtonEventArgs e);

	public class ClosePageButtonEventArgs : EventArgs
	{
		public ClosePageButtonEventArgs(XtraTabPage page) { Page = page; }
		public XtraTabPage Page { get; }
	}
}
