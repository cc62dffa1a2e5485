using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

[ToolboxItem(true)]
sealed class InfoBanner : StatusPanel
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    protected PictureBox Icon;
    protected LabelControl MessageLabel;

    public InfoBanner()
    {
        InitializeComponent();
    }

    public string GetMessage()
    {
        return MessageLabel.Text;
    }

    public void SetMessage(string txt)
    {
        MessageLabel.Text = txt;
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
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoBanner));
        this.Icon = new System.Windows.Forms.PictureBox();
        this.MessageLabel = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.Icon)).BeginInit();
        this.SuspendLayout();
        // 
        // picture
        // 
        this.Icon.Image = ((System.Drawing.Image)(resources.GetObject("picture.Image")));
        this.Icon.Location = new System.Drawing.Point(16, 14);
        this.Icon.Name = "picture";
        this.Icon.Size = new System.Drawing.Size(32, 32);
        this.Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.Icon.TabIndex = 0;
        this.Icon.TabStop = false;
        // 
        // label
        // 
        this.MessageLabel.Appearance.Options.UseFont = true;
        this.MessageLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        this.MessageLabel.Location = new System.Drawing.Point(63, 24);
        this.MessageLabel.Name = "label";
        this.MessageLabel.Size = new System.Drawing.Size(68, 13);
        this.MessageLabel.TabIndex = 1;
        this.MessageLabel.Text = "Example text";
        // 
        // ExampleControl
        // 
        this.BackColor = System.Drawing.SystemColors.Info;
        this.Controls.Add(this.MessageLabel);
        this.Controls.Add(this.Icon);
        this.Name = "ExampleControl";
        this.Size = new System.Drawing.Size(529, 60);
        ((System.ComponentModel.ISupportInitialize)(this.Icon)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
