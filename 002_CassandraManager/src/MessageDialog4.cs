/*
 * A modal message dialog with Yes and No buttons and an optional Cancel button. Each Show method
 * sets the prompt text and switches Cancel on or off, which also re-lays the buttons. It then maps
 * the DialogResult to its own return value.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class MessageDialog4 : ButtonDialog {
    private bool cancelVisible;
    private IContainer components;
    private SimpleButton cancelButton;
    private PictureEdit pictureBox;
    private LabelControl promptLabel;

    public MessageDialog4(Form owner) : base(owner) {
        InitializeComponent();
    }

    public DialogChoice ShowYesNoCancel(string message) {
        this.SetMessage(message);
        this.SetCancelVisible(true);

        // Only Yes and No map directly; any other result, such as closing the window, counts as
        // Cancel.
        switch (base.ShowDialog(ParentForm)) {
            case DialogResult.Yes:
                return DialogChoice.Yes;
            case DialogResult.No:
                return DialogChoice.No;
            default:
                return DialogChoice.Cancel;
        }
    }

    public bool ConfirmYesNo(string message) {
        this.SetMessage(message);
        this.SetCancelVisible(false);

        // Anything but Yes returns false, including Escape, which here triggers the right-hand No
        // button.
        return base.ShowDialog(ParentForm) == DialogResult.Yes;
    }

    internal bool IsCancelVisible() {
        return this.cancelVisible;
    }

    internal void SetCancelVisible(bool cancelVisible) {
        this.cancelVisible = cancelVisible;
        // Escape presses the Cancel button when it is shown and the No button otherwise.
        base.CancelButton = cancelVisible ? (IButtonControl)this.cancelButton : this.RightButton;
        this.LayoutButtons();
    }

    /// <summary>
    /// Buttons are placed right to left, 12 pixels from the panel edge and 6 pixels apart; for
    /// example, a 524-pixel panel and a 75-pixel Cancel button put Cancel at 437.
    /// </summary>
    protected override void LayoutButtons() {
        this.cancelButton.Visible = this.cancelVisible;
        if (this.cancelVisible) {
            this.cancelButton.Left = this.ButtonPanel.Width - this.cancelButton.Width - 12;
            this.RightButton.Left = this.cancelButton.Left - this.RightButton.Width - 6;
            this.LeftButton.Left = this.RightButton.Left - this.LeftButton.Width - 6;
            this.LeftButton.Top = this.RightButton.Top = this.cancelButton.Top = 15;
        } else {
            this.RightButton.Left = this.ButtonPanel.Width - this.RightButton.Width - 12;
            this.LeftButton.Left = this.RightButton.Left - this.LeftButton.Width - 6;
        }
    }

    public string GetMessage() {
        return this.promptLabel.Text;
    }

    public void SetMessage(string text) {
        this.promptLabel.Text = text;
    }

    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageDialog4));
        this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
        this.pictureBox = new DevExpress.XtraEditors.PictureEdit();
        this.promptLabel = new DevExpress.XtraEditors.LabelControl();
        ((ISupportInitialize)this.ButtonPanel).BeginInit();
        this.ButtonPanel.SuspendLayout();
        ((ISupportInitialize)this.ContentPanel).BeginInit();
        this.ContentPanel.SuspendLayout();
        ((ISupportInitialize)this.pictureBox.Properties).BeginInit();
        base.SuspendLayout();

        this.ButtonPanel.Appearance.BackColor = Color.FromArgb(240, 240, 240);
        this.ButtonPanel.Appearance.ForeColor = Color.FromArgb(40, 40, 40);
        this.ButtonPanel.Appearance.Options.UseBackColor = true;
        this.ButtonPanel.Appearance.Options.UseForeColor = true;
        this.ButtonPanel.Controls.Add(this.cancelButton);
        this.ButtonPanel.Location = new Point(0, 111);
        this.ButtonPanel.Margin = new Padding(4);
        this.ButtonPanel.Controls.SetChildIndex(this.RightButton, 0);
        this.ButtonPanel.Controls.SetChildIndex(this.LeftButton, 0);
        this.ButtonPanel.Controls.SetChildIndex(this.cancelButton, 0);

        this.ContentPanel.Appearance.BackColor = Color.FromArgb(240, 240, 240);
        this.ContentPanel.Appearance.ForeColor = Color.FromArgb(40, 40, 40);
        this.ContentPanel.Appearance.Options.UseBackColor = true;
        this.ContentPanel.Appearance.Options.UseForeColor = true;
        this.ContentPanel.Controls.Add(this.promptLabel);
        this.ContentPanel.Controls.Add(this.pictureBox);
        this.ContentPanel.Margin = new Padding(4);
        this.ContentPanel.Size = new Size(524, 111);

        this.LeftButton.Anchor = AnchorStyles.Right;
        this.LeftButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.LeftButton.Appearance.Options.UseFont = true;
        this.LeftButton.DialogResult = DialogResult.Yes;
        this.LeftButton.Location = new Point(158, 14);
        this.LeftButton.LookAndFeel.UseDefaultLookAndFeel = false;
        this.LeftButton.Margin = new Padding(4);
        this.LeftButton.Text = EmbeddedStringTable.GetString(1324659464);

        this.RightButton.Anchor = AnchorStyles.Right;
        this.RightButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.RightButton.Appearance.Options.UseFont = true;
        this.RightButton.DialogResult = DialogResult.No;
        this.RightButton.Location = new Point(241, 14);
        this.RightButton.LookAndFeel.UseDefaultLookAndFeel = false;
        this.RightButton.Margin = new Padding(4);
        this.RightButton.Text = EmbeddedStringTable.GetString(1324659457);

        this.cancelButton.Anchor = AnchorStyles.Right;
        this.cancelButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.cancelButton.Appearance.Options.UseFont = true;
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Location = new Point(436, 14);
        this.cancelButton.Margin = new Padding(4);
        this.cancelButton.Name = EmbeddedStringTable.GetString(1324648933);
        this.cancelButton.Size = new Size(75, 25);
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = EmbeddedStringTable.GetString(1324671563);

        this.pictureBox.Dock = DockStyle.Left;
        this.pictureBox.EditValue = resources.GetObject(EmbeddedStringTable.GetString(1324648914));
        this.pictureBox.Location = new Point(0, 0);
        this.pictureBox.Margin = new Padding(4);
        this.pictureBox.Name = EmbeddedStringTable.GetString(1324648881);
        this.pictureBox.Properties.Appearance.BackColor = Color.Transparent;
        this.pictureBox.Properties.Appearance.Options.UseBackColor = true;
        this.pictureBox.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.pictureBox.Properties.ReadOnly = true;
        this.pictureBox.Size = new Size(66, 111);
        this.pictureBox.TabIndex = 0;

        this.promptLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.promptLabel.Appearance.Options.UseFont = true;
        this.promptLabel.Appearance.Options.UseTextOptions = true;
        this.promptLabel.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        this.promptLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.promptLabel.Dock = DockStyle.Fill;
        this.promptLabel.Location = new Point(66, 0);
        this.promptLabel.Margin = new Padding(4);
        this.promptLabel.Name = EmbeddedStringTable.GetString(1324648866);
        this.promptLabel.Padding = new Padding(0, 0, 21, 0);
        this.promptLabel.Size = new Size(458, 111);
        this.promptLabel.TabIndex = 1;
        this.promptLabel.Text = EmbeddedStringTable.GetString(1324648849);

        base.AutoScaleDimensions = new SizeF(96f, 96f);
        base.CancelButton = this.RightButton;
        base.ClientSize = new Size(524, 161);
        this.Font = new Font(EmbeddedStringTable.GetString(1324672742), 10f, FontStyle.Regular, GraphicsUnit.Point, 204);
        base.Margin = new Padding(4);
        base.Name = EmbeddedStringTable.GetString(1324642717);
        this.Text = EmbeddedStringTable.GetString(1324648823);

        ((ISupportInitialize)this.ButtonPanel).EndInit();
        this.ButtonPanel.ResumeLayout(false);
        ((ISupportInitialize)this.ContentPanel).EndInit();
        this.ContentPanel.ResumeLayout(false);
        ((ISupportInitialize)this.pictureBox.Properties).EndInit();
        base.ResumeLayout(false);
    }
}
