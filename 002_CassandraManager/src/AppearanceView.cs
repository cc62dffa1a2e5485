/*
 * Styles a DevExpress page. The binder constructor builds the designer layout, applies colors,
 * refreshes the view and sets two button images. ReapplyAppearance repeats only the color step.
 * GetNodeImage maps node keys to bitmaps.
 */
using DevExpress.LookAndFeel;
using System.ComponentModel;
using System.Drawing;

internal sealed class AppearanceView : BaseEditView {
    private IContainer components;

    /// <summary>
    /// Builds only the layout; unlike the binder constructor, it applies no colors, no refresh and
    /// no button images.
    /// </summary>
    public AppearanceView() {
        InitializeComponent();
    }

    public AppearanceView(ControlBinder binder) : base(binder) {
        InitializeComponent();
        this.initialize();
        RefreshView();
        this.primaryButton.Image = ImageResources4.GetBitmap07();
        this.secondaryButton.Image = ImageResources4.GetBitmap14();
    }

    public override void ReapplyAppearance() {
        base.ReapplyAppearance();
        this.initialize();
    }

    private void initialize() {
        // One color fills the header and both item views. A second color becomes the text color of
        // the labels, whose backgrounds are then made transparent.
        Color color = HiddenText.ToColor(EmbeddedStringTable.GetString(1324693911));
        this.headerPanel.Appearance.BackColor = color;
        this.rightItemsView.SetBackColor(color);
        this.leftItemsView.SetBackColor(color);

        Color textColor = HiddenText.ToColor(EmbeddedStringTable.GetString(1324693893));

        this.rbTheme10.ForeColor = textColor;
        this.pbAssigned.ForeColor = textColor;
        this.rbTheme9.ForeColor = textColor;
        this.rbTheme20.ForeColor = textColor;
        this.rbTheme10.ForeColor = textColor;

        this.rbTheme10.BackColor = Color.Transparent;
        this.pbAssigned.BackColor = Color.Transparent;
        this.rbTheme9.BackColor = Color.Transparent;
        this.rbTheme20.BackColor = Color.Transparent;
        this.rbTheme10.BackColor = Color.Transparent;
    }

    /// <summary>
    /// Compares the key against six table strings in order and returns the first matching bitmap;
    /// any other key, including null, returns null.
    /// </summary>
    protected override Image GetNodeImage(string key) {
        if (key == EmbeddedStringTable.GetString(1324729637)) {
            return ImageResources4.GetBitmap06();
        }
        if (key == EmbeddedStringTable.GetString(1324724606)) {
            return ImageResources4.GetBitmap20();
        }
        if (key == EmbeddedStringTable.GetString(1324724924)) {
            return ImageResources4.GetBitmap21();
        }
        if (key == EmbeddedStringTable.GetString(1324724528)) {
            return ImageResources4.GetBitmap12();
        }
        if (key == EmbeddedStringTable.GetString(1324724511)) {
            return ImageResources4.GetBitmap02();
        }
        if (key == EmbeddedStringTable.GetString(1324724945)) {
            return ImageResources4.GetBitmap22();
        }
        return null;
    }

    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Each BeginInit and SuspendLayout at the top is paired with an EndInit and ResumeLayout at
    /// the bottom, so the property changes in between are applied as one batch.
    /// </summary>
    private void InitializeComponent() {
        ((ISupportInitialize)this.headerPanel).BeginInit();
        this.headerPanel.SuspendLayout();
        ((ISupportInitialize)this.rbTheme8).BeginInit();
        ((ISupportInitialize)this.panelContainer).BeginInit();
        this.panelContainer.SuspendLayout();
        ((ISupportInitialize)this.panelControl1).BeginInit();
        this.panelControl1.SuspendLayout();
        ((ISupportInitialize)this.panelControl2).BeginInit();
        this.panelControl2.SuspendLayout();
        ((ISupportInitialize)this.panelViewer).BeginInit();
        this.panelViewer.SuspendLayout();
        base.SuspendLayout();

        this.pbAssigned.Appearance.BackColor = SystemColors.ActiveCaption;
        this.pbAssigned.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324644650), 10f);
        this.pbAssigned.Appearance.ForeColor = Color.White;
        this.pbAssigned.Location = new Point(136, 37);

        this.rbTheme8.Image = ImageResources4.GetBitmap18();

        this.rbTheme20.Appearance.BackColor = SystemColors.ActiveCaption;
        this.rbTheme20.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324644650), 10f);
        this.rbTheme20.Appearance.ForeColor = Color.White;
        this.rbTheme20.Location = new Point(171, 58);

        this.rbTheme9.Appearance.BackColor = SystemColors.ActiveCaption;
        this.rbTheme9.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324644650), 10f);
        this.rbTheme9.Appearance.ForeColor = Color.White;
        this.rbTheme9.Location = new Point(82, 58);

        this.rbTheme10.Appearance.BackColor = SystemColors.ActiveCaption;
        this.rbTheme10.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324644650), 10f);
        this.rbTheme10.Appearance.ForeColor = Color.White;
        this.rbTheme10.Location = new Point(82, 37);

        this.pnlButton.Location = new Point(293, 55);

        this.panelContainer.Appearance.BackColor = System.Drawing.Color.White;
        this.panelContainer.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.panelContainer.Appearance.Options.UseBackColor = true;
        this.panelContainer.Appearance.Options.UseFont = true;
        this.panelContainer.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
        this.panelContainer.LookAndFeel.UseDefaultLookAndFeel = false;
        this.panelContainer.Size = new Size(720, 503);

        this.panelControl1.Size = new Size(383, 423);

        this.panelControl2.Appearance.BackColor = SystemColors.Control;
        this.panelControl2.Appearance.Options.UseBackColor = true;
        this.panelControl2.Size = new Size(337, 423);

        this.panelControl3.Size = new Size(285, 17);
        this.panelControl3.Text = EmbeddedStringTable.GetString(1324693875);

        this.panelViewer.Size = new Size(720, 423);

        base.Name = EmbeddedStringTable.GetString(1324693855);
        base.Size = new Size(720, 503);

        ((ISupportInitialize)this.headerPanel).EndInit();
        this.headerPanel.ResumeLayout(false);
        this.headerPanel.PerformLayout();
        ((ISupportInitialize)this.rbTheme8).EndInit();
        ((ISupportInitialize)this.panelContainer).EndInit();
        this.panelContainer.ResumeLayout(false);
        ((ISupportInitialize)this.panelControl1).EndInit();
        this.panelControl1.ResumeLayout(false);
        ((ISupportInitialize)this.panelControl2).EndInit();
        this.panelControl2.ResumeLayout(false);
        this.panelControl2.PerformLayout();
        ((ISupportInitialize)this.panelViewer).EndInit();
        this.panelViewer.ResumeLayout(false);
        base.ResumeLayout(false);
    }
}
