/// <summary>
/// Provides dialog bases, theming and a named value type. ButtonDialog fills its client area with a
/// content panel above a 50-pixel button strip that holds a separator and two buttons kept flush
/// right. HtmlPreviewForm puts a web browser into the inherited content panel, shows HTML handed to
/// it, and passes any link the user follows to AppEnvironment.OpenFile instead of loading it.
/// ThemedForm keeps the chosen skin and font settings in static fields shared by every form, and on
/// load walks the form's control tree, recoloring each control from the active DevExpress skin.
/// ItemValue pairs a non-empty name with a FormulaNode and an active flag, with cloning and
/// equality over all three.
/// </summary>
internal class ButtonDialog : BaseDialog2
{
	/// <summary>
	/// Hides Form.ParentForm with 'new'; only the one-argument constructor assigns it, so it stays
	/// null after the parameterless constructor.
	/// </summary>
	protected new readonly System.Windows.Forms.Form ParentForm;

	private System.ComponentModel.IContainer components;

	private SeparatorLine separatorLine;

	public DevExpress.XtraEditors.PanelControl ButtonPanel;

	public DevExpress.XtraEditors.PanelControl ContentPanel;

	public DevExpress.XtraEditors.SimpleButton LeftButton;

	public DevExpress.XtraEditors.SimpleButton RightButton;

	public ButtonDialog()
	{
		InitializeComponent();
	}

	/// <summary>
	/// ParentForm is assigned here because a readonly field can only be set in a constructor.
	/// </summary>
	public ButtonDialog(System.Windows.Forms.Form formParent)
	{
		ParentForm = formParent;
		InitializeComponent();
	}

	/// <summary>
	/// Shows the dialog modally with ParentForm as owner and returns the DialogResult it was closed
	/// with.
	/// </summary>
	public System.Windows.Forms.DialogResult ShowDialogOwned()
	{
		return ShowDialog(ParentForm);
	}

	public void HideAndClose()
	{
		Hide();
		Close();
	}

	/// <summary>
	/// Wired to Load in InitializeComponent, so the buttons are placed once the panel has its final
	/// width.
	/// </summary>
	private void OnFormLoad(object sender, System.EventArgs e)
	{
		LayoutButtons();
	}

	/// <summary>
	/// Right-aligns both buttons from the panel width: with width 524 and 75-pixel buttons,
	/// RightButton.Left = 524 - 75 - 12 = 437 and LeftButton.Left = 437 - 75 - 6 = 356, with both
	/// tops at 15. Subclasses can override this to place the buttons differently.
	/// </summary>
	protected virtual void LayoutButtons()
	{
		RightButton.Left = ButtonPanel.Width - RightButton.Width - 12;
		LeftButton.Left = RightButton.Left - LeftButton.Width - 6;
		LeftButton.Top = (RightButton.Top = 15);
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
	/// ContentPanel is added before ButtonPanel, so it sits first in the z-order and is docked
	/// last; its Fill then takes only the height left above the bottom-docked strip (235 - 50 =
	/// 185).
	/// </summary>
	private void InitializeComponent()
	{
		ButtonPanel = new DevExpress.XtraEditors.PanelControl();
		separatorLine = new SeparatorLine();
		LeftButton = new DevExpress.XtraEditors.SimpleButton();
		RightButton = new DevExpress.XtraEditors.SimpleButton();
		ContentPanel = new DevExpress.XtraEditors.PanelControl();
		((System.ComponentModel.ISupportInitialize)ButtonPanel).BeginInit();
		ButtonPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)ContentPanel).BeginInit();
		SuspendLayout();
		ButtonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		ButtonPanel.Controls.Add(separatorLine);
		ButtonPanel.Controls.Add(LeftButton);
		ButtonPanel.Controls.Add(RightButton);
		ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		ButtonPanel.Location = new System.Drawing.Point(0, 185);
		ButtonPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		ButtonPanel.Name = "pnlBtn";
		ButtonPanel.Size = new System.Drawing.Size(524, 50);
		ButtonPanel.TabIndex = 0;
		separatorLine.BackColor = System.Drawing.SystemColors.Control;
		separatorLine.Dock = System.Windows.Forms.DockStyle.Top;
		separatorLine.SetLineColor(System.Drawing.SystemColors.ScrollBar);
		separatorLine.Location = new System.Drawing.Point(0, 0);
		separatorLine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		separatorLine.Name = "proStyle";
		separatorLine.Size = new System.Drawing.Size(524, 6);
		separatorLine.TabIndex = 2;
		LeftButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		LeftButton.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
		LeftButton.Appearance.Options.UseFont = true;
		LeftButton.Location = new System.Drawing.Point(356, 14);
		LeftButton.Name = "btnOK";
		LeftButton.Size = new System.Drawing.Size(75, 25);
		LeftButton.TabIndex = 0;
		LeftButton.Text = "OK";
		RightButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
		RightButton.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
		RightButton.Appearance.Options.UseFont = true;
		RightButton.Location = new System.Drawing.Point(437, 14);
		RightButton.Name = "btnCancel";
		RightButton.Size = new System.Drawing.Size(75, 25);
		RightButton.TabIndex = 1;
		RightButton.Text = "Cancel";
		ContentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		ContentPanel.Location = new System.Drawing.Point(0, 0);
		ContentPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		ContentPanel.Name = "pnlSetup";
		ContentPanel.Size = new System.Drawing.Size(524, 185);
		ContentPanel.TabIndex = 1;
		base.ClientSize = new System.Drawing.Size(524, 235);
		base.Controls.Add(ContentPanel);
		base.Controls.Add(ButtonPanel);
		base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		base.Name = "DialogBase";
		Text = "Generate Script Option";
		base.Load += OnFormLoad;
		((System.ComponentModel.ISupportInitialize)ButtonPanel).EndInit();
		ButtonPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)ContentPanel).EndInit();
		ResumeLayout(false);
	}
}
/// <summary>
/// Result window that renders an HTML string in a WebBrowser, with a copy button as AcceptButton
/// and a Close button that cancels.
/// </summary>
internal sealed class HtmlPreviewForm : BaseDialog, IEditorView, IEntityBase
{
	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.WebBrowser webBrowser;

