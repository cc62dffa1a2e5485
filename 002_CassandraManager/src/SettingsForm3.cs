/*
 * Hosts a full-size content editor panel under a fixed toolbar of three buttons. The binder
 * constructor links each button and the editor panel through the ControlBinder and exposes those
 * bindings through getters. The parameterless constructor leaves all four bindings null.
 * GetBarManagers reports both the toolbar's bar manager and the one inside the editor panel.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

internal sealed class SettingsForm3 : ShortcutHostControl, IStatsSource, IPanelHost
{
    public SettingsForm3()
    {
        InitializeComponent();
    }

    public SettingsForm3(ControlBinder binder)
    {
        InitializeComponent();
        // Bindings are made only after InitializeComponent, since the buttons and panel do not
        // exist before it runs.
        firstBinding = binder.BindBarItem(barButtonItem1);
        secondBinding = binder.BindBarItem(barButtonItem4);
        thirdBinding = binder.BindBarItem(barButtonItem8);
        labelBinding = binder.BindField(tbMultiEditorPan, null);
    }

    protected override System.Drawing.Image GetSessionImage() => ImageResources4.GetBitmap02();

    /// <summary>
    /// Replaces the panel's font with a new one of the given family and size, overriding the
    /// 10-point font set in InitializeComponent.
    /// </summary>
    public void SetFont(string familyName, int size) =>
        tbMultiEditorPan.Font = new System.Drawing.Font(familyName, size);

    private readonly INodeSource firstBinding;

    [System.Runtime.CompilerServices.SpecialName]
    public INodeSource GetFirstBinding() => firstBinding;

    private readonly INodeSource secondBinding;

    [System.Runtime.CompilerServices.SpecialName]
    public INodeSource GetSecondBinding() => secondBinding;

    private readonly INodeSource thirdBinding;

    [System.Runtime.CompilerServices.SpecialName]
    public INodeSource GetThirdBinding() => thirdBinding;

    private readonly ControlBinding labelBinding;

    [System.Runtime.CompilerServices.SpecialName]
    public ControlBinding GetLabelBinding() => labelBinding;

    [System.Runtime.CompilerServices.SpecialName]
    protected override DevExpress.XtraBars.BarManager[] GetBarManagers() =>
        new [] { barManager1, tbMultiEditorPan.GetBarManager() };

    /// <summary>
    /// Disposes the designer container, which owns the image collections and bar manager created
    /// with it. The base class then disposes the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout: the top dock control takes 31 pixels and the panel fills the remaining 864 by 476.
    /// The three buttons use image indexes 0, 2 and 1 from imageCollection1.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (RibbonMainForm));
        this.mainPanel = new DevExpress.XtraEditors.PanelControl();
        this.tbMultiEditorPan = new ContentPanelControl();
        this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
        this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
        this.bar1 = new DevExpress.XtraBars.Bar();
        this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
        this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
        this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
        ((System.ComponentModel.ISupportInitialize) (this.mainPanel)).BeginInit();
        this.mainPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize) (this.imageCollection2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize) (this.barManager1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize) (this.imageCollection1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize) (this.repositoryItemCheckEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize) (this.repositoryItemComboBox1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize) (this.repositoryItemSpinEdit1)).BeginInit();
        this.SuspendLayout();
        // 
        // mainPanel
        // 
        this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.mainPanel.Controls.Add(this.tbMultiEditorPan);
        this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mainPanel.Location = new System.Drawing.Point(0, 31);
        this.mainPanel.Name = "panelControl1";
        this.mainPanel.Size = new System.Drawing.Size(864, 476);
        this.mainPanel.TabIndex = 0;
        // 
        // tbMultiEditorPan
        // 
        this.tbMultiEditorPan.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tbMultiEditorPan.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
        this.tbMultiEditorPan.SetLineNumbersVisible(false);
        this.tbMultiEditorPan.Location = new System.Drawing.Point(0, 0);
        this.tbMultiEditorPan.Margin = new System.Windows.Forms.Padding(4);
        this.tbMultiEditorPan.Name = "tbMultiEditorPan";
        this.tbMultiEditorPan.SetReadOnlyState(false);
        this.tbMultiEditorPan.SetText(System.String.Empty);
        this.tbMultiEditorPan.Size = new System.Drawing.Size(864, 476);
        this.tbMultiEditorPan.TabIndex = 1;
        // 
        // imageCollection2
        // 
        this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer) (resources.GetObject("imageCollection2.ImageStream")));
        // 
        // barManager1
        // 
        this.barManager1.AllowCustomization = false;
        this.barManager1.AllowQuickCustomization = false;
        this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
        this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("All", new System.Guid("ae090f8e-d20f-4fb2-a022-9129aa08ed50"))});
        this.barManager1.DockControls.Add(this.barDockControlTop);
        this.barManager1.DockControls.Add(this.barDockControlBottom);
        this.barManager1.DockControls.Add(this.barDockControlLeft);
        this.barManager1.DockControls.Add(this.barDockControlRight);
        this.barManager1.Form = this;
        this.barManager1.Images = this.imageCollection1;
        this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem4,
            this.barButtonItem8});
        this.barManager1.MaxItemId = 23;
        this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemSpinEdit1});
        // 
        // bar1
        // 
        this.bar1.BarName = "Tools";
        this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
        this.bar1.DockCol = 0;
        this.bar1.DockRow = 0;
        this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        this.bar1.FloatLocation = new System.Drawing.Point(49, 167);
        this.bar1.FloatSize = new System.Drawing.Size(46, 24);
        this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem8)});
        this.bar1.OptionsBar.AllowQuickCustomization = false;
        this.bar1.OptionsBar.DisableClose = true;
        this.bar1.OptionsBar.DisableCustomization = true;
        this.bar1.OptionsBar.DrawDragBorder = false;
        this.bar1.OptionsBar.UseWholeRow = true;
        this.bar1.Text = "Tools";
        // 
        // barButtonItem1
        // 
        this.barButtonItem1.Caption = "Restore layout";
        this.barButtonItem1.CategoryGuid = new System.Guid("ae090f8e-d20f-4fb2-a022-9129aa08ed50");
        this.barButtonItem1.Id = 14;
        this.barButtonItem1.ImageIndex = 0;
        this.barButtonItem1.Name = "barButtonItem1";
        // 
        // barButtonItem4
        // 
        this.barButtonItem4.Caption = "Match columns";
        this.barButtonItem4.CategoryGuid = new System.Guid("ae090f8e-d20f-4fb2-a022-9129aa08ed50");
        this.barButtonItem4.Id = 19;
        this.barButtonItem4.ImageIndex = 2;
        this.barButtonItem4.Name = "barButtonItem4";
        // 
        // barButtonItem8
        // 
        this.barButtonItem8.Caption = "Interpret all queries";
        this.barButtonItem8.CategoryGuid = new System.Guid("ae090f8e-d20f-4fb2-a022-9129aa08ed50");
        this.barButtonItem8.Id = 20;
        this.barButtonItem8.ImageIndex = 1;
        this.barButtonItem8.Name = "barButtonItem8";
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
        this.barDockControlTop.Size = new System.Drawing.Size(864, 31);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControlBottom.Location = new System.Drawing.Point(0, 507);
        this.barDockControlBottom.Size = new System.Drawing.Size(864, 0);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
        this.barDockControlLeft.Size = new System.Drawing.Size(0, 476);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControlRight.Location = new System.Drawing.Point(864, 31);
        this.barDockControlRight.Size = new System.Drawing.Size(0, 476);
        // 
        // imageCollection1
        // 
        this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer) (resources.GetObject("imageCollection1.ImageStream")));
        this.imageCollection1.Images.SetKeyName(0, "Undo_16x16.png");
        this.imageCollection1.Images.SetKeyName(1, "Sort_ByTwoFields_16x16.png");
        this.imageCollection1.Images.SetKeyName(2, "Sort_ByTwoFieldsV_16x16.png");
        // 
        // repositoryItemCheckEdit1
        // 
        this.repositoryItemCheckEdit1.AutoHeight = false;
        this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
        // 
        // repositoryItemComboBox1
        // 
        this.repositoryItemComboBox1.AutoHeight = false;
        this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemComboBox1.ImmediatePopup = true;
        this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
        this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        // 
        // repositoryItemSpinEdit1
        // 
        this.repositoryItemSpinEdit1.AutoHeight = false;
        this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
        // 
        // SettingsForm3
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.mainPanel);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
        this.Name = "SettingsForm3";
        this.Size = new System.Drawing.Size(864, 507);
        ((System.ComponentModel.ISupportInitialize) (this.mainPanel)).EndInit();
        this.mainPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize) (this.imageCollection2)).EndInit();
        ((System.ComponentModel.ISupportInitialize) (this.barManager1)).EndInit();
        ((System.ComponentModel.ISupportInitialize) (this.imageCollection1)).EndInit();
        ((System.ComponentModel.ISupportInitialize) (this.repositoryItemCheckEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize) (this.repositoryItemComboBox1)).EndInit();
        ((System.ComponentModel.ISupportInitialize) (this.repositoryItemSpinEdit1)).EndInit();
        this.ResumeLayout(false);
    }
    private System.ComponentModel.IContainer components = null;

    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.Utils.ImageCollection imageCollection1;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;

    protected DevExpress.XtraEditors.PanelControl mainPanel;
    
    private DevExpress.Utils.ImageCollection imageCollection2;

    private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
    private DevExpress.XtraBars.BarButtonItem barButtonItem4;
    private DevExpress.XtraBars.BarButtonItem barButtonItem8;
    private ContentPanelControl tbMultiEditorPan;
}
