/*
 * A dialog with a header row (title and count labels), a tab control whose headers are hidden, and
 * a footer of buttons. Callers register pages with AddTab, each with a title and an index; the
 * first registered page is shown at once. ShowTab then selects a registered page and rewrites the
 * title and count labels from its entry, so pages change only through these calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

internal class TabbedDialog : BaseDialog2
{
	#region 属性
	private readonly List<TabEntry> tabs;
	#endregion

	#region Ctor

	protected TabbedDialog()
	{
		InitializeComponent();
		this.tabs = new List<TabEntry>();
		// With tab headers hidden the user cannot click between pages; ShowTab is the only way
		// pages change.
		this.tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
	}

	#endregion

	#region 事件

	private void HeaderPanel_Paint(object sender, PaintEventArgs e)
    {
		// Height - 1 draws the gray line on the panel's last pixel row, a divider under the
		// header.
		int y = this.headerPanel.Height - 1;
		int width = this.headerPanel.Width;
		e.Graphics.DrawLine(new Pen(Color.Gray, 1f), 0, y, width, y);
	}

	private void FooterPanel_Paint(object sender, PaintEventArgs e)
    {
		int y = 0;
		// Width is taken from the header panel; both panels are docked to the top and bottom of
		// the same form, so they share its width.
		int width = this.headerPanel.Width;
		e.Graphics.DrawLine(new Pen(Color.Gray, 1f), 0, y, width, y);
	}
    #endregion

    private void ShowTab(TabEntry entry, int count)
    {
		this.tabControl.SelectedTabPage = entry.GetTabPage();
		this.titleLabel.Text = entry.GetTitle();
		// -1 means use the entry's stored index: ShowTab(page, 3) shows 3, while -1 on an entry
		// added with index 2 shows 2.
		int shown = count != -1 ? count : entry.GetIndex();
		this.countLabel.Text = $"{EmbeddedStringTable.GetString(1324672139)}{shown}";
	}

	public void AddTab(XtraTabPage page, string title, int index)
    {
		List<TabEntry> list = this.tabs;
		TabEntry entry = new TabEntry();
		entry.SetTabPage(page);
		entry.SetTitle(title);
		entry.SetIndex(index);
		list.Add(entry);
		// Only the first added tab is shown automatically; later AddTab calls leave the current
		// page as it is.
		if (this.tabs.Count == 1)
		{
			this.ShowTab(this.tabs[0], -1);
		}
	}

	public void ShowTab(XtraTabPage page, int count)
    {
		// Pages are compared with ==; a page never passed to AddTab raises ApplicationException.
		int position = this.tabs.FindIndex((TabEntry entry) => entry.GetTabPage() == page);
		if (position == -1)
		{
			throw new ApplicationException(EmbeddedStringTable.GetString(1324672119));
		}
		this.ShowTab(this.tabs[position], count);
	}

	public SimpleButton GetPrimaryButton()
    {
		return this.primaryButton;
	}

	public SimpleButton GetSecondaryButton()
    {
		return this.secondaryButton;
	}

	public SimpleButton GetThirdButton()
    {
		return this.thirdButton;
	}

	public SimpleButton GetFourthButton()
    {
		return this.fourthButton;
	}

	#region 内部类

	/// <summary>
	/// Pairs a tab page with the title shown in the header and the number shown when no count is
	/// passed.
	/// </summary>
	internal sealed class TabEntry
    {
		private XtraTabPage tabPage;
		private string title;
		private int index;

		public XtraTabPage GetTabPage()
        {
			return this.tabPage;
		}
		public void SetTabPage(XtraTabPage page)
        {
			this.tabPage = page;
		}
		public string GetTitle()
        {
			return this.title;
		}
		public void SetTitle(string value)
        {
			this.title = value;
		}
		public int GetIndex()
        {
			return this.index;
		}
		public void SetIndex(int value)
        {
			this.index = value;
		}
	}

    #endregion

	#region 控件
	protected DevExpress.XtraEditors.LabelControl firstPageLabel;
	#endregion

	protected override void Dispose(bool disposing)
    {
		// Designer components are disposed only when disposing is true, that is from Dispose() and
		// not a finalizer.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	private IContainer components;

	public DevExpress.XtraEditors.SimpleButton thirdButton;

	public DevExpress.XtraEditors.SimpleButton footerButton;

	public DevExpress.XtraEditors.SimpleButton secondaryButton;

	public DevExpress.XtraEditors.SimpleButton fourthButton;

	public DevExpress.XtraEditors.PanelControl footerPanel;

	public XtraTabPage firstTabPage;

	public PictureBox sidePicture;

	public PanelControl contentPanel;

	public XtraTabControl tabControl;

	public XtraTabPage secondTabPage;

	public SimpleButton primaryButton;

	private PanelControl buttonPanel;

	private PanelControl headerPanel;

	public LabelControl titleLabel;

	public LabelControl countLabel;

	/// <summary>
	/// Header docks top, footer bottom and content fills between; the content panel holds the side
	/// picture docked left and the tab control filling the rest. The four action buttons sit in a
	/// right-docked panel inside the footer, while footerButton stays at its left edge.
	/// </summary>
	private void InitializeComponent()
	{
		this.footerPanel = new DevExpress.XtraEditors.PanelControl();
		this.footerButton = new DevExpress.XtraEditors.SimpleButton();
		this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
		this.fourthButton = new DevExpress.XtraEditors.SimpleButton();
		this.secondaryButton = new DevExpress.XtraEditors.SimpleButton();
		this.primaryButton = new DevExpress.XtraEditors.SimpleButton();
		this.thirdButton = new DevExpress.XtraEditors.SimpleButton();
		this.contentPanel = new DevExpress.XtraEditors.PanelControl();
		this.tabControl = new DevExpress.XtraTab.XtraTabControl();
		this.firstTabPage = new DevExpress.XtraTab.XtraTabPage();
		this.firstPageLabel = new DevExpress.XtraEditors.LabelControl();
		this.secondTabPage = new DevExpress.XtraTab.XtraTabPage();
		this.sidePicture = new System.Windows.Forms.PictureBox();
		this.headerPanel = new DevExpress.XtraEditors.PanelControl();
		this.titleLabel = new DevExpress.XtraEditors.LabelControl();
		this.countLabel = new DevExpress.XtraEditors.LabelControl();
		((System.ComponentModel.ISupportInitialize)(this.footerPanel)).BeginInit();
		this.footerPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
		this.buttonPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
		this.contentPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
		this.tabControl.SuspendLayout();
		this.firstTabPage.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.sidePicture)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.headerPanel)).BeginInit();
		this.headerPanel.SuspendLayout();
		base.SuspendLayout();
		this.footerPanel.Controls.Add(this.footerButton);
		this.footerPanel.Controls.Add(this.buttonPanel);
		this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.footerPanel.Location = new System.Drawing.Point(0, 409);
		this.footerPanel.Name = EmbeddedStringTable.GetString(1324672109);
		this.footerPanel.Size = new System.Drawing.Size(615, 50);
		this.footerPanel.TabIndex = 1;
		this.footerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.FooterPanel_Paint);
		this.footerButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
		this.footerButton.Appearance.Options.UseFont = true;
		this.footerButton.Location = new System.Drawing.Point(12, 13);
		this.footerButton.Name = EmbeddedStringTable.GetString(1324671542);
		this.footerButton.Size = new System.Drawing.Size(75, 25);
		this.footerButton.TabIndex = 4;
		this.footerButton.Text = EmbeddedStringTable.GetString(1324671522);
		this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.buttonPanel.Controls.Add(this.fourthButton);
		this.buttonPanel.Controls.Add(this.secondaryButton);
		this.buttonPanel.Controls.Add(this.primaryButton);
		this.buttonPanel.Controls.Add(this.thirdButton);
		this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Right;
		this.buttonPanel.Location = new System.Drawing.Point(254, 2);
		this.buttonPanel.Name = EmbeddedStringTable.GetString(1324672090);
		this.buttonPanel.Size = new System.Drawing.Size(359, 46);
		this.buttonPanel.TabIndex = 6;
		this.fourthButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.fourthButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
		this.fourthButton.Appearance.Options.UseFont = true;
		this.fourthButton.Location = new System.Drawing.Point(267, 13);
		this.fourthButton.Margin = new System.Windows.Forms.Padding(8);
		this.fourthButton.Name = EmbeddedStringTable.GetString(1324671581);
		this.fourthButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.fourthButton.Size = new System.Drawing.Size(75, 25);
		this.fourthButton.TabIndex = 3;
		this.fourthButton.Text = EmbeddedStringTable.GetString(1324671563);
		this.secondaryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.secondaryButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
		this.secondaryButton.Appearance.Options.UseFont = true;
		this.secondaryButton.Location = new System.Drawing.Point(105, 13);
		this.secondaryButton.Name = EmbeddedStringTable.GetString(1324672057);
		this.secondaryButton.Size = new System.Drawing.Size(75, 25);
		this.secondaryButton.TabIndex = 1;
		this.secondaryButton.Text = EmbeddedStringTable.GetString(1324672037);
		this.primaryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.primaryButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
		this.primaryButton.Appearance.Options.UseFont = true;
		this.primaryButton.Location = new System.Drawing.Point(24, 13);
		this.primaryButton.Name = EmbeddedStringTable.GetString(1324672017);
		this.primaryButton.Size = new System.Drawing.Size(75, 25);
		this.primaryButton.TabIndex = 0;
		this.primaryButton.Text = EmbeddedStringTable.GetString(1324672029);
		this.thirdButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.thirdButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
		this.thirdButton.Appearance.Options.UseFont = true;
		this.thirdButton.Location = new System.Drawing.Point(186, 13);
		this.thirdButton.Name = EmbeddedStringTable.GetString(1324672009);
		this.thirdButton.Size = new System.Drawing.Size(75, 25);
		this.thirdButton.TabIndex = 2;
		this.thirdButton.Text = EmbeddedStringTable.GetString(1324672503);
		this.contentPanel.Controls.Add(this.tabControl);
		this.contentPanel.Controls.Add(this.sidePicture);
		this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.contentPanel.Location = new System.Drawing.Point(0, 45);
		this.contentPanel.Name = EmbeddedStringTable.GetString(1324672482);
		this.contentPanel.Size = new System.Drawing.Size(615, 364);
		this.contentPanel.TabIndex = 6;
		this.tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.tabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabControl.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
		this.tabControl.Location = new System.Drawing.Point(152, 2);
		this.tabControl.Name = EmbeddedStringTable.GetString(1324672465);
		this.tabControl.PaintStyleName = EmbeddedStringTable.GetString(1324671974);
		this.tabControl.SelectedTabPage = this.firstTabPage;
		this.tabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
		this.tabControl.Size = new System.Drawing.Size(461, 360);
		this.tabControl.TabIndex = 0;
		this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]
		{
			this.firstTabPage,
			this.secondTabPage
		});
		this.tabControl.Tag = EmbeddedStringTable.GetString(1324672478);
		this.firstTabPage.Controls.Add(this.firstPageLabel);
		this.firstTabPage.Name = EmbeddedStringTable.GetString(1324672454);
		this.firstTabPage.Size = new System.Drawing.Size(461, 338);
		this.firstTabPage.Tag = EmbeddedStringTable.GetString(1324672438);
		this.firstTabPage.Text = EmbeddedStringTable.GetString(1324672446);
		this.firstPageLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
		this.firstPageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
		this.firstPageLabel.Location = new System.Drawing.Point(12, 16);
		this.firstPageLabel.Name = EmbeddedStringTable.GetString(1324672428);
		this.firstPageLabel.Size = new System.Drawing.Size(436, 21);
		this.firstPageLabel.TabIndex = 0;
		this.firstPageLabel.Text = EmbeddedStringTable.GetString(1324672412);
		this.secondTabPage.Name = EmbeddedStringTable.GetString(1324672375);
		this.secondTabPage.Size = new System.Drawing.Size(461, 338);
		this.secondTabPage.Tag = EmbeddedStringTable.GetString(1324672356);
		this.secondTabPage.Text = EmbeddedStringTable.GetString(1324672503);
		this.sidePicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		this.sidePicture.Dock = System.Windows.Forms.DockStyle.Left;
		this.sidePicture.Location = new System.Drawing.Point(2, 2);
		this.sidePicture.Name = EmbeddedStringTable.GetString(1324672366);
		this.sidePicture.Size = new System.Drawing.Size(150, 360);
		this.sidePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.sidePicture.TabIndex = 5;
		this.sidePicture.TabStop = false;
		this.headerPanel.Appearance.Options.UseFont = true;
		this.headerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.headerPanel.Controls.Add(this.titleLabel);
		this.headerPanel.Controls.Add(this.countLabel);
		this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.headerPanel.Location = new System.Drawing.Point(0, 0);
		this.headerPanel.Name = EmbeddedStringTable.GetString(1324672349);
		this.headerPanel.Size = new System.Drawing.Size(615, 45);
		this.headerPanel.TabIndex = 1;
		this.headerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.HeaderPanel_Paint);
		this.titleLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
		this.titleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
		this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.titleLabel.Location = new System.Drawing.Point(0, 0);
		this.titleLabel.Name = EmbeddedStringTable.GetString(1324672330);
		this.titleLabel.Padding = new System.Windows.Forms.Padding(15);
		this.titleLabel.Size = new System.Drawing.Size(541, 45);
		this.titleLabel.TabIndex = 4;
		this.titleLabel.Text = EmbeddedStringTable.GetString(1324672290);
		this.countLabel.AllowHtmlString = true;
		this.countLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
		this.countLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
		this.countLabel.Dock = System.Windows.Forms.DockStyle.Right;
		this.countLabel.Location = new System.Drawing.Point(541, 0);
		this.countLabel.Name = EmbeddedStringTable.GetString(1324672285);
		this.countLabel.Size = new System.Drawing.Size(74, 45);
		this.countLabel.TabIndex = 3;
		this.countLabel.Text = EmbeddedStringTable.GetString(1324672753);
		base.ClientSize = new System.Drawing.Size(615, 459);
		base.Controls.Add(this.contentPanel);
		base.Controls.Add(this.headerPanel);
		base.Controls.Add(this.footerPanel);
		this.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324672742), 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		base.Name = EmbeddedStringTable.GetString(1324672707);
		this.Text = EmbeddedStringTable.GetString(1324672694);
		((System.ComponentModel.ISupportInitialize)(this.footerPanel)).EndInit();
		this.footerPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
		this.buttonPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
		this.contentPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
		this.tabControl.ResumeLayout(false);
		this.firstTabPage.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.sidePicture)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.headerPanel)).EndInit();
		this.headerPanel.ResumeLayout(false);
		base.ResumeLayout(false);
	}
    #endregion
}