	public HtmlPreviewForm(ControlBinder dbMetaData, System.Windows.Forms.Form formOwner)
		: base(dbMetaData, formOwner)
	{
		InitializeComponent();
	}

	/// <summary>
	/// The Navigating handler cancels every navigation, and loading content here navigates too, so
	/// the handler is detached first; otherwise the page being shown would be cancelled and sent to
	/// OpenFile.
	/// </summary>
	public void Navigate(string html)
	{
		webBrowser.Navigating -= webBrowser_Navigating;
		// The first call has no document yet and loads through DocumentText; later calls reuse the
		// existing document.
		if (webBrowser.Document == null)
		{
			webBrowser.DocumentText = html;
		}
		else
		{
			// Clears the current document and writes the new HTML into it in place.
			webBrowser.Document.OpenNew(replaceInHistory: false);
			webBrowser.Document.Write(html);
		}
		// Reattached so that links the user clicks are caught again.
		webBrowser.Navigating += webBrowser_Navigating;
	}

	/// <summary>
	/// Cancels the browser's own load and passes the target's absolute URI to
	/// AppEnvironment.OpenFile, so the preview never leaves its content.
	/// </summary>
	private void webBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
	{
		e.Cancel = true;
		AppEnvironment.OpenFile(e.Url.AbsoluteUri);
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
	/// Resizes the inherited panels and buttons and sets RightButton's DialogResult to Cancel,
	/// which closes the modal dialog; the Navigating handler attached here is the one Navigate
	/// detaches.
	/// </summary>
	private void InitializeComponent()
	{
		webBrowser = new System.Windows.Forms.WebBrowser();
		((System.ComponentModel.ISupportInitialize)ButtonPanel).BeginInit();
		ButtonPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)ContentPanel).BeginInit();
		ContentPanel.SuspendLayout();
		SuspendLayout();
		ButtonPanel.Location = new System.Drawing.Point(0, 377);
		ButtonPanel.Size = new System.Drawing.Size(593, 50);
		ButtonPanel.TabIndex = 1;
		ContentPanel.Controls.Add(webBrowser);
		ContentPanel.Size = new System.Drawing.Size(593, 377);
		ContentPanel.TabIndex = 0;
		LeftButton.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
		LeftButton.Appearance.Options.UseFont = true;
		LeftButton.Location = new System.Drawing.Point(375, 13);
		LeftButton.Size = new System.Drawing.Size(100, 25);
		LeftButton.Text = "Copy HTML";
		RightButton.Appearance.Font = new System.Drawing.Font("Tahoma", 10f);
		RightButton.Appearance.Options.UseFont = true;
		RightButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		RightButton.Location = new System.Drawing.Point(481, 13);
		RightButton.Size = new System.Drawing.Size(100, 25);
		RightButton.Text = "Close";
		webBrowser.Location = new System.Drawing.Point(12, 12);
		webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
		webBrowser.Name = "webBrowser";
		webBrowser.Size = new System.Drawing.Size(569, 353);
		webBrowser.TabIndex = 0;
		webBrowser.Navigating += webBrowser_Navigating;
		base.AcceptButton = LeftButton;
		base.CancelButton = RightButton;
		base.ClientSize = new System.Drawing.Size(593, 427);
		Font = new System.Drawing.Font("Tahoma", 10f);
		base.Name = "GenerateResult";
		Text = "Index Optimization Recommendation";
		((System.ComponentModel.ISupportInitialize)ButtonPanel).EndInit();
		ButtonPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)ContentPanel).EndInit();
		ContentPanel.ResumeLayout(false);
		ResumeLayout(false);
	}
}
internal class ThemedForm : System.Windows.Forms.Form
{
	/// <summary>
	/// Set by ApplySkinByName; the color getters read it to choose between the dark and light
	/// palettes.
	/// </summary>
	private static ThemeKind _skinType;

