using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Banner dialog built on AboutForm; only fonts, logo image, panel geometry and client size differ
/// from the base layout.
/// </summary>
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
        ((ISupportInitialize)bottomPanel).BeginInit();
        bottomPanel.SuspendLayout();
        ((ISupportInitialize)topPanel).BeginInit();
        topPanel.SuspendLayout();
        SuspendLayout();
        // 
        // logoPictureBox
        // 
        logoPictureBox.Image = (Image)resources.GetObject(EmbeddedStringTable.GetString(1324648650));
        // 
        // bottomPanel
        // 
        bottomPanel.Location = new Point(0, 226);
        // 
        // topPanel
        // 
        topPanel.Size = new Size(603, 226);
        // 
        // productLabel
        // 
        productLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        productLabel.Appearance.Options.UseFont = true;
        // 
        // versionLabel
        // 
        versionLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        versionLabel.Appearance.Options.UseFont = true;
        // 
        // BannerDialog
        // 
        AutoScaleDimensions = new SizeF(8f, 16f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(603, 276);
        Name = EmbeddedStringTable.GetString(1324710769);
        Text = string.Empty;
        ((ISupportInitialize)logoPictureBox).EndInit();
        ((ISupportInitialize)bottomPanel).EndInit();
        bottomPanel.ResumeLayout(false);
        bottomPanel.PerformLayout();
        ((ISupportInitialize)topPanel).EndInit();
        topPanel.ResumeLayout(false);
        topPanel.PerformLayout();
        ResumeLayout(false);
    }
}
