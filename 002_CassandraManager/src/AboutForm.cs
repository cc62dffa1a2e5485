using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

/// <summary>
/// Implements the About box.
/// </summary>
internal class AboutForm : BaseDialog, IDocumentSource, IEntityBase
{
    private ConfigSource m_productNameItem;
    private ConfigSource m_websiteLinkItem;
    private ConfigSource m_supportLinkItem;
    private ConfigSource m_versionItem;
    private ConfigSource m_copyrightItem;
    private ConfigSource m_companyItem;
    private ConfigSource m_descriptionItem;
    private ConfigSource m_notesItem;
    private IContainer components;
    private LabelControl lblFooter;
    private LabelControl lblDescription;
    private LabelControl lblCompany;
    private LabelControl lblSupportCaption;
    private LabelControl lblWebsiteCaption;
    private LabelControl lblCopyright;
    private LabelControl lblCopyrightCaption;
    protected LabelControl lblVersion;
    protected LabelControl lblProductName;
    public PictureBox logoPictureBox;
    private LabelControl lblNotes;
    private HyperlinkLabelControl linkWebsite;
    private HyperlinkLabelControl linkSupport;

    public AboutForm()
    {
        InitializeComponent();
    }

    public AboutForm(ControlBinder a_osParent, Form a_ffmMainForm) :
        base(a_osParent, a_ffmMainForm)
    {
        // InitializeComponent must run before the GetControlState calls below, because they
        // receive the controls it creates; without it every argument would be null.
        InitializeComponent();

        // Product ID
        SetProductNameItem(a_osParent.GetControlState(lblProductName));

        SetWebsiteLinkItem(a_osParent.GetControlState(linkWebsite));
        SetSupportLinkItem(a_osParent.GetControlState(linkSupport));

        SetVersionItem(a_osParent.GetControlState(lblVersion));
        SetCopyrightItem(a_osParent.GetControlState(lblCopyright));
        SetCompanyItem(a_osParent.GetControlState(lblCompany));
        SetDescriptionItem(a_osParent.GetControlState(lblDescription));
        SetNotesItem(a_osParent.GetControlState(lblNotes));

        // After the bindings are stored, a string from the embedded table is passed to the
        // DevExpress about helper with the default product kind.
        DevExpress.Utils.About.AboutHelper.Show(DevExpress.Utils.About.ProductKind.Default, new DevExpress.Utils.About.ProductStringInfo(EmbeddedStringTable.GetString(1324660349)));
    }

    protected override void LayoutButtons()
    {
        // Pins the close button 12 pixels from the panel's right edge; for example, a 75-pixel
        // button in the 603-pixel panel lands at Left 516, which is the designer position.
        RightButton.Left = ButtonPanel.Width - RightButton.Width - 12;
    }

    public void SetTitle(string caption)
    {
        this.Text = caption;
    }

    #region Accessors

    public ConfigSource ProductNameItem()
    {
        return m_productNameItem;
    }

    private void SetProductNameItem(ConfigSource value)
    {
        m_productNameItem = value;
    }

    public ConfigSource WebsiteLinkItem()
    {
        return m_websiteLinkItem;
    }

    private void SetWebsiteLinkItem(ConfigSource value)
    {
        m_websiteLinkItem = value;
    }

    public ConfigSource SupportLinkItem()
    {
        return m_supportLinkItem;
    }

    private void SetSupportLinkItem(ConfigSource value)
    {
        m_supportLinkItem = value;
    }

    public ConfigSource VersionItem()
    {
        return m_versionItem;
    }

    private void SetVersionItem(ConfigSource value)
    {
        m_versionItem = value;
    }

    public ConfigSource CopyrightItem()
    {
        return m_copyrightItem;
    }

    private void SetCopyrightItem(ConfigSource value)
    {
        m_copyrightItem = value;
    }

    public ConfigSource CompanyItem()
    {
        return m_companyItem;
    }

    private void SetCompanyItem(ConfigSource value)
    {
        m_companyItem = value;
    }