	private static int fontSize;

	/// <summary>
	/// Copied into fontSize by every constructor, so SetDefaultFontSize affects only forms created
	/// afterwards.
	/// </summary>
	private static int defaultFontSize = 12;

	private static bool colorLock = false;

	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Evaluated per instance at construction; it is false while a designer hosts the form.
	/// </summary>
	protected readonly bool IsRuntimeMode = System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime;

	public ThemedForm()
	{
		InitializeComponent();
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		// fontSize is static, so each new form resets the shared size for all forms.
		fontSize = defaultFontSize;
	}

	/// <summary>
	/// Control.Invoke blocks until the delegate has run on the UI thread that owns this form.
	/// </summary>
	public void InvokeOnUi(System.Delegate method, object[] args)
	{
		Invoke(method, args);
	}

	/// <summary>
	/// The theme is applied after base.OnLoad, so Load event subscribers run before colors are set.
	/// </summary>
	protected override void OnLoad(System.EventArgs e)
	{
		base.OnLoad(e);
		ApplyTheme();
	}

	/// <summary>
	/// F1 is consumed only when a subclass supplies a topic; returning true stops further key
	/// processing.
	/// </summary>
	protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
	{
		if (keyData == System.Windows.Forms.Keys.F1 && GetHelpTopicId() != -1)
		{
			ShowHelp();
			return true;
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}

	protected void OnHelpRequested(object sender, System.EventArgs e)
	{
		ShowHelp();
	}

	/// <summary>
	/// Cancelling stops the default help behavior once our own help has been shown.
	/// </summary>
	private void OnHelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		ShowHelp();
		e.Cancel = true;
	}

	/// <summary>
	/// -1 means no help topic; subclasses override to enable F1 and the help button.
	/// </summary>
	protected virtual int GetHelpTopicId()
	{
		return -1;
	}

	private void ShowHelp()
	{
		if (GetHelpTopicId() != -1)
		{
			HelpLauncher.ShowContextHelp(this, GetHelpTopicId());
		}
	}

	public static void SetDefaultFontSize(int index)
	{
		defaultFontSize = index;
	}

	public void SetColorLock(bool isLocked)
	{
		colorLock = isLocked;
	}

	public static void ApplyControlStyle(System.Windows.Forms.Control control)
	{
	}

	/// <summary>
	/// Recurses through containers; only controls without children reach the font steps.
	/// </summary>
	private static void ApplyFontRecursive(System.Windows.Forms.Control control, int iFontSize)
	{
		if (control.HasChildren)
		{
			System.Windows.Forms.Layout.ArrangedElementCollection controls = control.Controls;
			foreach (object item in controls)
			{
				ApplyFontRecursive((System.Windows.Forms.Control)item, iFontSize);
			}
			return;
		}
		_ = control.Font;
		if (control is DevExpress.XtraEditors.BaseEdit)
		{
			(control as DevExpress.XtraEditors.BaseEdit).Font = control.Font;
		}
		if (control is DevExpress.XtraTreeList.TreeList)
		{
			(control as DevExpress.XtraTreeList.TreeList).Font = control.Font;
		}
	}

