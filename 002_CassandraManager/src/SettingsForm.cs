/*
 * A WinForms user control stacks two full-size panels in one container: an options page with check
 * boxes, a backup-file picker and a cancel button, and a progress page with a read-only output
 * view. The binding constructor passes each bar item, button, combo and check box to a
 * ControlBinder and keeps the handle it returns. The Get accessors expose those handles one each.
 * ApplyTheme decides which page is visible, and SetPanelVisible appends log text to the output
 * view, re-posting itself to the UI thread when called from another thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

internal sealed class SettingsForm : ShortcutHostControl, IWorkspace, IPanelHost
{
	private readonly INodeSource abortInstallationNode;

	private readonly INodeSource proceedOkNode;

	private readonly INodeSource cancelWizardNode;

	private readonly INodeSource startInstallationNode;

	private readonly IStringListStore backupFileStore;

	private readonly CheckBinding backupProxyBinding;

	private readonly CheckBinding savePasswordBinding;

	private readonly CheckBinding devModeBinding;

	private readonly CheckBinding samCoreBinding;

	private readonly CheckBinding backupComponentsBinding;

	private readonly CheckBinding masterServicesBinding;

	private readonly CheckBinding storageManagementBinding;

	private readonly CheckBinding coreComponentsBinding;

	private readonly CheckBinding sysTrayManagerBinding;

	private IContainer components;

	private BarManager barManager;

	private Bar toolsBar;

	private BarDockControl barDockControlTop;

	private BarDockControl barDockControlBottom;

	private BarDockControl barDockControlLeft;

	private BarDockControl barDockControlRight;

	private ImageCollection barImages;

	private RepositoryItemComboBox repositoryVersions;

	private RepositoryItemCheckEdit repositoryCheckEdit;

	protected PanelControl MainPanel;

	private ImageCollection extraImages;

	private RepositoryItemSpinEdit repositorySpinEdit;

	private PanelControl frontPanel;

	private SeparatorLine headerSeparator;

	private RotatingTipControl headerTip;

	private GroupControl optionsGroup;

	private CheckEdit sysTrayManagerCheck;

	private CheckEdit coreComponentsCheck;

	private CheckEdit storageManagementCheck;

	private CheckEdit masterServicesCheck;

	private CheckEdit backupComponentsCheck;

	private CheckEdit samCoreCheck;

	private GroupControl backupGroup;

	private CheckEdit backupProxyCheck;

	private LabelControl backupFileLabel;

	public ComboBoxEdit FilePathEdit;

	private SimpleButton browseBackupButton;

	private BarButtonItem startInstallationItem;

	private BarButtonItem abortInstallationItem;

	private BarButtonItem proceedOkItem;

	private SimpleButton cancelWizardButton;

	private SaveFileDialog backupFileDialog;

	private PanelControl progressPanel;

	private OutputView outputView;

	private LabelControl progressLabel;

	private SeparatorLine progressSeparator;

	private RotatingTipControl progressTip;

	private GroupControl connectionGroup;

	private CheckEdit savePasswordCheck;

	private CheckEdit devModeCheck;

	private LabelControl backupInfoLabel;

	/// <summary>
	/// Builds the controls only: the binding fields stay null, so every Get accessor returns null,
	/// and ApplyTheme is never called to pick a page.
	/// </summary>
	public SettingsForm()
	{
		InitializeComponent();
	}

	public SettingsForm(ControlBinder componentBuilder)
	{
		// Must run before the Bind calls, because they receive the control fields it creates.
		InitializeComponent();
		abortInstallationNode = componentBuilder.BindBarItem(abortInstallationItem);
		cancelWizardNode = componentBuilder.BindSimpleButton(cancelWizardButton);
		proceedOkNode = componentBuilder.BindBarItem(proceedOkItem);
		startInstallationNode = componentBuilder.BindBarItem(startInstallationItem);
		backupFileStore = componentBuilder.BindCombo(FilePathEdit, null);
		backupProxyBinding = componentBuilder.BindCheck(backupProxyCheck, null);
		savePasswordBinding = componentBuilder.BindCheck(savePasswordCheck, null);
		devModeBinding = componentBuilder.BindCheck(devModeCheck, null);
		samCoreBinding = componentBuilder.BindCheck(samCoreCheck, null);
		backupComponentsBinding = componentBuilder.BindCheck(backupComponentsCheck, null);
		masterServicesBinding = componentBuilder.BindCheck(masterServicesCheck, null);
		storageManagementBinding = componentBuilder.BindCheck(storageManagementCheck, null);
		coreComponentsBinding = componentBuilder.BindCheck(coreComponentsCheck, null);
		sysTrayManagerBinding = componentBuilder.BindCheck(sysTrayManagerCheck, null);
		// Starts on the options page; the progress page stays hidden until
		// ApplyTheme(PanelView.Progress) is called.
		ApplyTheme(PanelView.Options);
	}

	protected override Image GetSessionImage()
	{
		return ImageResources4.GetBitmap05();
	}

	/// <summary>
	/// Hides the inherited Layout member and does no layout work; it only empties the output view.
	/// </summary>
	public new void Layout()
	{
		outputView.ClearOutput();
	}

	public void SetPanelVisible(string text, bool adjustPosition)
	{
		// From a worker thread, BeginInvoke queues this same method with the same arguments on the
		// UI thread and returns at once, so the text appears later.
		if (InvokeRequired)
		{
			BeginInvoke(new LogMessageHandler(SetPanelVisible), text, adjustPosition);
		}
		else
		{
			// The flag picks the append style. For example, ("Done", true) goes through
			// AppendPrimary, and ("Done", false) goes through Append.
			if (!adjustPosition)
			{
				outputView.Append(text);
			}
			else
			{
				outputView.AppendPrimary(text);
			}

			// Scrolling after every append keeps the newest line in view.
			outputView.ScrollToEnd();
		}
	}

	public void ResetLayout()
	{
	}

	public void ApplyTheme(PanelView view)
	{
		// Any other PanelView value leaves both panels as they are.
		switch (view)
		{
		case PanelView.Options:
			frontPanel.Visible = true;
			progressPanel.Visible = false;
			break;
		case PanelView.Progress:
			frontPanel.Visible = false;
			progressPanel.Visible = true;
			break;
		}
	}

	private void OnBrowseBackupClick(object sender, EventArgs e)
	{
		// Cancelling the dialog leaves the combo text unchanged. The dialog's filter limits
		// choices to .bck and .bup files.
		if (backupFileDialog.ShowDialog() == DialogResult.OK)
		{
			FilePathEdit.Text = backupFileDialog.FileName;
		}
	}

	/// <summary>
	/// The accessor names do not describe what they return. GetHeader returns the abort bar item,
	/// GetFooter the OK item, GetStatusBar the Cancel Wizard button, and GetPanels the start item.
	/// </summary>
	public INodeSource GetHeader()
	{
		return abortInstallationNode;
	}

	public INodeSource GetFooter()
	{
		return proceedOkNode;
	}

	public INodeSource GetStatusBar()
	{
		return cancelWizardNode;
	}

	public INodeSource GetPanels()
	{
		return startInstallationNode;
	}

	public IStringListStore GetSettings()
	{
		return backupFileStore;
	}

	/// <summary>
	/// The check bindings also map by position. MainPane is backup proxy, LeftPane is save
	/// password, RightPane is developer mode, BottomPane is SAM core, TopPane is backup components,
	/// Ribbon is master services, StatusArea is storage management, FilterArea is core components,
	/// and CommandBar is SysTray.
	/// </summary>
	public CheckBinding GetMainPane()
	{
		return backupProxyBinding;
	}

	public CheckBinding GetLeftPane()
	{
		return savePasswordBinding;
	}

	public CheckBinding GetRightPane()
	{
		return devModeBinding;
	}

	public CheckBinding GetBottomPane()
	{
		return samCoreBinding;
	}

	public CheckBinding GetTopPane()
	{
		return backupComponentsBinding;
	}

	public CheckBinding GetRibbon()
	{
		return masterServicesBinding;
	}

	public CheckBinding GetStatusArea()
	{
		return storageManagementBinding;
	}

	public CheckBinding GetFilterArea()
	{
		return coreComponentsBinding;
	}

	public CheckBinding GetCommandBar()
	{
		return sysTrayManagerBinding;
	}

	protected override BarManager[] GetBarManagers()
	{
		return new BarManager[1] { barManager };
	}

	protected override void Dispose(bool disposing)
	{
		// The components container owns the bar manager and both image collections, so they are
		// disposed with this control.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Both pages are docked Fill inside MainPanel with the same bounds, so only their Visible
	/// flags decide which one shows. Bar item image indexes point into barImages: 4 for start, 2
	/// for abort, 0 for OK and 5 for browse.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SettingsForm));
		MainPanel = new PanelControl();
		frontPanel = new PanelControl();
		connectionGroup = new GroupControl();
		savePasswordCheck = new CheckEdit();
		barManager = new BarManager(components);
		toolsBar = new Bar();
		startInstallationItem = new BarButtonItem();
		abortInstallationItem = new BarButtonItem();
		proceedOkItem = new BarButtonItem();
		barDockControlTop = new BarDockControl();
		barDockControlBottom = new BarDockControl();
		barDockControlLeft = new BarDockControl();
		barDockControlRight = new BarDockControl();
		barImages = new ImageCollection(components);
		repositoryCheckEdit = new RepositoryItemCheckEdit();
		repositoryVersions = new RepositoryItemComboBox();
		repositorySpinEdit = new RepositoryItemSpinEdit();
		devModeCheck = new CheckEdit();
		cancelWizardButton = new SimpleButton();
		backupGroup = new GroupControl();
		backupInfoLabel = new LabelControl();
		browseBackupButton = new SimpleButton();
		FilePathEdit = new ComboBoxEdit();
		backupFileLabel = new LabelControl();
		backupProxyCheck = new CheckEdit();
		optionsGroup = new GroupControl();
		sysTrayManagerCheck = new CheckEdit();
		coreComponentsCheck = new CheckEdit();
		storageManagementCheck = new CheckEdit();
		masterServicesCheck = new CheckEdit();
		backupComponentsCheck = new CheckEdit();
		samCoreCheck = new CheckEdit();
		headerSeparator = new SeparatorLine();
		headerTip = new RotatingTipControl();
		progressPanel = new PanelControl();
		outputView = new OutputView();
		progressLabel = new LabelControl();
		progressSeparator = new SeparatorLine();
		progressTip = new RotatingTipControl();
		extraImages = new ImageCollection(components);
		backupFileDialog = new SaveFileDialog();
		((ISupportInitialize)MainPanel).BeginInit();
		MainPanel.SuspendLayout();
		((ISupportInitialize)frontPanel).BeginInit();
		frontPanel.SuspendLayout();
		((ISupportInitialize)connectionGroup).BeginInit();
		connectionGroup.SuspendLayout();
		((ISupportInitialize)savePasswordCheck.Properties).BeginInit();
		((ISupportInitialize)barManager).BeginInit();
		((ISupportInitialize)barImages).BeginInit();
		((ISupportInitialize)repositoryCheckEdit).BeginInit();
		((ISupportInitialize)repositoryVersions).BeginInit();
		((ISupportInitialize)repositorySpinEdit).BeginInit();
		((ISupportInitialize)devModeCheck.Properties).BeginInit();
		((ISupportInitialize)backupGroup).BeginInit();
		backupGroup.SuspendLayout();
		((ISupportInitialize)FilePathEdit.Properties).BeginInit();
		((ISupportInitialize)backupProxyCheck.Properties).BeginInit();
		((ISupportInitialize)optionsGroup).BeginInit();
		optionsGroup.SuspendLayout();
		((ISupportInitialize)sysTrayManagerCheck.Properties).BeginInit();
		((ISupportInitialize)coreComponentsCheck.Properties).BeginInit();
		((ISupportInitialize)storageManagementCheck.Properties).BeginInit();
		((ISupportInitialize)masterServicesCheck.Properties).BeginInit();
		((ISupportInitialize)backupComponentsCheck.Properties).BeginInit();
		((ISupportInitialize)samCoreCheck.Properties).BeginInit();
		((ISupportInitialize)progressPanel).BeginInit();
		progressPanel.SuspendLayout();
		((ISupportInitialize)extraImages).BeginInit();
		SuspendLayout();
		MainPanel.BorderStyle = BorderStyles.NoBorder;
		MainPanel.Controls.Add(frontPanel);
		MainPanel.Controls.Add(progressPanel);
		MainPanel.Dock = DockStyle.Fill;
		MainPanel.Location = new Point(0, 30);
		MainPanel.Name = "pcwindow";
		MainPanel.Size = new Size(864, 547);
		MainPanel.TabIndex = 0;
		frontPanel.Appearance.Font = new Font("Tahoma", 10f);
		frontPanel.Appearance.Options.UseFont = true;
		frontPanel.BorderStyle = BorderStyles.NoBorder;
		frontPanel.Controls.Add(connectionGroup);
		frontPanel.Controls.Add(cancelWizardButton);
		frontPanel.Controls.Add(backupGroup);
		frontPanel.Controls.Add(optionsGroup);
		frontPanel.Controls.Add(headerSeparator);
		frontPanel.Controls.Add(headerTip);
		frontPanel.Dock = DockStyle.Fill;
		frontPanel.Location = new Point(0, 0);
		frontPanel.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
		frontPanel.LookAndFeel.UseDefaultLookAndFeel = false;
		frontPanel.Name = "PCFRONT";
		frontPanel.Size = new Size(864, 547);
		frontPanel.TabIndex = 13;
		connectionGroup.Appearance.Font = new Font("Tahoma", 10f);
		connectionGroup.Appearance.Options.UseFont = true;
		connectionGroup.AppearanceCaption.Font = new Font("Tahoma", 10f);
		connectionGroup.AppearanceCaption.Options.UseFont = true;
		connectionGroup.Controls.Add(savePasswordCheck);
		connectionGroup.Controls.Add(devModeCheck);
		connectionGroup.Location = new Point(15, 77);
		connectionGroup.Name = "gvconn";
		connectionGroup.Size = new Size(735, 86);
		connectionGroup.TabIndex = 0;
		connectionGroup.Text = "Connection Options";
		savePasswordCheck.Location = new Point(15, 30);
		savePasswordCheck.MenuManager = barManager;
		savePasswordCheck.Name = "cbsavelocal";
		savePasswordCheck.Properties.Appearance.Font = new Font("Tahoma", 10f);
		savePasswordCheck.Properties.Appearance.Options.UseFont = true;
		savePasswordCheck.Properties.Caption = "Save Password";
		savePasswordCheck.Size = new Size(538, 25);
		savePasswordCheck.TabIndex = 0;
		barManager.AllowCustomization = false;
		barManager.AllowQuickCustomization = false;
		barManager.Bars.AddRange(new Bar[1] { toolsBar });
		barManager.Categories.AddRange(new BarManagerCategory[1]
		{
			new BarManagerCategory("Categories", new Guid("2e18b3d8-618a-4fc2-8f37-ec7b8eeb7461"))
		});
		barManager.DockControls.Add(barDockControlTop);
		barManager.DockControls.Add(barDockControlBottom);
		barManager.DockControls.Add(barDockControlLeft);
		barManager.DockControls.Add(barDockControlRight);
		barManager.Form = this;
		barManager.Images = barImages;
		barManager.Items.AddRange(new BarItem[3] { startInstallationItem, abortInstallationItem, proceedOkItem });
		barManager.MaxItemId = 27;
		barManager.RepositoryItems.AddRange(new RepositoryItem[3] { repositoryCheckEdit, repositoryVersions, repositorySpinEdit });
		toolsBar.BarName = "Tools";
		toolsBar.CanDockStyle = BarCanDockStyle.Top;
		toolsBar.DockCol = 0;
		toolsBar.DockRow = 0;
		toolsBar.DockStyle = BarDockStyle.Top;
		toolsBar.FloatLocation = new Point(49, 167);
		toolsBar.FloatSize = new Size(46, 24);
		toolsBar.LinksPersistInfo.AddRange(new LinkPersistInfo[3]
		{
			new LinkPersistInfo(startInstallationItem, true),
			new LinkPersistInfo(abortInstallationItem, true),
			new LinkPersistInfo(proceedOkItem)
		});
		toolsBar.OptionsBar.AllowQuickCustomization = false;
		toolsBar.OptionsBar.DisableClose = true;
		toolsBar.OptionsBar.DisableCustomization = true;
		toolsBar.OptionsBar.DrawDragBorder = false;
		toolsBar.OptionsBar.UseWholeRow = true;
		toolsBar.Text = "Tools";
		startInstallationItem.Caption = "Start Installation";
		startInstallationItem.CategoryGuid = new Guid("2e18b3d8-618a-4fc2-8f37-ec7b8eeb7461");
		startInstallationItem.Id = 23;
		startInstallationItem.ImageOptions.ImageIndex = 4;
		startInstallationItem.Name = "btStartInstallation";
		startInstallationItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
		abortInstallationItem.Caption = "Abort Installation";
		abortInstallationItem.CategoryGuid = new Guid("2e18b3d8-618a-4fc2-8f37-ec7b8eeb7461");
		abortInstallationItem.Id = 24;
		abortInstallationItem.ImageOptions.ImageIndex = 2;
		abortInstallationItem.Name = "btAbortInstallation";
		abortInstallationItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
		proceedOkItem.Caption = "OK";
		proceedOkItem.CategoryGuid = new Guid("2e18b3d8-618a-4fc2-8f37-ec7b8eeb7461");
		proceedOkItem.Id = 26;
		proceedOkItem.ImageOptions.ImageIndex = 0;
		proceedOkItem.Name = "btUninstallProceedOk";
		proceedOkItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
		barDockControlTop.CausesValidation = false;
		barDockControlTop.Dock = DockStyle.Top;
		barDockControlTop.Location = new Point(0, 0);
		barDockControlTop.Manager = barManager;
		barDockControlTop.Size = new Size(864, 30);
		barDockControlBottom.CausesValidation = false;
		barDockControlBottom.Dock = DockStyle.Bottom;
		barDockControlBottom.Location = new Point(0, 577);
		barDockControlBottom.Manager = barManager;
		barDockControlBottom.Size = new Size(864, 0);
		barDockControlLeft.CausesValidation = false;
		barDockControlLeft.Dock = DockStyle.Left;
		barDockControlLeft.Location = new Point(0, 30);
		barDockControlLeft.Manager = barManager;
		barDockControlLeft.Size = new Size(0, 547);
		barDockControlRight.CausesValidation = false;
		barDockControlRight.Dock = DockStyle.Right;
		barDockControlRight.Location = new Point(864, 30);
		barDockControlRight.Manager = barManager;
		barDockControlRight.Size = new Size(0, 547);
		barImages.ImageStream = (ImageCollectionStreamer)componentResourceManager.GetObject("barImageCollection1.ImageStream");
		barImages.Images.SetKeyName(0, "All done.png");
		barImages.Images.SetKeyName(1, "failed.png");
		barImages.Images.SetKeyName(2, "Cancel button.png");
		barImages.Images.SetKeyName(3, "refresh.png");
		barImages.Images.SetKeyName(4, "ok.png");
		barImages.Images.SetKeyName(5, "folder.png");
		repositoryCheckEdit.AutoHeight = false;
		repositoryCheckEdit.Name = "checkEdit2";
		repositoryVersions.AutoHeight = false;
		repositoryVersions.Buttons.AddRange(new EditorButton[1] { new EditorButton(ButtonPredefines.Combo) });
		repositoryVersions.ImmediatePopup = true;
		repositoryVersions.Name = "repositoryVersions";
		repositoryVersions.TextEditStyle = TextEditStyles.DisableTextEditor;
		repositorySpinEdit.AutoHeight = false;
		repositorySpinEdit.Buttons.AddRange(new EditorButton[1] { new EditorButton() });
		repositorySpinEdit.Name = "repositorySpinEdit";
		devModeCheck.Location = new Point(15, 57);
		devModeCheck.MenuManager = barManager;
		devModeCheck.Name = "cbDevMode";
		devModeCheck.Properties.Appearance.Font = new Font("Tahoma", 10f);
		devModeCheck.Properties.Appearance.Options.UseFont = true;
		devModeCheck.Properties.Caption = "Enable developer Mode";
		devModeCheck.Size = new Size(538, 25);
		devModeCheck.TabIndex = 1;
		cancelWizardButton.Appearance.Font = new Font("Tahoma", 10f);
		cancelWizardButton.Appearance.Options.UseFont = true;
		cancelWizardButton.ImageOptions.ImageIndex = 2;
		cancelWizardButton.ImageOptions.ImageList = barImages;
		cancelWizardButton.Location = new Point(15, 497);
		cancelWizardButton.Name = "btAbort";
		cancelWizardButton.Size = new Size(127, 25);
		cancelWizardButton.TabIndex = 3;
		cancelWizardButton.Text = "Cancel Wizard";
		backupGroup.Appearance.Font = new Font("Tahoma", 10f);
		backupGroup.Appearance.Options.UseFont = true;
		backupGroup.AppearanceCaption.Font = new Font("Tahoma", 10f);
		backupGroup.AppearanceCaption.Options.UseFont = true;
		backupGroup.Controls.Add(backupInfoLabel);
		backupGroup.Controls.Add(browseBackupButton);
		backupGroup.Controls.Add(FilePathEdit);
		backupGroup.Controls.Add(backupFileLabel);
		backupGroup.Controls.Add(backupProxyCheck);
		backupGroup.Location = new Point(15, 369);
		backupGroup.Name = "backupgroup";
		backupGroup.Size = new Size(735, 117);
		backupGroup.TabIndex = 2;
		backupGroup.Text = "Backup options";
		backupInfoLabel.Appearance.Font = new Font("Tahoma", 10f);
		backupInfoLabel.Appearance.Options.UseFont = true;
		backupInfoLabel.Location = new Point(17, 90);
		backupInfoLabel.Name = "labelinfo";
		backupInfoLabel.Size = new Size(660, 21);
		backupInfoLabel.TabIndex = 4;
		backupInfoLabel.Text = "By default, proxy configurations are not backed up. Please select the backup location and if you wish to back up proxy values.";
		browseBackupButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		browseBackupButton.Appearance.Font = new Font("Tahoma", 10f);
		browseBackupButton.Appearance.Options.UseFont = true;
		browseBackupButton.CausesValidation = false;
		browseBackupButton.ImageOptions.ImageIndex = 5;
		browseBackupButton.ImageOptions.ImageList = barImages;
		browseBackupButton.ImageOptions.Location = ImageLocation.MiddleCenter;
		browseBackupButton.Location = new Point(700, 31);
		browseBackupButton.Name = "btnfilebackup";
		browseBackupButton.Size = new Size(22, 23);
		browseBackupButton.TabIndex = 2;
		browseBackupButton.Click += OnBrowseBackupClick;
		FilePathEdit.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
		FilePathEdit.EditValue = string.Empty;
		FilePathEdit.Location = new Point(104, 31);
		FilePathEdit.Margin = new Padding(4);
		FilePathEdit.Name = "versions";
		FilePathEdit.Properties.Appearance.Font = new Font("Tahoma", 10f);
		FilePathEdit.Properties.Appearance.Options.UseFont = true;
		FilePathEdit.Properties.Buttons.AddRange(new EditorButton[1] { new EditorButton(ButtonPredefines.Combo) });
		FilePathEdit.Size = new Size(597, 28);
		FilePathEdit.TabIndex = 1;
		backupFileLabel.Appearance.Font = new Font("Tahoma", 10f);
		backupFileLabel.Appearance.Options.UseFont = true;
		backupFileLabel.Location = new Point(17, 35);
		backupFileLabel.Name = "labelControl4";
		backupFileLabel.Size = new Size(67, 21);
		backupFileLabel.TabIndex = 0;
		backupFileLabel.Text = "Backup file";
		backupProxyCheck.Location = new Point(15, 63);
		backupProxyCheck.MenuManager = barManager;
		backupProxyCheck.Name = "cbdevbackup";
		backupProxyCheck.Properties.Appearance.Font = new Font("Tahoma", 10f);
		backupProxyCheck.Properties.Appearance.Options.UseFont = true;
		backupProxyCheck.Properties.Caption = "Backup proxy values";
		backupProxyCheck.Size = new Size(306, 25);
		backupProxyCheck.TabIndex = 3;
		optionsGroup.Appearance.Font = new Font("Tahoma", 10f);
		optionsGroup.Appearance.Options.UseFont = true;
		optionsGroup.AppearanceCaption.Font = new Font("Tahoma", 10f);
		optionsGroup.AppearanceCaption.Options.UseFont = true;
		optionsGroup.Controls.Add(sysTrayManagerCheck);
		optionsGroup.Controls.Add(coreComponentsCheck);
		optionsGroup.Controls.Add(storageManagementCheck);
		optionsGroup.Controls.Add(masterServicesCheck);
		optionsGroup.Controls.Add(backupComponentsCheck);
		optionsGroup.Controls.Add(samCoreCheck);
		optionsGroup.Location = new Point(15, 169);
		optionsGroup.Name = "gvoptions";
		optionsGroup.Size = new Size(735, 194);
		optionsGroup.TabIndex = 1;
		optionsGroup.Text = "Selective load options";
		sysTrayManagerCheck.Location = new Point(15, 165);
		sysTrayManagerCheck.MenuManager = barManager;
		sysTrayManagerCheck.Name = "cbdependencies";
		sysTrayManagerCheck.Properties.Appearance.Font = new Font("Tahoma", 10f);
		sysTrayManagerCheck.Properties.Appearance.Options.UseFont = true;
		sysTrayManagerCheck.Properties.Caption = "SysTray Manager";
		sysTrayManagerCheck.Size = new Size(306, 25);
		sysTrayManagerCheck.TabIndex = 5;
		coreComponentsCheck.Location = new Point(15, 138);
		coreComponentsCheck.MenuManager = barManager;
		coreComponentsCheck.Name = "cbrecommended";
		coreComponentsCheck.Properties.Appearance.Font = new Font("Tahoma", 10f);
		coreComponentsCheck.Properties.Appearance.Options.UseFont = true;
		coreComponentsCheck.Properties.Caption = "Core Components";
		coreComponentsCheck.Size = new Size(306, 25);
		coreComponentsCheck.TabIndex = 4;
		storageManagementCheck.Location = new Point(15, 111);
		storageManagementCheck.MenuManager = barManager;
		storageManagementCheck.Name = "cbsambpcontroller";
		storageManagementCheck.Properties.Appearance.Font = new Font("Tahoma", 10f);
		storageManagementCheck.Properties.Appearance.Options.UseFont = true;
		storageManagementCheck.Properties.Caption = "Storage Management";
		storageManagementCheck.Size = new Size(306, 25);
		storageManagementCheck.TabIndex = 3;
		masterServicesCheck.Location = new Point(15, 84);
		masterServicesCheck.MenuManager = barManager;
		masterServicesCheck.Name = "cbsambpmaster";
		masterServicesCheck.Properties.Appearance.Font = new Font("Tahoma", 10f);
		masterServicesCheck.Properties.Appearance.Options.UseFont = true;
		masterServicesCheck.Properties.Caption = "Master Services";
		masterServicesCheck.Size = new Size(306, 25);
		masterServicesCheck.TabIndex = 2;
		backupComponentsCheck.Location = new Point(15, 57);
		backupComponentsCheck.MenuManager = barManager;
		backupComponentsCheck.Name = "cbsambp";
		backupComponentsCheck.Properties.Appearance.Font = new Font("Tahoma", 10f);
		backupComponentsCheck.Properties.Appearance.Options.UseFont = true;
		backupComponentsCheck.Properties.Caption = "Backup Components";
		backupComponentsCheck.Size = new Size(306, 25);
		backupComponentsCheck.TabIndex = 1;
		samCoreCheck.Location = new Point(15, 30);
		samCoreCheck.MenuManager = barManager;
		samCoreCheck.Name = "cbsambcore";
		samCoreCheck.Properties.Appearance.Font = new Font("Tahoma", 10f);
		samCoreCheck.Properties.Appearance.Options.UseFont = true;
		samCoreCheck.Properties.Caption = "SAM Core Components";
		samCoreCheck.Size = new Size(306, 25);
		samCoreCheck.TabIndex = 0;
		headerSeparator.BackColor = SystemColors.Control;
		headerSeparator.Dock = DockStyle.Top;
		headerSeparator.SetLineColor(SystemColors.ScrollBar);
		headerSeparator.Location = new Point(0, 68);
		headerSeparator.Margin = new Padding(4);
		headerSeparator.Name = "btoolbar";
		headerSeparator.Size = new Size(864, 2);
		headerSeparator.TabIndex = 40;
		headerTip.BackColor = SystemColors.ControlLightLight;
		headerTip.SetTitleText("<div style='width:860px;text-align:center;font-size:1em;color:#085e8b;!important'><b>vCenter Integration with veeam</b> <i>Wizard</i></div>");
		headerTip.SetTitleFont(new Font("Tahoma", 10f, FontStyle.Bold));
		headerTip.SetMessageText("<div style='width:860px;text-align:center;font-size:0.99em;color:#085e8b;!important'>Easy, Scalable, Reliable and Fast</div>");
		headerTip.SetMessageFont(new Font("Tahoma", 10f));
		headerTip.Dock = DockStyle.Top;
		headerTip.Font = new Font("Tahoma", 10f);
		headerTip.Location = new Point(0, 0);
		headerTip.Margin = new Padding(5);
		headerTip.Name = "header";
		headerTip.SetIndex(0);
		headerTip.Size = new Size(864, 68);
		headerTip.TabIndex = 37;
		progressPanel.Appearance.Font = new Font("Tahoma", 10f);
		progressPanel.Appearance.Options.UseFont = true;
		progressPanel.BorderStyle = BorderStyles.NoBorder;
		progressPanel.ContentImageAlignment = ContentAlignment.BottomCenter;
		progressPanel.Controls.Add(outputView);
		progressPanel.Controls.Add(progressLabel);
		progressPanel.Controls.Add(progressSeparator);
		progressPanel.Controls.Add(progressTip);
		progressPanel.Dock = DockStyle.Fill;
		progressPanel.Location = new Point(0, 0);
		progressPanel.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
		progressPanel.LookAndFeel.UseDefaultLookAndFeel = false;
		progressPanel.Name = "pcchild";
		progressPanel.Size = new Size(864, 547);
		progressPanel.TabIndex = 50;
		outputView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		outputView.BackColor = SystemColors.ControlLightLight;
		outputView.Font = new Font("Consolas", 10f);
		outputView.Location = new Point(15, 100);
		outputView.Margin = new Padding(4);
		outputView.Name = "informationfield";
		outputView.SetReadOnly(true);
		outputView.Size = new Size(836, 433);
		outputView.TabIndex = 40;
		progressLabel.Appearance.Font = new Font("Tahoma", 10f);
		progressLabel.Appearance.Options.UseFont = true;
		progressLabel.Location = new Point(15, 77);
		progressLabel.Name = "progressinfo";
		progressLabel.Size = new Size(26, 21);
		progressLabel.TabIndex = 39;
		progressLabel.Text = "Wait";
		progressSeparator.BackColor = SystemColors.Control;
		progressSeparator.Dock = DockStyle.Top;
		progressSeparator.SetLineColor(SystemColors.ScrollBar);
		progressSeparator.Location = new Point(0, 68);
		progressSeparator.Margin = new Padding(4);
		progressSeparator.Name = "htoolbar";
		progressSeparator.Size = new Size(864, 2);
		progressSeparator.TabIndex = 38;
		progressTip.BackColor = SystemColors.ControlLightLight;
		progressTip.SetTitleText("<div style='width:860px;text-align:center;font-size:1em;color:#085e8b;!important'>SAMBP Migration (SAMBP to SAM v 6.1)</div>");
		progressTip.SetTitleFont(new Font("Tahoma", 10f, FontStyle.Bold));
		progressTip.SetMessageText("<div style='width:860px;text-align:center;font-size:0.99em;color:#085e8b;!important'>Execution progress</div>");
		progressTip.SetMessageFont(new Font("Tahoma", 10f));
		progressTip.Dock = DockStyle.Top;
		progressTip.Font = new Font("Tahoma", 10f);
		progressTip.Location = new Point(0, 0);
		progressTip.Margin = new Padding(5);
		progressTip.Name = "progresspanel";
		progressTip.SetIndex(0);
		progressTip.Size = new Size(864, 68);
		progressTip.TabIndex = 36;
		extraImages.ImageStream = (ImageCollectionStreamer)componentResourceManager.GetObject("barImageCollection3.ImageStream");
		backupFileDialog.Filter = "Backup files (*.bck, *.bup)|*.bck;*.bup";
		AutoScaleMode = AutoScaleMode.None;
		Controls.Add(MainPanel);
		Controls.Add(barDockControlLeft);
		Controls.Add(barDockControlRight);
		Controls.Add(barDockControlBottom);
		Controls.Add(barDockControlTop);
		Font = new Font("Consolas", 10f);
		Name = "QueryView";
		Size = new Size(864, 577);
		((ISupportInitialize)MainPanel).EndInit();
		MainPanel.ResumeLayout(false);
		((ISupportInitialize)frontPanel).EndInit();
		frontPanel.ResumeLayout(false);
		((ISupportInitialize)connectionGroup).EndInit();
		connectionGroup.ResumeLayout(false);
		((ISupportInitialize)savePasswordCheck.Properties).EndInit();
		((ISupportInitialize)barManager).EndInit();
		((ISupportInitialize)barImages).EndInit();
		((ISupportInitialize)repositoryCheckEdit).EndInit();
		((ISupportInitialize)repositoryVersions).EndInit();
		((ISupportInitialize)repositorySpinEdit).EndInit();
		((ISupportInitialize)devModeCheck.Properties).EndInit();
		((ISupportInitialize)backupGroup).EndInit();
		backupGroup.ResumeLayout(false);
		backupGroup.PerformLayout();
		((ISupportInitialize)FilePathEdit.Properties).EndInit();
		((ISupportInitialize)backupProxyCheck.Properties).EndInit();
		((ISupportInitialize)optionsGroup).EndInit();
		optionsGroup.ResumeLayout(false);
		((ISupportInitialize)sysTrayManagerCheck.Properties).EndInit();
		((ISupportInitialize)coreComponentsCheck.Properties).EndInit();
		((ISupportInitialize)storageManagementCheck.Properties).EndInit();
		((ISupportInitialize)masterServicesCheck.Properties).EndInit();
		((ISupportInitialize)backupComponentsCheck.Properties).EndInit();
		((ISupportInitialize)samCoreCheck.Properties).EndInit();
		((ISupportInitialize)progressPanel).EndInit();
		progressPanel.ResumeLayout(false);
		progressPanel.PerformLayout();
		((ISupportInitialize)extraImages).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	/// <summary>
	/// Its signature matches SetPanelVisible so that BeginInvoke can re-enter that method.
	/// </summary>
	internal delegate void LogMessageHandler(string text, bool adjustPosition);
}