    public ConfigSource DescriptionItem()
    {
        return m_descriptionItem;
    }

    private void SetDescriptionItem(ConfigSource value)
    {
        m_descriptionItem = value;
    }

    public ConfigSource NotesItem()
    {
        return m_notesItem;
    }

    private void SetNotesItem(ConfigSource value)
    {
        m_notesItem = value;
    }
    #endregion

    /// <summary>
    /// Disposes the designer's component container only on explicit disposal, then lets BaseDialog
    /// release the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended on both panels, the logo and the form while controls are placed, then
    /// resumed. LeftButton is moved to x 2336 and hidden, which leaves RightButton, mapped to
    /// Cancel and to CancelButton, as the only way to dismiss the dialog.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
        this.lblProductName = new LabelControl();
        this.lblVersion = new LabelControl();
        this.lblCopyrightCaption = new LabelControl();
        this.lblCopyright = new LabelControl();
        this.lblWebsiteCaption = new LabelControl();
        this.lblSupportCaption = new LabelControl();
        this.lblFooter = new LabelControl();
        this.lblDescription = new LabelControl();
        this.lblCompany = new LabelControl();
        this.logoPictureBox = new PictureBox();
        this.lblNotes = new LabelControl();
        this.linkWebsite = new HyperlinkLabelControl();
        this.linkSupport = new HyperlinkLabelControl();
        ((ISupportInitialize)this.ButtonPanel).BeginInit();
        this.ButtonPanel.SuspendLayout();
        ((ISupportInitialize)this.ContentPanel).BeginInit();
        this.ContentPanel.SuspendLayout();
        ((ISupportInitialize)this.logoPictureBox).BeginInit();
        this.SuspendLayout();
        //
        // ButtonPanel
        //
        this.ButtonPanel.Appearance.BackColor = Color.FromArgb(240, 240, 240);
        this.ButtonPanel.Appearance.ForeColor = Color.FromArgb(40, 40, 40);
        this.ButtonPanel.Appearance.Options.UseBackColor = true;
        this.ButtonPanel.Appearance.Options.UseForeColor = true;
        this.ButtonPanel.Controls.Add(this.lblFooter);
        this.ButtonPanel.Location = new Point(0, 236);
        this.ButtonPanel.Size = new Size(603, 50);
        this.ButtonPanel.Controls.SetChildIndex(this.LeftButton, 0);
        this.ButtonPanel.Controls.SetChildIndex(this.RightButton, 0);
        this.ButtonPanel.Controls.SetChildIndex(this.lblFooter, 0);
        //
        // ContentPanel
        //
        this.ContentPanel.Appearance.BackColor = Color.FromArgb(240, 240, 240);
        this.ContentPanel.Appearance.ForeColor = Color.FromArgb(40, 40, 40);
        this.ContentPanel.Appearance.Options.UseBackColor = true;
        this.ContentPanel.Appearance.Options.UseForeColor = true;
        this.ContentPanel.Controls.Add(this.linkSupport);
        this.ContentPanel.Controls.Add(this.linkWebsite);
        this.ContentPanel.Controls.Add(this.lblNotes);
        this.ContentPanel.Controls.Add(this.lblDescription);
        this.ContentPanel.Controls.Add(this.lblCompany);
        this.ContentPanel.Controls.Add(this.lblSupportCaption);
        this.ContentPanel.Controls.Add(this.lblWebsiteCaption);
        this.ContentPanel.Controls.Add(this.lblCopyright);
        this.ContentPanel.Controls.Add(this.lblCopyrightCaption);
        this.ContentPanel.Controls.Add(this.lblVersion);
        this.ContentPanel.Controls.Add(this.lblProductName);
        this.ContentPanel.Controls.Add(this.logoPictureBox);
        this.ContentPanel.Size = new Size(603, 236);
        //
        // RightButton
        //
        this.RightButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.RightButton.Appearance.Options.UseFont = true;
        this.RightButton.DialogResult = DialogResult.Cancel;
        this.RightButton.Location = new Point(516, 14);
        //
        // LeftButton
        //
        this.LeftButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.LeftButton.Appearance.Options.UseFont = true;
        this.LeftButton.DialogResult = DialogResult.Cancel;
        this.LeftButton.Location = new Point(2336, 0);
        this.LeftButton.Visible = false;
        //
        // lblProductName
        //
        this.lblProductName.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 15f, FontStyle.Bold);
        this.lblProductName.Appearance.Options.UseFont = true;
        this.lblProductName.Location = new Point(93, 20);
        this.lblProductName.Name = EmbeddedStringTable.GetString(1324660329);
        this.lblProductName.Size = new Size(196, 24);
        this.lblProductName.TabIndex = 1;
        this.lblProductName.Text = EmbeddedStringTable.GetString(1324660317);
        //
        // lblVersion
        //
        this.lblVersion.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f, FontStyle.Bold);
        this.lblVersion.Appearance.Options.UseFont = true;
        this.lblVersion.Location = new Point(93, 50);
        this.lblVersion.Name = EmbeddedStringTable.GetString(1324660279);
        this.lblVersion.Size = new Size(81, 16);
        this.lblVersion.TabIndex = 2;
        this.lblVersion.Text = EmbeddedStringTable.GetString(1324660267);
        //
        // lblCopyrightCaption
        //
        this.lblCopyrightCaption.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.lblCopyrightCaption.Appearance.Options.UseFont = true;
        this.lblCopyrightCaption.Location = new Point(93, 83);
        this.lblCopyrightCaption.Name = EmbeddedStringTable.GetString(1324660252);
        this.lblCopyrightCaption.Size = new Size(48, 16);
        this.lblCopyrightCaption.TabIndex = 3;
        this.lblCopyrightCaption.Text = EmbeddedStringTable.GetString(1324660722);
        //
        // lblCopyright
        //
        this.lblCopyright.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.lblCopyright.Appearance.Options.UseFont = true;
        this.lblCopyright.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblCopyright.Location = new Point(223, 83);
        this.lblCopyright.Name = EmbeddedStringTable.GetString(1324660707);
        this.lblCopyright.Size = new Size(368, 16);
        this.lblCopyright.TabIndex = 4;
        this.lblCopyright.Text = EmbeddedStringTable.GetString(1324660700);
        //
        // lblWebsiteCaption
        //
        this.lblWebsiteCaption.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.lblWebsiteCaption.Appearance.Options.UseFont = true;
        this.lblWebsiteCaption.Location = new Point(93, 105);
        this.lblWebsiteCaption.Name = EmbeddedStringTable.GetString(1324660644);
        this.lblWebsiteCaption.Size = new Size(114, 16);
        this.lblWebsiteCaption.TabIndex = 5;
        this.lblWebsiteCaption.Text = EmbeddedStringTable.GetString(1324660628);
        //
        // lblSupportCaption
        //
        this.lblSupportCaption.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.lblSupportCaption.Appearance.Options.UseFont = true;
        this.lblSupportCaption.Location = new Point(93, 127);
        this.lblSupportCaption.Name = EmbeddedStringTable.GetString(1324660620);
        this.lblSupportCaption.Size = new Size(117, 16);
        this.lblSupportCaption.TabIndex = 6;
        this.lblSupportCaption.Text = EmbeddedStringTable.GetString(1324660580);
        //
        // lblFooter
        //
        this.lblFooter.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.lblFooter.Appearance.Options.UseFont = true;
        this.lblFooter.Location = new Point(12, 17);
        this.lblFooter.Name = EmbeddedStringTable.GetString(1324660575);
        this.lblFooter.Size = new Size(369, 16);
        this.lblFooter.TabIndex = 7;
        this.lblFooter.Text = EmbeddedStringTable.GetString(1324660529);
        //
        // lblDescription
        //
        this.lblDescription.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.lblDescription.Appearance.Options.UseFont = true;
        this.lblDescription.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblDescription.Location = new Point(223, 149);
        this.lblDescription.Name = EmbeddedStringTable.GetString(1324648693);
        this.lblDescription.Size = new Size(368, 16);
        this.lblDescription.TabIndex = 10;
        this.lblDescription.Text = EmbeddedStringTable.GetString(1324648684);
        //
        // lblCompany
        //
        this.lblCompany.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.lblCompany.Appearance.Options.UseFont = true;
        this.lblCompany.Location = new Point(93, 149);
        this.lblCompany.Name = EmbeddedStringTable.GetString(1324648665);
        this.lblCompany.Size = new Size(81, 16);
        this.lblCompany.TabIndex = 9;
        this.lblCompany.Text = EmbeddedStringTable.GetString(1324664079);
        //
        // logoPictureBox
        //
        this.logoPictureBox.Image = (Image)resources.GetObject(EmbeddedStringTable.GetString(1324648650));
        this.logoPictureBox.Location = new Point(20, 20);
        this.logoPictureBox.Name = EmbeddedStringTable.GetString(1324648639);
        this.logoPictureBox.Size = new Size(64, 64);
        this.logoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
        this.logoPictureBox.TabIndex = 0;
        this.logoPictureBox.TabStop = false;
        //
        // lblNotes
        //
        this.lblNotes.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.lblNotes.Appearance.Options.UseFont = true;
        this.lblNotes.Appearance.Options.UseTextOptions = true;
        this.lblNotes.Appearance.TextOptions.VAlignment = VertAlignment.Top;
        this.lblNotes.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        this.lblNotes.AutoSizeMode = LabelAutoSizeMode.None;
        this.lblNotes.Location = new Point(223, 171);
        this.lblNotes.Name = EmbeddedStringTable.GetString(1324648618);
        this.lblNotes.Size = new Size(368, 59);
        this.lblNotes.TabIndex = 11;
        this.lblNotes.Text = EmbeddedStringTable.GetString(1324648580);
        //
        // linkWebsite
        //
        this.linkWebsite.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.linkWebsite.Appearance.Options.UseFont = true;
        this.linkWebsite.AutoSizeMode = LabelAutoSizeMode.None;
        this.linkWebsite.Location = new Point(223, 105);
        this.linkWebsite.Name = EmbeddedStringTable.GetString(1324648573);
        this.linkWebsite.Size = new Size(368, 16);
        this.linkWebsite.TabIndex = 12;
        this.linkWebsite.Text = EmbeddedStringTable.GetString(1324648537);
        this.linkWebsite.HyperlinkClick += (sender, e) => AppEnvironment.OpenFile(this.linkWebsite.Text);
        //
        // linkSupport
        //
        this.linkSupport.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.linkSupport.Appearance.Options.UseFont = true;
        this.linkSupport.AutoSizeMode = LabelAutoSizeMode.None;
        this.linkSupport.Location = new Point(223, 127);
        this.linkSupport.Name = EmbeddedStringTable.GetString(1324648498);
        this.linkSupport.Size = new Size(368, 16);
        this.linkSupport.TabIndex = 13;
        this.linkSupport.Text = EmbeddedStringTable.GetString(1324648465);
        this.linkSupport.HyperlinkClick += (sender, e) => AppEnvironment.OpenFile(this.linkSupport.Text);
        //
        // AboutForm
        //
        this.CancelButton = this.RightButton;
        this.ClientSize = new Size(603, 286);
        this.Font = new Font(EmbeddedStringTable.GetString(1324672742), 10f);
        this.Name = EmbeddedStringTable.GetString(1324648449);
        this.Text = EmbeddedStringTable.GetString(1324662087);
        ((ISupportInitialize)this.ButtonPanel).EndInit();
        this.ButtonPanel.ResumeLayout(false);
        this.ButtonPanel.PerformLayout();
        ((ISupportInitialize)this.ContentPanel).EndInit();
        this.ContentPanel.ResumeLayout(false);
        this.ContentPanel.PerformLayout();
        ((ISupportInitialize)this.logoPictureBox).EndInit();
        this.ResumeLayout(false);
    }
}
