/// <summary>
/// Shows a red status message beside an icon and fits its own height to the message. Text is routed
/// to Message, so setting either property updates the label and triggers the resize.
/// </summary>
internal sealed class StatusBanner : StatusPanel
{
    private System.ComponentModel.IContainer components = null;

    private DevExpress.XtraEditors.PanelControl outerPanel;

    private DevExpress.XtraEditors.PanelControl innerPanel;

    private System.Windows.Forms.PictureBox iconPictureBox;

    private DevExpress.XtraEditors.LabelControl messageLabel;

    public StatusBanner()
    {
        this.InitializeComponent();
        // Clears the placeholder text that InitializeComponent assigns.
        this.messageLabel.Text = string.Empty;
    }

    [System.ComponentModel.DefaultValue("")]
    [System.ComponentModel.Browsable(false)]
    public string Message
    {
        get
        {
            return this.messageLabel.Text;
        }
        set
        {
            this.messageLabel.Text = value;
            this.messageLabel.Update();
            // When the banner is docked to fill, the parent controls its height, so no resize is
            // done.
            if (this.Dock != System.Windows.Forms.DockStyle.Fill)
            {
                // The label's top offset serves as both the top and bottom margin. For example,
                // with a top of 15, a 32-pixel label and a 32-pixel icon give a height of 62.
                int num = this.messageLabel.Height + this.messageLabel.Top * 2;
                int num2 = this.iconPictureBox.Height + this.messageLabel.Top * 2;
                base.Height = System.Math.Max(num, num2);
            }
        }
    }

    [System.ComponentModel.DefaultValue("")]
    [System.ComponentModel.Browsable(false)]
    public override string Text
    {
        get
        {
            return this.Message;
        }
        set
        {
            this.Message = value;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(StatusBanner));
        this.outerPanel = new DevExpress.XtraEditors.PanelControl();
        this.innerPanel = new DevExpress.XtraEditors.PanelControl();
        this.iconPictureBox = new System.Windows.Forms.PictureBox();
        this.messageLabel = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)this.outerPanel).BeginInit();
        this.outerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.innerPanel).BeginInit();
        this.innerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.iconPictureBox).BeginInit();
        base.SuspendLayout();
        this.outerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.outerPanel.Controls.Add(this.innerPanel);
        this.outerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.outerPanel.Location = new System.Drawing.Point(0, 0);
        this.outerPanel.Name = EmbeddedStringTable.GetString(1324672482);
        this.outerPanel.Size = new System.Drawing.Size(500, 140);
        this.outerPanel.TabIndex = 0;
        this.innerPanel.Controls.Add(this.iconPictureBox);
        this.innerPanel.Controls.Add(this.messageLabel);
        this.innerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.innerPanel.Location = new System.Drawing.Point(0, 0);
        this.innerPanel.Name = EmbeddedStringTable.GetString(1324642613);
        this.innerPanel.Size = new System.Drawing.Size(500, 140);
        this.innerPanel.TabIndex = 12;
        this.iconPictureBox.Image = (System.Drawing.Image)componentResourceManager.GetObject(EmbeddedStringTable.GetString(1324678119));
        this.iconPictureBox.Location = new System.Drawing.Point(15, 15);
        this.iconPictureBox.Name = EmbeddedStringTable.GetString(1324678111);
        this.iconPictureBox.Size = new System.Drawing.Size(32, 32);
        this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.iconPictureBox.TabIndex = 8;
        this.iconPictureBox.TabStop = false;
        this.messageLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.messageLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
        this.messageLabel.Appearance.ForeColor = System.Drawing.Color.Red;
        this.messageLabel.Appearance.Options.UseFont = true;
        this.messageLabel.Appearance.Options.UseForeColor = true;
        this.messageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        this.messageLabel.LineStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        this.messageLabel.Location = new System.Drawing.Point(53, 15);
        this.messageLabel.Name = EmbeddedStringTable.GetString(1324642600);
        this.messageLabel.Size = new System.Drawing.Size(442, 32);
        this.messageLabel.TabIndex = 7;
        this.messageLabel.Text = EmbeddedStringTable.GetString(1324642582);
        base.Controls.Add(this.outerPanel);
        base.Name = EmbeddedStringTable.GetString(1324642573);
        base.Size = new System.Drawing.Size(500, 140);
        ((System.ComponentModel.ISupportInitialize)this.outerPanel).EndInit();
        this.outerPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.innerPanel).EndInit();
        this.innerPanel.ResumeLayout(false);
        this.innerPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.iconPictureBox).EndInit();
        base.ResumeLayout(false);
    }
}