	/// <summary>
	/// Maps a skin name to a ThemeKind and a DevExpress skin: "Office" and "Office2016 Black" both
	/// record Office2016Black and select the Office2019Black skin. A name matching no branch
	/// records Default but leaves the active skin unchanged, unlike "Default", which also selects
	/// the DevExpress skin.
	/// </summary>
	public static void ApplySkinByName(string skinName)
	{
		if (!(skinName == "Default"))
		{
			if (skinName == "Office" || skinName == "Office2016 Black")
			{
				_skinType = ThemeKind.Office2016Black;
				DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.Office2019Black);
			}
			else if (skinName == EmbeddedStringTable.GetString(1324671784))
			{
				_skinType = ThemeKind.Blue;
				DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.Blue);
			}
			else if (skinName == "Caramel")
			{
				_skinType = ThemeKind.Caramel;
				DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.Caramel);
			}
			else if (skinName == "MoneyTwins")
			{
				_skinType = ThemeKind.MoneyTwins;
				DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.MoneyTwins);
			}
			else
			{
				_skinType = ThemeKind.Default;
			}
		}
		else
		{
			_skinType = ThemeKind.Default;
			DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinStyle.DevExpress);
		}
	}

	public void ApplyTheme()
	{
		ApplyThemeTo(this, glStyleFormWhenRender: true);
	}

	/// <summary>
	/// The type checks are separate ifs, so a control matching several types gets each adjustment
	/// in turn. With the flag set, every child is themed before this control's
	/// IInitializable.Initialize runs.
	/// </summary>
	public static void ApplyThemeTo(System.Windows.Forms.Control ctlParentControl, bool glStyleFormWhenRender)
	{
		ApplyControlStyle(ctlParentControl);
		System.Drawing.Color skinFormBackColor = GetSurfaceColor();
		if (ctlParentControl is System.Windows.Forms.Form)
		{
			ctlParentControl.BackColor = skinFormBackColor;
		}
		if (ctlParentControl is DevExpress.XtraEditors.PanelControl)
		{
			ctlParentControl.BackColor = skinFormBackColor;
			ctlParentControl.ForeColor = GetForeColor();
		}
		if (ctlParentControl is System.Windows.Forms.Panel)
		{
			ctlParentControl.BackColor = skinFormBackColor;
			ctlParentControl.ForeColor = GetForeColor();
		}
		if (ctlParentControl is System.Windows.Forms.TableLayoutPanel)
		{
			ctlParentControl.BackColor = skinFormBackColor;
		}
		if (ctlParentControl is DevExpress.XtraTab.XtraTabControl)
		{
			DevExpress.XtraTab.XtraTabControl xtraTabControl = ctlParentControl as DevExpress.XtraTab.XtraTabControl;
			xtraTabControl.Appearance.BackColor = skinFormBackColor;
			ctlParentControl.BackColor = skinFormBackColor;
			// The tab paint style is changed only when tab headers are not hidden.
			if (xtraTabControl.ShowTabHeader != DevExpress.Utils.DefaultBoolean.False)
			{
				xtraTabControl.PaintStyleName = "Office2003";
			}
		}
		if (ctlParentControl is SeparatorLine)
		{
			ctlParentControl.BackColor = skinFormBackColor;
			(ctlParentControl as SeparatorLine).SetLineColor(GetBorderColor());
		}
		if (ctlParentControl is System.Windows.Forms.GroupBox)
		{
			ctlParentControl.BackColor = skinFormBackColor;
			ctlParentControl.ForeColor = GetForeColor();
		}
		// Only a link color still at ControlText is replaced, so colors set explicitly on the
		// label are kept.
		if (ctlParentControl is DevExpress.XtraEditors.HyperlinkLabelControl && (ctlParentControl as DevExpress.XtraEditors.HyperlinkLabelControl).Appearance.LinkColor == System.Drawing.SystemColors.ControlText)
		{
			(ctlParentControl as DevExpress.XtraEditors.HyperlinkLabelControl).Appearance.LinkColor = GetForeColor();
			(ctlParentControl as DevExpress.XtraEditors.HyperlinkLabelControl).Appearance.VisitedColor = GetForeColor();
		}
		if (ctlParentControl is DevExpress.XtraEditors.LabelControl)
		{
			(ctlParentControl as DevExpress.XtraEditors.LabelControl).Appearance.ForeColor = GetForeColor();
			(ctlParentControl as DevExpress.XtraEditors.LabelControl).AppearanceDisabled.ForeColor = GetDisabledForeColor();
		}
		if (ctlParentControl is DevExpress.XtraEditors.SimpleButton)
		{
			(ctlParentControl as DevExpress.XtraEditors.SimpleButton).LookAndFeel.SetSkinStyle(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName);
		}
		if (ctlParentControl is DevExpress.XtraEditors.BaseEdit)
		{
			(ctlParentControl as DevExpress.XtraEditors.BaseEdit).LookAndFeel.SetSkinStyle(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName);
		}
		if (ctlParentControl is DevExpress.XtraTreeList.TreeList)
		{
			(ctlParentControl as DevExpress.XtraTreeList.TreeList).LookAndFeel.SetSkinStyle(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName);
		}
		if (ctlParentControl is DevExpress.XtraTab.XtraTabPage)
		{
			ctlParentControl.BackColor = skinFormBackColor;
			ctlParentControl.ForeColor = GetForeColor();
		}
		// UserControls become transparent so the parent's themed back color shows through.
		if (ctlParentControl is System.Windows.Forms.UserControl)
		{
			ctlParentControl.BackColor = System.Drawing.Color.Transparent;
		}
		if (ctlParentControl is FastColoredTextBoxNS.FastColoredTextBox)
		{
			ApplyEditorColors(ctlParentControl as FastColoredTextBoxNS.FastColoredTextBox);
		}
		if (glStyleFormWhenRender)
		{
			System.Windows.Forms.Layout.ArrangedElementCollection controls = ctlParentControl.Controls;
			foreach (object item in controls)
			{
				ApplyThemeTo((System.Windows.Forms.Control)item, glStyleFormWhenRender: true);
			}
		}
		(ctlParentControl as IInitializable)?.Initialize();
	}

	public static ThemeKind GetCurrentSkin()
	{
		return _skinType;
	}

	/// <summary>
	/// Dark editor colors apply only for Office2016Black; every other skin gets a white editor with
	/// a WhiteSmoke gutter.
	/// </summary>
	public static void ApplyEditorColors(FastColoredTextBoxNS.FastColoredTextBox control)
	{
		control.ForeColor = GetForeColor();
		if (_skinType == ThemeKind.Office2016Black)
		{
			System.Drawing.Color defaultSkinFormBackColor = GetSurfaceColor();
			control.BackColor = defaultSkinFormBackColor;
			control.IndentBackColor = defaultSkinFormBackColor;
			control.LineNumberColor = System.Drawing.Color.Teal;
		}
		else
		{
			control.BackColor = System.Drawing.Color.White;
			control.IndentBackColor = System.Drawing.Color.WhiteSmoke;
			control.LineNumberColor = System.Drawing.Color.Teal;
		}
	}

	/// <summary>
	/// Read from the current default skin on each call, so the result follows the last
	/// ApplySkinByName.
	/// </summary>
	public static System.Drawing.Color GetForeColor()
	{
		return DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).Colors["ControlText"];
	}

	public static System.Drawing.Color GetDisabledForeColor()
	{
		return DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).Colors["GrayText"];
	}

	public static System.Drawing.Color GetSurfaceColor()
	{
		return DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).Colors["Window"];
	}

	/// <summary>
	/// Office2016Black uses the skin's window color; every other skin gets plain white.
	/// </summary>
	public static System.Drawing.Color GetEditorBackColor()
	{
		if (GetCurrentSkin() != ThemeKind.Office2016Black)
		{
			return System.Drawing.Color.White;
		}
		return GetSurfaceColor();
	}

	public static System.Drawing.Color GetTextColor()
	{
		if (GetCurrentSkin() != ThemeKind.Office2016Black)
		{
			return System.Drawing.SystemColors.ControlText;
		}
		return GetForeColor();
	}

	public static System.Drawing.Color GetEditorTextColor()
	{
		if (_skinType != ThemeKind.Office2016Black)
		{
			return System.Drawing.Color.White;
		}
		return System.Drawing.Color.FromArgb(255, 40, 41, 35);
	}

	public static System.Drawing.Color GetAccentColor()
	{
		return DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).Colors["ControlLight"];
	}

	public static System.Drawing.Color GetBorderColor()
	{
		return DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default).Colors["TabSelectedText"];
	}

	/// <summary>
	/// Chooses between two fixed colors depending on whether the Office2016Black theme is active.
	/// </summary>
	public static System.Drawing.Color GetWarningColor()
	{
		if (_skinType != ThemeKind.Office2016Black)
		{
			return System.Drawing.Color.FromArgb(255, 249, 36, 114);
		}
		return System.Drawing.Color.FromArgb(255, 255, 111, 58);
	}

	public static System.Drawing.Color GetLinkColor()
	{
		if (_skinType != ThemeKind.Office2016Black)
		{
			return System.Drawing.Color.Blue;
		}
		return System.Drawing.Color.FromArgb(255, 28, 156, 255);
	}

	public static System.Drawing.Color GetHyperlinkColor()
	{
		if (_skinType != ThemeKind.Office2016Black)
		{
			return System.Drawing.Color.Blue;
		}
		return System.Drawing.Color.FromArgb(255, 28, 156, 255);
	}

	public int GetFontSize()
	{
		return fontSize;
	}

	/// <summary>
	/// Writes the static field, so the new size is shared by every ThemedForm.
	/// </summary>
	public void SetFontSize(int nSize)
	{
		if (fontSize != nSize)
		{
			fontSize = nSize;
		}
	}

	public static bool GetColorLock()
	{
		return colorLock;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		ClientSize = new System.Drawing.Size(295, 209);
		Name = "PnWEunb";
		HelpButtonClicked += OnHelpButtonClicked;
		ResumeLayout(false);
	}
}
/// <summary>
/// Named item whose content is a FormulaNode; equality compares name, content and the active flag.
/// </summary>
internal sealed class ItemValue : NamedItem
{
	private FormulaNode items;

