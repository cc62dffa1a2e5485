/*
 * A DevExpress user control that hosts a tab control with blank, editor and table pages, plus a
 * top bar holding header and footer buttons. The binder-taking constructor hands the grid, the two
 * bar buttons and the content panel to a ControlBinder, and keeps what it returns for the getters.
 * On the table page, ShowLoadPrompt and ShowMessage switch between a load prompt, a red error
 * panel and the grid. Tab switches made by the user raise the selectedTabChanged handlers, while
 * switches made through SetSelectedTab are kept silent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

internal sealed class PageView : ShortcutHostControl, IMainView, IPanelHost {
    private readonly INodeSource header;

    private readonly INodeSource footer;

    private readonly INodeSource primaryView;

    private readonly INodeSource secondaryView;

    private readonly INumericBinding navigator;

    private readonly ControlBinding toolbar;

    /// <summary>
    /// Only stored and returned through the IMainView selection members; nothing else in this
    /// control reads it.
    /// </summary>
    private SelectionInfo selection;

    private ClosedHandler selectedTabChanged;

    /// <summary>
    /// True only while SetSelectedTab changes the page, so OnSelectedPageChanged skips the handlers
    /// for changes made in code.
    /// </summary>
    private bool suppressTabChanged;

    private System.ComponentModel.IContainer components;

    private DevExpress.XtraBars.BarManager barManager;

    private DevExpress.XtraBars.Bar mainBar;

    private DevExpress.XtraBars.BarDockControl barDockControlTop;

    private DevExpress.XtraBars.BarDockControl barDockControlBottom;

    private DevExpress.XtraBars.BarDockControl barDockControlLeft;

    private DevExpress.XtraBars.BarDockControl barDockControlRight;

    private DevExpress.Utils.ImageCollection barImages;

    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox;

    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;

    protected DevExpress.XtraEditors.PanelControl MainPanel;

    private DevExpress.Utils.ImageCollection tabImages;

    private DevExpress.XtraBars.BarButtonItem barButtonItem1;

    private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit;

    private DevExpress.XtraBars.BarButtonItem barButtonItem2;

    private DevExpress.XtraBars.BarButtonItem barButtonItem3;

    private DevExpress.XtraTab.XtraTabControl tabControl;

    private DevExpress.XtraTab.XtraTabPage editorPage;

    private ContentPanelControl contentPanel;

    private DevExpress.XtraTab.XtraTabPage tablePage;

    private DevExpress.XtraEditors.PanelControl errorPanel;

    private PictureBox errorPicture;

    private LabelControl errorLabel;

    private DevExpress.XtraEditors.PanelControl loadPanel;

    private DevExpress.XtraEditors.SimpleButton loadButton;

    private DevExpress.XtraEditors.LabelControl loadLabel;

    private DataTableEditor tableEditor;

    private DevExpress.XtraBars.BarButtonItem footerButton;

    private DevExpress.XtraBars.BarEditItem pageSizeItem;

    private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit pageSizeSpinEdit;

    private DevExpress.XtraBars.BarButtonItem headerButton;

    private XtraTabPage blankPage;

    /// <summary>
    /// Builds the controls only; header, footer and toolbar stay null because no binder is given.
    /// </summary>
    public PageView() {
        InitializeComponent();
    }

    /// <summary>
    /// InitializeComponent must run first, since the binder receives controls it creates. Hiding
    /// both panels afterwards leaves the grid visible on the table page.
    /// </summary>
    public PageView(ControlBinder binder) {
        InitializeComponent();
        tableEditor.BindCommandProvider(binder);
        header = binder.BindBarItem(headerButton);
        footer = binder.BindBarItem(footerButton);
        toolbar = binder.BindField(contentPanel, null);

        loadPanel.Visible = false;
        errorPanel.Visible = false;
    }

    public void ShowLoadPrompt() {
        errorPanel.Visible = false;
        tableEditor.Visible = false;
        loadPanel.Visible = true;
    }

    /// <summary>
    /// An empty message shows the grid and hides the error panel; any other value, null included,
    /// hides the grid and shows the error panel with that text.
    /// </summary>
    public void ShowMessage(string message) {
        loadPanel.Visible = false;
        errorLabel.Text = message;
        tableEditor.Visible = message == string.Empty;
        errorPanel.Visible = message != string.Empty;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public INodeSource GetHeader() {
        return header;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public INodeSource GetFooter() {
        return footer;
    }

    protected override System.Drawing.Image GetSessionImage() {
        return ImageResources4.GetBitmap22();
    }

    private void OnSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
        if (!suppressTabChanged) {
            selectedTabChanged?.Invoke();
        }
    }

    private void OnLoadButtonClick(object sender, EventArgs e) {
        GetPrimaryView().Execute();
    }

    public INodeSource GetPrimaryView() {
        return primaryView;
    }

    public INodeSource GetSecondaryView() {
        return secondaryView;
    }

    public INumericBinding GetNavigator() {
        return navigator;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ControlBinding GetToolbar() {
        return toolbar;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IGridView GetMenu() {
        return tableEditor;
    }

    SelectionInfo IMainView.GetSelection() {
        return selection;
    }

    void IMainView.SetSelection(SelectionInfo value) {
        selection = value;
    }

    void IMainView.AddClickHandler(ShutdownHandler2 handler) {
    }

    void IMainView.RemoveClickHandler(ShutdownHandler2 handler) {
    }

    /// <summary>
    /// The blank page, or no selection at all, also maps to Editor.
    /// </summary>
    public ModeNew GetSelectedTab() {
        if (tabControl.SelectedTabPage == editorPage) {
            return ModeNew.Editor;
        }

        if (tabControl.SelectedTabPage == tablePage) {
            return ModeNew.Table;
        }

        return ModeNew.Editor;
    }

    /// <summary>
    /// Only Editor and Table are accepted. If the page is already selected nothing happens;
    /// otherwise the flag is set around the assignment, and the finally block clears it even if the
    /// setter throws.
    /// </summary>
    public void SetSelectedTab(ModeNew mode) {
        XtraTabPage page;

        switch (mode) {
        case ModeNew.Editor :
            page = editorPage;
            break;

        case ModeNew.Table :
            page = tablePage;
            break;

        default :
            throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324688099));
        }

        if (tabControl.SelectedTabPage != page) {
            suppressTabChanged = true;

            try {
                tabControl.SelectedTabPage = page;
            } finally {
                suppressTabChanged = false;
            }
        }
    }

    /// <summary>
    /// A lock-free update: reads the list, builds the combined delegate and publishes it with
    /// CompareExchange. If another thread changed the field in between, it retries with the newer
    /// value, so no handler added concurrently is lost.
    /// </summary>
    public void AddChangeHandler(ClosedHandler handler) {
        ClosedHandler current = selectedTabChanged;

        ClosedHandler expected;
        do {
            expected = current;

            ClosedHandler combined = (ClosedHandler) Delegate.Combine(expected, handler);
            current = System.Threading.Interlocked.CompareExchange(ref selectedTabChanged, combined, expected);
        } while (current != expected);
    }

    /// <summary>
    /// Same retry loop as AddChangeHandler; removing a handler that was never added leaves the list
    /// as it was.
    /// </summary>
    public void RemoveChangeHandler(ClosedHandler handler) {
        ClosedHandler current = selectedTabChanged;

        ClosedHandler expected;
        do {
            expected = current;

            ClosedHandler remaining = (ClosedHandler) Delegate.Remove(expected, handler);
            current = System.Threading.Interlocked.CompareExchange(ref selectedTabChanged, remaining, expected);
        } while (current != expected);
    }

    /// <summary>
    /// Hands the base class this control's own bar manager together with those of the content panel
    /// and the grid.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    protected override DevExpress.XtraBars.BarManager[] GetBarManagers() {
        return new DevExpress.XtraBars.BarManager [] {
            barManager,
            contentPanel.GetBarManager(),
            tableEditor.GetBarManager()
        };
    }

    /// <summary>
    /// components owns the image collections and the bar manager, which were created with it as
    /// their container.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Each control gets BeginInit and SuspendLayout before its properties are set, and EndInit and
    /// ResumeLayout after. The tab pages are added in blank, editor, table order, with the editor
    /// page selected. The page-size spin edit accepts whole numbers from 1 to 10,000,000. MaxItemId
    /// 26 is one above the highest item Id in use, which is 25.
    /// </summary>
    private void InitializeComponent() {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (PageView));
        MainPanel = new DevExpress.XtraEditors.PanelControl();
        tabControl = new DevExpress.XtraTab.XtraTabControl();
        editorPage = new DevExpress.XtraTab.XtraTabPage();
        contentPanel = new ContentPanelControl();
        blankPage = new DevExpress.XtraTab.XtraTabPage();
        tablePage = new DevExpress.XtraTab.XtraTabPage();
        errorPanel = new DevExpress.XtraEditors.PanelControl();
        errorPicture = new PictureBox();
        errorLabel = new LabelControl();
        loadPanel = new DevExpress.XtraEditors.PanelControl();
        loadButton = new DevExpress.XtraEditors.SimpleButton();
        loadLabel = new DevExpress.XtraEditors.LabelControl();
        tableEditor = new DataTableEditor();
        tabImages = new DevExpress.Utils.ImageCollection(components);
        barManager = new DevExpress.XtraBars.BarManager(components);
        mainBar = new DevExpress.XtraBars.Bar();
        headerButton = new DevExpress.XtraBars.BarButtonItem();
        footerButton = new DevExpress.XtraBars.BarButtonItem();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        barImages = new DevExpress.Utils.ImageCollection(components);
        barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
        barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
        barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
        pageSizeItem = new DevExpress.XtraBars.BarEditItem();
        pageSizeSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
        repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
        ((System.ComponentModel.ISupportInitialize) (MainPanel)).BeginInit();
        MainPanel.SuspendLayout();

        ((System.ComponentModel.ISupportInitialize) (tabControl)).BeginInit();
        tabControl.SuspendLayout();

        editorPage.SuspendLayout();

        tablePage.SuspendLayout();

        ((System.ComponentModel.ISupportInitialize) (errorPanel)).BeginInit();
        errorPanel.SuspendLayout();

        ((System.ComponentModel.ISupportInitialize) (errorPicture)).BeginInit();

        ((System.ComponentModel.ISupportInitialize) (loadPanel)).BeginInit();
        loadPanel.SuspendLayout();

        ((System.ComponentModel.ISupportInitialize) (tabImages)).BeginInit();

        ((System.ComponentModel.ISupportInitialize) (barManager)).BeginInit();

        ((System.ComponentModel.ISupportInitialize) (barImages)).BeginInit();

        ((System.ComponentModel.ISupportInitialize) (pageSizeSpinEdit)).BeginInit();

        ((System.ComponentModel.ISupportInitialize) (repositoryItemCheckEdit)).BeginInit();

        ((System.ComponentModel.ISupportInitialize) (repositoryItemComboBox)).BeginInit();

        ((System.ComponentModel.ISupportInitialize) (repositoryItemSpinEdit)).BeginInit();

        SuspendLayout();

        MainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        MainPanel.Controls.Add(tabControl);
        MainPanel.Dock = DockStyle.Fill;
        MainPanel.Location = new Point(0, 26);
        MainPanel.Name = EmbeddedStringTable.GetString(1324672482);
        MainPanel.Size = new Size(864, 481);
        MainPanel.TabIndex = 0;

        tabControl.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        tabControl.Appearance.Options.UseFont = true;
        tabControl.AppearancePage.Header.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        tabControl.AppearancePage.Header.Options.UseFont = true;
        tabControl.AppearancePage.HeaderActive.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        tabControl.AppearancePage.HeaderActive.Options.UseFont = true;
        tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        tabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        tabControl.Dock = DockStyle.Fill;
        tabControl.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Always;
        tabControl.Location = new Point(0, 0);
        tabControl.Name = EmbeddedStringTable.GetString(1324648808);
        tabControl.PaintStyleName = EmbeddedStringTable.GetString(1324638399);
        tabControl.SelectedTabPage = editorPage;
        tabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
        tabControl.Size = new Size(864, 481);
        tabControl.TabIndex = 4;
        tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage [] {
            blankPage,
            editorPage,
            tablePage
        });
        tabControl.SelectedPageChanged += OnSelectedPageChanged;

        editorPage.Controls.Add(contentPanel);
        editorPage.Name = EmbeddedStringTable.GetString(1324688108);
        editorPage.Size = new Size(856, 450);
        editorPage.Text = EmbeddedStringTable.GetString(1324729855);

        contentPanel.Dock = DockStyle.Fill;
        contentPanel.Font = new Font(EmbeddedStringTable.GetString(1324672742), 10F);
        contentPanel.SetLineNumbersVisible(false);
        contentPanel.Location = new Point(0, 0);
        contentPanel.Margin = new Padding(4);
        contentPanel.Name = EmbeddedStringTable.GetString(1324704921);
        contentPanel.SetReadOnlyState(false);
        contentPanel.SetText(string.Empty);
        contentPanel.Size = new Size(856, 450);
        contentPanel.TabIndex = 2;

        blankPage.Name = EmbeddedStringTable.GetString(1324688088);
        blankPage.Size = new Size(856, 450);
        blankPage.Text = EmbeddedStringTable.GetString(1324688079);

        tablePage.Controls.Add(errorPanel);
        tablePage.Controls.Add(loadPanel);
        tablePage.Controls.Add(tableEditor);
        tablePage.Name = EmbeddedStringTable.GetString(1324710906);
        tablePage.Size = new Size(856, 450);
        tablePage.Text = EmbeddedStringTable.GetString(1324669952);

        errorPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        errorPanel.Controls.Add(errorPicture);
        errorPanel.Controls.Add(errorLabel);
        errorPanel.Dock = DockStyle.Top;
        errorPanel.Location = new Point(0, 0);
        errorPanel.Name = EmbeddedStringTable.GetString(1324688035);
        errorPanel.Size = new Size(856, 150);
        errorPanel.TabIndex = 8;

        errorPicture.Image = ImageResources4.GetBitmap10();
        errorPicture.Location = new Point(15, 15);
        errorPicture.Name = EmbeddedStringTable.GetString(1324688021);
        errorPicture.Size = new Size(32, 32);
        errorPicture.SizeMode = PictureBoxSizeMode.AutoSize;
        errorPicture.TabIndex = 8;
        errorPicture.TabStop = false;

        errorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        errorLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        errorLabel.Appearance.ForeColor = Color.Red;
        errorLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        errorLabel.LineStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        errorLabel.Location = new Point(60, 15);
        errorLabel.Name = EmbeddedStringTable.GetString(1324688007);
        errorLabel.Size = new Size(782, 32);
        errorLabel.TabIndex = 7;
        errorLabel.Text = EmbeddedStringTable.GetString(1324642582);

        loadPanel.Anchor = AnchorStyles.None;
        loadPanel.Controls.Add(loadButton);
        loadPanel.Controls.Add(loadLabel);
        loadPanel.Location = new Point(236, 160);
        loadPanel.Name = EmbeddedStringTable.GetString(1324645194);
        loadPanel.Size = new Size(264, 100);
        loadPanel.TabIndex = 6;

        loadButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
        loadButton.Appearance.Options.UseFont = true;
        loadButton.Location = new Point(95, 60);
        loadButton.Name = EmbeddedStringTable.GetString(1324671581);
        loadButton.Size = new Size(75, 25);
        loadButton.TabIndex = 1;
        loadButton.Text = EmbeddedStringTable.GetString(1324671563);
        loadButton.Click += OnLoadButtonClick;

        loadLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F, FontStyle.Bold);
        loadLabel.Location = new Point(85, 20);
        loadLabel.Name = EmbeddedStringTable.GetString(1324710827);
        loadLabel.Size = new Size(96, 16);
        loadLabel.TabIndex = 0;
        loadLabel.Text = EmbeddedStringTable.GetString(1324687993);

        tableEditor.SetMultiSelect(false);
        tableEditor.Dock = DockStyle.Fill;
        tableEditor.Font = new Font(EmbeddedStringTable.GetString(1324672742), 10F);
        tableEditor.Location = new Point(0, 0);
        tableEditor.Name = EmbeddedStringTable.GetString(1324687983);
        tableEditor.Size = new Size(856, 450);
        tableEditor.TabIndex = 0;

        tabImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer) resources.GetObject(EmbeddedStringTable.GetString(1324648262));

        barManager.AllowCustomization = false;
        barManager.AllowQuickCustomization = false;
        barManager.Bars.AddRange(new DevExpress.XtraBars.Bar [] {
            mainBar
        });
        barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory [] {
            new DevExpress.XtraBars.BarManagerCategory(EmbeddedStringTable.GetString(1324638347), HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324)))
        });
        barManager.DockControls.Add(barDockControlTop);
        barManager.DockControls.Add(barDockControlBottom);
        barManager.DockControls.Add(barDockControlLeft);
        barManager.DockControls.Add(barDockControlRight);
        barManager.Form = this;
        barManager.Images = barImages;
        barManager.Items.AddRange(new DevExpress.XtraBars.BarItem [] {
            barButtonItem1,
            barButtonItem2,
            barButtonItem3,
            footerButton,
            pageSizeItem,
            headerButton
        });
        barManager.MaxItemId = 26;
        barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemCheckEdit,
            repositoryItemComboBox,
            repositoryItemSpinEdit,
            pageSizeSpinEdit});

        mainBar.BarName = EmbeddedStringTable.GetString(1324653504);
        mainBar.CanDockStyle = BarCanDockStyle.Top;
        mainBar.DockCol = 0;
        mainBar.DockRow = 0;
        mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        mainBar.FloatLocation = new Point(49, 167);
        mainBar.FloatSize = new Size(46, 24);
        mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo [] {
            new DevExpress.XtraBars.LinkPersistInfo(headerButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(footerButton)
        });
        mainBar.OptionsBar.AllowQuickCustomization = false;
        mainBar.OptionsBar.DisableClose = true;
        mainBar.OptionsBar.DisableCustomization = true;
        mainBar.OptionsBar.DrawDragBorder = false;
        mainBar.OptionsBar.UseWholeRow = true;
        mainBar.Text = EmbeddedStringTable.GetString(1324653504);

        headerButton.Caption = EmbeddedStringTable.GetString(1324687962);
        headerButton.Id = 25;
        headerButton.ImageIndex = 4;
        headerButton.Name = EmbeddedStringTable.GetString(1324653415);

        footerButton.Caption = EmbeddedStringTable.GetString(1324638545);
        footerButton.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        footerButton.Id = 23;
        footerButton.ImageIndex = 3;
        footerButton.Name = EmbeddedStringTable.GetString(1324653386);

        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new Point(0, 0);
        barDockControlTop.Size = new Size(864, 26);

        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new Point(0, 507);
        barDockControlBottom.Size = new Size(864, 0);

        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new Point(0, 26);
        barDockControlLeft.Size = new Size(0, 481);

        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new Point(864, 26);
        barDockControlRight.Size = new Size(0, 481);

        barImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer) resources.GetObject(EmbeddedStringTable.GetString(1324653368));
        barImages.Images.SetKeyName(0, EmbeddedStringTable.GetString(1324640225));
        barImages.Images.SetKeyName(1, EmbeddedStringTable.GetString(1324640211));
        barImages.Images.SetKeyName(2, EmbeddedStringTable.GetString(1324640203));
        barImages.Images.SetKeyName(3, EmbeddedStringTable.GetString(1324649980));
        barImages.Images.SetKeyName(4, EmbeddedStringTable.GetString(1324653331));

        barButtonItem1.Caption = EmbeddedStringTable.GetString(1324659347);
        barButtonItem1.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        barButtonItem1.Id = 14;
        barButtonItem1.ImageIndex = 0;
        barButtonItem1.Name = EmbeddedStringTable.GetString(1324704901);

        barButtonItem2.Caption = EmbeddedStringTable.GetString(1324704885);
        barButtonItem2.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        barButtonItem2.Id = 19;
        barButtonItem2.ImageIndex = 2;
        barButtonItem2.Name = EmbeddedStringTable.GetString(1324704873);

        barButtonItem3.Caption = EmbeddedStringTable.GetString(1324671563);
        barButtonItem3.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324638324));
        barButtonItem3.Id = 20;
        barButtonItem3.ImageIndex = 1;
        barButtonItem3.Name = EmbeddedStringTable.GetString(1324704860);

        pageSizeItem.Caption = EmbeddedStringTable.GetString(1324729472);
        pageSizeItem.Edit = pageSizeSpinEdit;
        pageSizeItem.Id = 24;
        pageSizeItem.Name = EmbeddedStringTable.GetString(1324687950);
        pageSizeItem.PaintStyle = BarItemPaintStyle.Caption;
        pageSizeItem.Width = 71;

        pageSizeSpinEdit.AutoHeight = false;
        pageSizeSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton [] {
            new DevExpress.XtraEditors.Controls.EditorButton()
        });
        pageSizeSpinEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        pageSizeSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        pageSizeSpinEdit.IsFloatValue = false;
        pageSizeSpinEdit.Mask.EditMask = EmbeddedStringTable.GetString(1324687904);
        pageSizeSpinEdit.MaxValue = new decimal(new int[] {
            10000000,
            0,
            0,
            0
        });
        pageSizeSpinEdit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0
        });
        pageSizeSpinEdit.Name = EmbeddedStringTable.GetString(1324687914);

        repositoryItemCheckEdit.AutoHeight = false;
        repositoryItemCheckEdit.Name = EmbeddedStringTable.GetString(1324653795);

        repositoryItemComboBox.AutoHeight = false;
        repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton [] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
        });
        repositoryItemComboBox.ImmediatePopup = true;
        repositoryItemComboBox.Name = EmbeddedStringTable.GetString(1324653760);
        repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

        repositoryItemSpinEdit.AutoHeight = false;
        repositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton [] {
            new DevExpress.XtraEditors.Controls.EditorButton()
        });
        repositoryItemSpinEdit.Name = EmbeddedStringTable.GetString(1324704818);

        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(MainPanel);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Font = new Font(EmbeddedStringTable.GetString(1324672742), 10F);
        Name = EmbeddedStringTable.GetString(1324687880);
        Size = new Size(864, 507);
        ((System.ComponentModel.ISupportInitialize) (MainPanel)).EndInit();
        MainPanel.ResumeLayout(false);

        ((System.ComponentModel.ISupportInitialize) (tabControl)).EndInit();
        tabControl.ResumeLayout(false);

        editorPage.ResumeLayout(false);

        tablePage.ResumeLayout(false);

        ((System.ComponentModel.ISupportInitialize) (errorPanel)).EndInit();
        errorPanel.ResumeLayout(false);

        errorPanel.PerformLayout();

        ((System.ComponentModel.ISupportInitialize) (errorPicture)).EndInit();

        ((System.ComponentModel.ISupportInitialize) (loadPanel)).EndInit();
        loadPanel.ResumeLayout(false);

        loadPanel.PerformLayout();

        ((System.ComponentModel.ISupportInitialize) (tabImages)).EndInit();

        ((System.ComponentModel.ISupportInitialize) (barManager)).EndInit();

        ((System.ComponentModel.ISupportInitialize) (barImages)).EndInit();

        ((System.ComponentModel.ISupportInitialize) (pageSizeSpinEdit)).EndInit();

        ((System.ComponentModel.ISupportInitialize) (repositoryItemCheckEdit)).EndInit();

        ((System.ComponentModel.ISupportInitialize) (repositoryItemComboBox)).EndInit();

        ((System.ComponentModel.ISupportInitialize) (repositoryItemSpinEdit)).EndInit();

        ResumeLayout(false);
    }
}
