/*
 * Shows a message next to an icon in a dialog with two or three buttons and reports which button
 * closed it. ShowConfirm hides the extra button and turns the result into a yes/no answer.
 * ShowWithResult shows the extra button and returns the raw DialogResult. The hasCancel flag links
 * SetExtraButtonVisible to the LayoutButtons override, which places the buttons again from the
 * panel's right edge whenever the flag changes.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class MessageDialog2 : BaseDialog
{
    /// <summary>
    /// Read by LayoutButtons. Set it through SetExtraButtonVisible so that the layout is redone.
    /// </summary>
    private bool hasCancel;
    private IContainer components;
    private SimpleButton button;
    private PictureEdit pictureEdit;
    private LabelControl label;

    public MessageDialog2()
    {
        this.InitializeComponent();
    }

    public MessageDialog2(ControlBinder binder, Form parent)
        : base(binder, parent)
    {
        this.InitializeComponent();
    }

    public bool ShowConfirm(string message)
    {
        this.SetMessage(message);
        this.SetExtraButtonVisible(false);
        // LeftButton carries DialogResult.Yes, so only that button yields true. RightButton, which
        // is also the form's CancelButton, yields false.
        return base.ShowDialog(ParentForm) == DialogResult.Yes;
    }

    public DialogResult ShowWithResult(string message)
    {
        this.SetMessage(message);
        this.SetExtraButtonVisible(true);
        return base.ShowDialog(ParentForm);
    }

    internal bool IsExtraButtonVisible()
    {
        return this.hasCancel;
    }

    internal void SetExtraButtonVisible(bool hasCancel)
    {
        this.hasCancel = hasCancel;
        this.LayoutButtons();
    }

    protected override void LayoutButtons()
    {
        this.button.Visible = this.hasCancel;
        if (this.hasCancel)
        {
            // The buttons are placed right to left with a 12-pixel right margin and 6-pixel gaps.
            // For example, with a 524-wide panel and three 75-wide buttons, button lands at 437,
            // RightButton at 356 and LeftButton at 275.
            this.button.Left = this.ButtonPanel.Width - this.button.Width - 12;
            this.RightButton.Left = this.button.Left - this.RightButton.Width - 6;
            this.LeftButton.Left = this.RightButton.Left - this.LeftButton.Width - 6;
            // Top is set only in the three-button case. The two-button branch keeps the buttons'
            // existing Top.
            this.LeftButton.Top = this.RightButton.Top = this.button.Top = 15;
            return;
        }

        // For example, with a 524-wide panel and 75-wide buttons, RightButton lands at 437 and
        // LeftButton at 356, taking the place of the hidden button.
        this.RightButton.Left = this.ButtonPanel.Width - this.RightButton.Width - 12;
        this.LeftButton.Left = this.RightButton.Left - this.LeftButton.Width - 6;
    }

    public string GetMessage()
    {
        return this.label.Text;
    }

    public void SetMessage(string value)
    {
        this.label.Text = value;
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
    /// The BeginInit and SuspendLayout calls at the start pair with the EndInit and ResumeLayout
    /// calls at the end, so layout is held back while the properties are set.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(MessageDialog2));
        button = new SimpleButton();
        pictureEdit = new PictureEdit();
        label = new LabelControl();
        ((ISupportInitialize) ButtonPanel).BeginInit();
        ButtonPanel.SuspendLayout();
        ((ISupportInitialize) ContentPanel).BeginInit();
        ContentPanel.SuspendLayout();
        pictureEdit.Properties.BeginInit();
        SuspendLayout();

        ButtonPanel.Controls.Add(button);
        ButtonPanel.Location = new Point(0, 111);
        ButtonPanel.Margin = new Padding(4);
        ButtonPanel.Controls.SetChildIndex(RightButton, 0);
        ButtonPanel.Controls.SetChildIndex(LeftButton, 0);
        ButtonPanel.Controls.SetChildIndex(button, 0);
        ContentPanel.Controls.Add(label);
        ContentPanel.Controls.Add(pictureEdit);
        ContentPanel.Margin = new Padding(4);
        ContentPanel.Size = new Size(524, 111);
        LeftButton.Anchor = AnchorStyles.Right;
        LeftButton.Appearance.Font = new Font(Config.FontFamily, 10.0f);
        LeftButton.Appearance.Options.UseFont = true;
        LeftButton.DialogResult = DialogResult.Yes;
        LeftButton.Location = new Point(205, 13);
        LeftButton.Text = Config.OkText;
        RightButton.Anchor = AnchorStyles.Right;
        RightButton.Appearance.Font = new Font(Config.FontFamily, 10.0f);
        RightButton.Appearance.Options.UseFont = true;
        RightButton.DialogResult = DialogResult.Cancel;
        RightButton.Location = new Point(286, 13);
        RightButton.Text = Config.CancelText;
        button.Anchor = AnchorStyles.Right;
        button.Appearance.Font = new Font(Config.FontFamily, 10.0f);
        button.Appearance.Options.UseFont = true;
        button.DialogResult = DialogResult.Cancel;
        button.Location = new Point(437, 13);
        button.Name = "button";
        button.Size = new Size(75, 25);
        button.TabIndex = 2;
        button.Text = Config.CancelText;
        pictureEdit.Dock = DockStyle.Left;
        pictureEdit.EditValue = resources.GetObject("pictureEdit.EditValue");
        pictureEdit.Location = new Point(0, 0);
        pictureEdit.Margin = new Padding(4);
        pictureEdit.Name = "pictureEdit";
        pictureEdit.Properties.Appearance.BackColor = Color.Transparent;
        pictureEdit.Properties.Appearance.Options.UseBackColor = true;
        pictureEdit.Properties.BorderStyle = BorderStyles.NoBorder;
        pictureEdit.Properties.ReadOnly = true;
        pictureEdit.Size = new Size(66, 111);
        pictureEdit.TabIndex = 0;
        label.Appearance.Font = new Font(Config.FontFamily, 10.0f);
        label.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
        label.AutoSizeMode = LabelAutoSizeMode.None;
        label.Dock = DockStyle.Fill;
        label.Location = new Point(66, 0);
        label.Margin = new Padding(4);
        label.Name = "label";
        label.Padding = new Padding(0, 0, 21, 0);
        label.Size = new Size(458, 111);
        label.TabIndex = 1;
        label.Text = "Text";
        CancelButton = this.RightButton;
        ClientSize = new Size(524, 161);
        Font = new Font("Verdana", 10.0f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0xCC);
        Margin = new Padding(4);
        Name = "ProgressForm";
        Text = Config.ProgressFormText;
        ((ISupportInitialize) ButtonPanel).EndInit();
        ButtonPanel.ResumeLayout(false);
        ((ISupportInitialize) ContentPanel).EndInit();
        ContentPanel.ResumeLayout(false);
        pictureEdit.Properties.EndInit();
        ResumeLayout(false);
    }
}