	private bool active;

	internal ItemValue(string name)
		: base(name)
	{
		// Only the empty string is rejected here; null is not checked by this constructor.
		if (name == string.Empty)
		{
			throw new System.ArgumentException("Name for Key can not be empty.", "name");
		}
		SetItems(new FormulaNode());
	}

	/// <summary>
	/// Builds a new FormulaNode from the source's items instead of sharing its reference; the
	/// active flag is not copied, so the copy starts inactive.
	/// </summary>
	internal ItemValue(ItemValue keyAlias)
		: this(keyAlias.GetName())
	{
		SetItems(new FormulaNode(keyAlias.GetItems()));
	}

	public override object Clone()
	{
		return new ItemValue(this);
	}

	/// <summary>
	/// The cast throws InvalidCastException when given another NamedItem subtype.
	/// </summary>
	internal override bool IsEquivalentTo(NamedItem keyAlias)
	{
		return IsEqualTo((ItemValue)keyAlias);
	}

	internal bool IsEqualTo(ItemValue keyAlias)
	{
		if (GetName() == keyAlias.GetName() && GetItems().IsSameAs(keyAlias.GetItems()) && IsActive() == keyAlias.IsActive())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Replaces the current items with a FormulaNode parsed from the key and the qualifier strings.
	/// </summary>
	internal void SetValues(string key, System.Collections.Generic.IEnumerable<string> qualifier)
	{
		SetItems(FormulaNode.Parse(key, qualifier));
	}

	internal string GetText()
	{
		return GetItems().Render();
	}

	/// <summary>
	/// Returns the empty string when inactive, otherwise a fixed marker text.
	/// </summary>
	internal string GetDisplayText()
	{
		if (!IsActive())
		{
			return string.Empty;
		}
		return "IDENTSORT";
	}

	internal FormulaNode GetItems()
	{
		return items;
	}

	internal void SetItems(FormulaNode value)
	{
		items = value;
	}

	internal bool IsActive()
	{
		return active;
	}

	internal void SetActive(bool value)
	{
		active = value;
	}
}
