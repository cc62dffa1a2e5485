/*
 * An about dialog built on AboutForm that keeps its layout and only sets the logo image, the label
 * fonts, the panel sizes and the form name from resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class BannerDialog : AboutForm
{
    private IContainer components = null;

    public BannerDialog()
    {
        InitializeComponent();
    }

    public BannerDialog(ControlBinder binder, Form owner) : base(binder, owner)
    {
        InitializeComponent();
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
        var resources = new ComponentResourceManager(typeof(BannerDialog));
        ((ISupportInitialize)logoPictureBox).BeginInit();
        ((ISupportInitialize)ButtonPanel).BeginInit();
        ButtonPanel.SuspendLayout();
        ((ISupportInitialize)ContentPanel).BeginInit();
        ContentPanel.SuspendLayout();
        SuspendLayout();
        // 
        // logoPictureBox
        // 
        logoPictureBox.Image = (Image)resources.GetObject(EmbeddedStringTable.GetString(1324648650));
        // 
        // ButtonPanel
        // 
        ButtonPanel.Location = new Point(0, 226);
        // 
        // ContentPanel
        // 
        ContentPanel.Size = new Size(603, 226);
        // 
        // lblProductName
        // 
        lblProductName.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        lblProductName.Appearance.Options.UseFont = true;
        // 
        // lblVersion
        // 
        lblVersion.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        lblVersion.Appearance.Options.UseFont = true;
        // 
        // BannerDialog
        // 
        AutoScaleDimensions = new SizeF(8f, 16f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(603, 276);
        Name = EmbeddedStringTable.GetString(1324710769);
        Text = string.Empty;
        ((ISupportInitialize)logoPictureBox).EndInit();
        ((ISupportInitialize)ButtonPanel).EndInit();
        ButtonPanel.ResumeLayout(false);
        ButtonPanel.PerformLayout();
        ((ISupportInitialize)ContentPanel).EndInit();
        ContentPanel.ResumeLayout(false);
        ContentPanel.PerformLayout();
        ResumeLayout(false);
    }
}
