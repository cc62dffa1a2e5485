/*
 * Dialog showing a logo, a wrapped value text, and key and path hyperlinks. Callers fill these
 * through SetValue, SetName, SetPath and SetKey, and clicking either link passes that link's
 * current text to AppEnvironment.OpenFile. Only LeftButton is shown, and it acts as the Cancel
 * button.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;

internal sealed class AboutDialog : BaseDialog, ISettingsStore, IEntityBase
{
    private System.ComponentModel.IContainer components;

    private DevExpress.XtraEditors.LabelControl pathCaptionLabel;

    private DevExpress.XtraEditors.LabelControl keyCaptionLabel;

    private DevExpress.XtraEditors.LabelControl valueLabel;

    private DevExpress.XtraEditors.PictureEdit logoPictureEdit;

    private DevExpress.XtraEditors.HyperlinkLabelControl keyLinkLabel;

    private DevExpress.XtraEditors.HyperlinkLabelControl pathLinkLabel;

    public AboutDialog()
    {
        InitializeComponent();
    }

    public AboutDialog(ControlBinder binder, System.Windows.Forms.Form owner) : base(binder, owner)
    {
        InitializeComponent();
    }

    public void SetValue(string value)
    {
        valueLabel.Text = value;
    }

    public void SetName(string name)
    {
        Text = name;
    }

    public void SetPath(string path)
    {
        pathLinkLabel.Text = path;
    }

    public void SetKey(string key)
    {
        keyLinkLabel.Text = key;
    }

    protected override void LayoutButtons()
    {
        // Pins the button 12 pixels from the panel's right edge. For example, a 75-pixel-wide
        // button on the 561-pixel panel gets 561 - 75 - 12 = 474.
        LeftButton.Left = ButtonPanel.Width - LeftButton.Width - 12;
    }

    private void OnKeyLinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
    {
        // Opens whatever text SetKey last placed on the label.
        AppEnvironment.OpenFile(keyLinkLabel.Text);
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
        keyCaptionLabel = new DevExpress.XtraEditors.LabelControl();
        pathCaptionLabel = new DevExpress.XtraEditors.LabelControl();
        valueLabel = new DevExpress.XtraEditors.LabelControl();
        logoPictureEdit = new DevExpress.XtraEditors.PictureEdit();
        keyLinkLabel = new DevExpress.XtraEditors.HyperlinkLabelControl();
        pathLinkLabel = new DevExpress.XtraEditors.HyperlinkLabelControl();
        ((System.ComponentModel.ISupportInitialize)ButtonPanel).BeginInit();
        ButtonPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)ContentPanel).BeginInit();
        ContentPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)logoPictureEdit.Properties).BeginInit();
        SuspendLayout();
        ButtonPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        ButtonPanel.Appearance.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        ButtonPanel.Appearance.Options.UseBackColor = true;
        ButtonPanel.Appearance.Options.UseForeColor = true;
        ButtonPanel.Location = new System.Drawing.Point(0, 142);
        ButtonPanel.Size = new System.Drawing.Size(561, 50);
        ContentPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
        ContentPanel.Appearance.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        ContentPanel.Appearance.Options.UseBackColor = true;
        ContentPanel.Appearance.Options.UseForeColor = true;
        ContentPanel.Controls.Add(pathLinkLabel);
        ContentPanel.Controls.Add(keyLinkLabel);
        ContentPanel.Controls.Add(logoPictureEdit);
        ContentPanel.Controls.Add(valueLabel);
        ContentPanel.Controls.Add(pathCaptionLabel);
        ContentPanel.Controls.Add(keyCaptionLabel);
        ContentPanel.Size = new System.Drawing.Size(561, 142);
        LeftButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        LeftButton.Appearance.Options.UseFont = true;
        LeftButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        LeftButton.Location = new System.Drawing.Point(474, 13);
        LeftButton.Text = EmbeddedStringTable.GetString(1324672604);
        RightButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        RightButton.Appearance.Options.UseFont = true;
        RightButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        RightButton.Location = new System.Drawing.Point(2336, 0);
        RightButton.Visible = false;
        keyCaptionLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        keyCaptionLabel.Appearance.Options.UseFont = true;
        keyCaptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        keyCaptionLabel.Location = new System.Drawing.Point(20, 79);
        keyCaptionLabel.Name = EmbeddedStringTable.GetString(1324640521);
        keyCaptionLabel.Size = new System.Drawing.Size(144, 16);
        keyCaptionLabel.TabIndex = 5;
        keyCaptionLabel.Text = EmbeddedStringTable.GetString(1324641016);
        pathCaptionLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        pathCaptionLabel.Appearance.Options.UseFont = true;
        pathCaptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        pathCaptionLabel.Location = new System.Drawing.Point(20, 101);
        pathCaptionLabel.Name = EmbeddedStringTable.GetString(1324640981);
        pathCaptionLabel.Size = new System.Drawing.Size(144, 16);
        pathCaptionLabel.TabIndex = 6;
        pathCaptionLabel.Text = EmbeddedStringTable.GetString(1324640969);
        valueLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        valueLabel.Appearance.Options.UseFont = true;
        valueLabel.Appearance.Options.UseTextOptions = true;
        valueLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        valueLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        valueLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        valueLabel.Location = new System.Drawing.Point(77, 21);
        valueLabel.Name = EmbeddedStringTable.GetString(1324640932);
        valueLabel.Size = new System.Drawing.Size(456, 50);
        valueLabel.TabIndex = 11;
        valueLabel.Text = EmbeddedStringTable.GetString(1324640916);
        logoPictureEdit.EditValue = resources.GetObject(EmbeddedStringTable.GetString(1324648914));
        logoPictureEdit.Location = new System.Drawing.Point(20, 21);
        logoPictureEdit.Margin = new System.Windows.Forms.Padding(4);
        logoPictureEdit.Name = EmbeddedStringTable.GetString(1324648881);
        logoPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
        logoPictureEdit.Properties.Appearance.Options.UseBackColor = true;
        logoPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        logoPictureEdit.Properties.ReadOnly = true;
        logoPictureEdit.Size = new System.Drawing.Size(50, 50);
        logoPictureEdit.TabIndex = 12;
        keyLinkLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        keyLinkLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
        keyLinkLabel.Appearance.Options.UseFont = true;
        keyLinkLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        keyLinkLabel.Location = new System.Drawing.Point(170, 81);
        keyLinkLabel.Name = EmbeddedStringTable.GetString(1324640897);
        keyLinkLabel.Size = new System.Drawing.Size(379, 16);
        keyLinkLabel.TabIndex = 13;
        keyLinkLabel.Text = EmbeddedStringTable.GetString(1324640885);
        keyLinkLabel.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(OnKeyLinkClick);
        pathLinkLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        pathLinkLabel.Appearance.Options.UseFont = true;
        pathLinkLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        pathLinkLabel.Location = new System.Drawing.Point(170, 101);
        pathLinkLabel.Name = EmbeddedStringTable.GetString(1324640866);
        pathLinkLabel.Size = new System.Drawing.Size(379, 16);
        pathLinkLabel.TabIndex = 14;
        pathLinkLabel.Text = EmbeddedStringTable.GetString(1324640859);
        pathLinkLabel.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(delegate (object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            AppEnvironment.OpenFile(pathLinkLabel.Text);
        });
        base.CancelButton = LeftButton;
        base.ClientSize = new System.Drawing.Size(561, 192);
        Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324672742), 10f);
        base.Name = EmbeddedStringTable.GetString(1324640847);
        Text = string.Empty;
        ((System.ComponentModel.ISupportInitialize)ButtonPanel).EndInit();
        ButtonPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)ContentPanel).EndInit();
        ContentPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)logoPictureEdit.Properties).EndInit();
        ResumeLayout(false);
    }
}
