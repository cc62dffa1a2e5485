/*
 * A bar-managed control whose designer code docks a three-button tool bar on the left and fills
 * the rest with a ContentPanelControl. The binder constructor hands each button and the content
 * panel to a ControlBinder and keeps the results for the getters. The parameterless constructor
 * leaves those four fields null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

internal sealed class RibbonMainForm : ShortcutHostControl, IFieldGroup, IPanelHost {
	private readonly INodeSource footerPage;
	private readonly INodeSource headerPage;
	private readonly INodeSource bodyPage;
	private readonly ControlBinding cursor;
	private System.ComponentModel.IContainer components;
	private DevExpress.XtraBars.BarManager barManager;
	private DevExpress.XtraBars.Bar toolsBar;
	private DevExpress.XtraBars.BarDockControl barDockControlTop;
	private DevExpress.XtraBars.BarDockControl barDockControlBottom;
	private DevExpress.XtraBars.BarDockControl barDockControlLeft;
	private DevExpress.XtraBars.BarDockControl barDockControlRight;
	private DevExpress.Utils.ImageCollection barImages;
	private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;
	private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
	protected DevExpress.XtraEditors.PanelControl panel;
	private DevExpress.Utils.ImageCollection largeImages;
	private DevExpress.XtraBars.BarButtonItem footerButton;
	private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit;
	private DevExpress.XtraBars.BarButtonItem headerButton;
	private DevExpress.XtraBars.BarButtonItem bodyButton;
	private ContentPanelControl contentPanel;

	public RibbonMainForm() {
		InitializeComponent();
	}

	public RibbonMainForm(ControlBinder binder) {
		InitializeComponent();
		footerPage = binder.BindBarItem(footerButton);
		headerPage = binder.BindBarItem(headerButton);
		bodyPage = binder.BindBarItem(bodyButton);
		cursor = binder.BindField(contentPanel, null);
	}

	protected override System.Drawing.Image GetSessionImage() {
		return ImageResources4.GetBitmap12();
	}

	/// <summary>
	/// Changes only the content panel's font, taking the family by name and the size in points, so
	/// 12 gives a 12-point font; the form's own font keeps its InitializeComponent value.
	/// </summary>
	public void SetColumnWidth(string fontName, int size) {
		contentPanel.Font = new System.Drawing.Font(fontName, (float) size);
	}

	public INodeSource GetFooterPage() {
		return footerPage;
	}

	public INodeSource GetHeaderPage() {
		return headerPage;
	}

	public INodeSource GetBodyPage() {
		return bodyPage;
	}

	public ControlBinding GetCursor() {
		return cursor;
	}

	/// <summary>
	/// Returns the form's own bar manager together with the content panel's, so the base class
	/// receives both.
	/// </summary>
	protected override DevExpress.XtraBars.BarManager[] GetBarManagers() {
		return new DevExpress.XtraBars.BarManager[] {barManager, contentPanel.GetBarManager()};
	}

	/// <summary>
	/// Disposing the components container also disposes the image collections and bar manager,
	/// because they were created with it.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// The panel and the form have layout suspended, and each ISupportInitialize component sits
	/// between BeginInit and EndInit, so its settings take effect together. Button Ids 14, 19 and
	/// 20 stay below MaxItemId 23, and their ImageIndex values 0, 2 and 1 index into barImages.
	/// </summary>
	private void InitializeComponent() {
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonMainForm));
		panel = new DevExpress.XtraEditors.PanelControl();
		contentPanel = new ContentPanelControl();
		largeImages = new DevExpress.Utils.ImageCollection(components);
		barManager = new DevExpress.XtraBars.BarManager(components);
		toolsBar = new DevExpress.XtraBars.Bar();
		footerButton = new DevExpress.XtraBars.BarButtonItem();
		headerButton = new DevExpress.XtraBars.BarButtonItem();
		bodyButton = new DevExpress.XtraBars.BarButtonItem();
		barDockControlTop = new DevExpress.XtraBars.BarDockControl();
		barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
		barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
		barDockControlRight = new DevExpress.XtraBars.BarDockControl();
		barImages = new DevExpress.Utils.ImageCollection(components);
		repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
		repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
		repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
		((System.ComponentModel.ISupportInitialize) (this.panel)).BeginInit();
		this.panel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize) (this.largeImages)).BeginInit();
		((System.ComponentModel.ISupportInitialize) (this.barManager)).BeginInit();
		((System.ComponentModel.ISupportInitialize) (this.barImages)).BeginInit();
		((System.ComponentModel.ISupportInitialize) (this.repositoryItemCheckEdit)).BeginInit();
		((System.ComponentModel.ISupportInitialize) (this.repositoryItemComboBox)).BeginInit();
		((System.ComponentModel.ISupportInitialize) (this.repositoryItemSpinEdit)).BeginInit();
		base.SuspendLayout();
		this.panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.panel.Controls.Add(this.contentPanel);
		this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel.Location = new System.Drawing.Point(0, 31);
		this.panel.Name = EmbeddedStringTable.GetString(1324672482);
		this.panel.Size = new System.Drawing.Size(864, 476);
		this.panel.TabIndex = 0;
		this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.contentPanel.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324672742), 10F);
		this.contentPanel.SetLineNumbersVisible(false);
		this.contentPanel.Location = new System.Drawing.Point(0, 0);
		this.contentPanel.Margin = new System.Windows.Forms.Padding(4);
		this.contentPanel.Name = EmbeddedStringTable.GetString(1324704921);
		this.contentPanel.SetReadOnlyState(false);
		this.contentPanel.SetText(string.Empty);
		this.contentPanel.Size = new System.Drawing.Size(864, 476);
		this.contentPanel.TabIndex = 1;
		this.largeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer) (resources.GetObject(EmbeddedStringTable.GetString(1324648262))));
		this.barManager.AllowCustomization = false;
		this.barManager.AllowQuickCustomization = false;
		this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {this.toolsBar});
		this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
			new DevExpress.XtraBars.BarManagerCategory(EmbeddedStringTable.GetString(1324638347), HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324)))
		});
		this.barManager.DockControls.Add(this.barDockControlTop);
		this.barManager.DockControls.Add(this.barDockControlBottom);
		this.barManager.DockControls.Add(this.barDockControlLeft);
		this.barManager.DockControls.Add(this.barDockControlRight);
		this.barManager.Form = this;
		this.barManager.Images = this.barImages;
		this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {this.footerButton, this.headerButton, this.bodyButton});
		this.barManager.MaxItemId = 23;
		this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit, this.repositoryItemComboBox,
			this.repositoryItemSpinEdit
		});
		this.toolsBar.BarName = EmbeddedStringTable.GetString(1324653504);
		this.toolsBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Left;
		this.toolsBar.DockCol = 0;
		this.toolsBar.DockRow = 0;
		this.toolsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Left;
		this.toolsBar.FloatLocation = new System.Drawing.Point(49, 167);
		this.toolsBar.FloatSize = new System.Drawing.Size(46, 24);
		this.toolsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.footerButton,
				true),
			new DevExpress.XtraBars.LinkPersistInfo(this.headerButton, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.bodyButton)
		});
		this.toolsBar.OptionsBar.AllowQuickCustomization = false;
		this.toolsBar.OptionsBar.DisableClose = true;
		this.toolsBar.OptionsBar.DisableCustomization = true;
		this.toolsBar.OptionsBar.DrawDragBorder = false;
		this.toolsBar.OptionsBar.UseWholeRow = true;
		this.toolsBar.Text = EmbeddedStringTable.GetString(1324653504);
		this.footerButton.Caption = EmbeddedStringTable.GetString(1324659347);
		this.footerButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
		this.footerButton.Id = 14;
		this.footerButton.ImageIndex = 0;
		this.footerButton.Name = EmbeddedStringTable.GetString(1324704901);
		this.headerButton.Caption = EmbeddedStringTable.GetString(1324704885);
		this.headerButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
		this.headerButton.Id = 19;
		this.headerButton.ImageIndex = 2;
		this.headerButton.Name = EmbeddedStringTable.GetString(1324704873);
		this.bodyButton.Caption = EmbeddedStringTable.GetString(1324671563);
		this.bodyButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
		this.bodyButton.Id = 20;
		this.bodyButton.ImageIndex = 1;
		this.bodyButton.Name = EmbeddedStringTable.GetString(1324704860);
		this.barDockControlTop.CausesValidation = false;
		this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
		this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
		this.barDockControlTop.Size = new System.Drawing.Size(864, 31);
		this.barDockControlBottom.CausesValidation = false;
		this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.barDockControlBottom.Location = new System.Drawing.Point(0, 507);
		this.barDockControlBottom.Size = new System.Drawing.Size(864, 0);
		this.barDockControlLeft.CausesValidation = false;
		this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
		this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
		this.barDockControlLeft.Size = new System.Drawing.Size(0, 476);
		this.barDockControlRight.CausesValidation = false;
		this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
		this.barDockControlRight.Location = new System.Drawing.Point(864, 31);
		this.barDockControlRight.Size = new System.Drawing.Size(0, 476);
		this.barImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer) (resources.GetObject(EmbeddedStringTable.GetString(1324653368))));
		this.barImages.Images.SetKeyName(0, EmbeddedStringTable.GetString(1324640225));
		this.barImages.Images.SetKeyName(1, EmbeddedStringTable.GetString(1324640211));
		this.barImages.Images.SetKeyName(2, EmbeddedStringTable.GetString(1324640203));
		this.repositoryItemCheckEdit.AutoHeight = false;
		this.repositoryItemCheckEdit.Name = EmbeddedStringTable.GetString(1324653795);
		this.repositoryItemComboBox.AutoHeight = false;
		this.repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		this.repositoryItemComboBox.ImmediatePopup = true;
		this.repositoryItemComboBox.Name = EmbeddedStringTable.GetString(1324653760);
		this.repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		this.repositoryItemSpinEdit.AutoHeight = false;
		this.repositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		this.repositoryItemSpinEdit.Name = EmbeddedStringTable.GetString(1324704818);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		base.Controls.Add(this.panel);
		base.Controls.Add(this.barDockControlLeft);
		base.Controls.Add(this.barDockControlRight);
		base.Controls.Add(this.barDockControlBottom);
		base.Controls.Add(this.barDockControlTop);
		this.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324672742), 10F);
		base.Name = EmbeddedStringTable.GetString(1324704784);
		base.Size = new System.Drawing.Size(864, 507);
		((System.ComponentModel.ISupportInitialize) (this.panel)).EndInit();
		this.panel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize) (this.largeImages)).EndInit();
		((System.ComponentModel.ISupportInitialize) (this.barManager)).EndInit();
		((System.ComponentModel.ISupportInitialize) (this.barImages)).EndInit();
		((System.ComponentModel.ISupportInitialize) (this.repositoryItemCheckEdit)).EndInit();
		((System.ComponentModel.ISupportInitialize) (this.repositoryItemComboBox)).EndInit();
		((System.ComponentModel.ISupportInitialize) (this.repositoryItemSpinEdit)).EndInit();
		base.ResumeLayout(false);
	}
}
