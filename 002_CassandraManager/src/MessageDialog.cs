/// <summary>
/// Modal message box on ButtonDialog with an icon docked on the left and a word-wrapping message
/// label. ShowInfo and ShowError set the icon image, and then ShowProgress sets the text and shows
/// the dialog owned by its form. Only the left button is visible; it acts as the Cancel button.
/// </summary>
internal sealed class MessageDialog : ButtonDialog
{
  private System.ComponentModel.IContainer components;
  private DevExpress.XtraEditors.PictureEdit iconEdit;
  private DevExpress.XtraEditors.LabelControl messageLabel;

  public MessageDialog(System.Windows.Forms.Form owner) : base(owner) => this.InitializeComponent();

  /// <summary>
  /// A call with only the owner binds to the constructor without optional parameters, so these 470
  /// by 180 defaults apply only when a size is passed.
  /// </summary>
  public MessageDialog(System.Windows.Forms.Form owner, int width = 470, int height = 180) : base(owner)
  {
    this.InitializeComponent();
    this.Width = width;
    this.Height = height;
  }

  public void ShowProgress(string message)
  {
    this.SetMessage(message);
    this.ShowDialogOwned();
  }

  public void ShowInfo(string message)
  {
    this.iconEdit.Image = (System.Drawing.Image) ImageResources.GetBitmapC();
    this.ShowProgress(message);
  }

  public void ShowError(string message)
  {
    this.iconEdit.Image = (System.Drawing.Image) ImageResources.GetBitmapE();
    this.ShowProgress(message);
  }

  protected override void LayoutButtons()
  {
    // Keeps the button 12 pixels from the panel's right edge. For example, a 524-pixel panel and a
    // 100-pixel button give Left = 412.
    this.LeftButton.Left = this.ButtonPanel.Width - this.LeftButton.Width - 12;
  }

  public string GetMessage() => this.messageLabel.Text;

  public void SetMessage(string message) => this.messageLabel.Text = message;

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (MessageDialog));
    this.iconEdit = new DevExpress.XtraEditors.PictureEdit();
    this.messageLabel = new DevExpress.XtraEditors.LabelControl();
    ((System.ComponentModel.ISupportInitialize) this.ButtonPanel).BeginInit();
    this.ButtonPanel.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize) this.ContentPanel).BeginInit();
    this.ContentPanel.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize) this.iconEdit.Properties).BeginInit();
    this.SuspendLayout();
    this.ButtonPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
    this.ButtonPanel.Appearance.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
    this.ButtonPanel.Appearance.Options.UseBackColor = true;
    this.ButtonPanel.Appearance.Options.UseForeColor = true;
    this.ButtonPanel.Location = new System.Drawing.Point(0, 111);
    this.ButtonPanel.Margin = new System.Windows.Forms.Padding(4);
    this.ContentPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
    this.ContentPanel.Appearance.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
    this.ContentPanel.Appearance.Options.UseBackColor = true;
    this.ContentPanel.Appearance.Options.UseForeColor = true;
    this.ContentPanel.Controls.Add((System.Windows.Forms.Control) this.messageLabel);
    this.ContentPanel.Controls.Add((System.Windows.Forms.Control) this.iconEdit);
    this.ContentPanel.Margin = new System.Windows.Forms.Padding(4);
    this.ContentPanel.Size = new System.Drawing.Size(524, 111);
    this.LeftButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
    this.LeftButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
    this.LeftButton.Appearance.Options.UseFont = true;
    this.LeftButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.LeftButton.Location = new System.Drawing.Point(246, 14);
    this.LeftButton.LookAndFeel.UseDefaultLookAndFeel = false;
    this.LeftButton.Margin = new System.Windows.Forms.Padding(4);
    this.RightButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
    this.RightButton.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
    this.RightButton.Appearance.Options.UseFont = true;
    this.RightButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.RightButton.Enabled = false;
    this.RightButton.Location = new System.Drawing.Point(-15, 14);
    this.RightButton.LookAndFeel.UseDefaultLookAndFeel = false;
    this.RightButton.Margin = new System.Windows.Forms.Padding(4);
    this.RightButton.Text = EmbeddedStringTable.GetString(1324659457);
    this.RightButton.Visible = false;
    this.iconEdit.Dock = System.Windows.Forms.DockStyle.Left;
    this.iconEdit.EditValue = resources.GetObject(EmbeddedStringTable.GetString(1324648914));
    this.iconEdit.Location = new System.Drawing.Point(0, 0);
    this.iconEdit.Margin = new System.Windows.Forms.Padding(4);
    this.iconEdit.Name = EmbeddedStringTable.GetString(1324648881);
    this.iconEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
    this.iconEdit.Properties.Appearance.Options.UseBackColor = true;
    this.iconEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    this.iconEdit.Properties.ReadOnly = true;
    this.iconEdit.Size = new System.Drawing.Size(66, 111);
    this.iconEdit.TabIndex = 0;
    this.messageLabel.Appearance.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10f);
    this.messageLabel.Appearance.Options.UseFont = true;
    this.messageLabel.Appearance.Options.UseTextOptions = true;
    this.messageLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    this.messageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
    this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
    this.messageLabel.Location = new System.Drawing.Point(66, 0);
    this.messageLabel.Margin = new System.Windows.Forms.Padding(4);
    this.messageLabel.Name = EmbeddedStringTable.GetString(1324648866);
    this.messageLabel.Padding = new System.Windows.Forms.Padding(0, 0, 21, 0);
    this.messageLabel.Size = new System.Drawing.Size(458, 111);
    this.messageLabel.TabIndex = 1;
    this.messageLabel.Text = EmbeddedStringTable.GetString(1324648849);
    this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
    this.CancelButton = (System.Windows.Forms.IButtonControl) this.LeftButton;
    this.ClientSize = new System.Drawing.Size(524, 161);
    this.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324672742), 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) 204);
    this.Margin = new System.Windows.Forms.Padding(4);
    this.Name = EmbeddedStringTable.GetString(1324643042);
    this.Text = EmbeddedStringTable.GetString(1324678054);
    ((System.ComponentModel.ISupportInitialize) this.ButtonPanel).EndInit();
    this.ButtonPanel.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize) this.ContentPanel).EndInit();
    this.ContentPanel.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize) this.iconEdit.Properties).EndInit();
    this.ResumeLayout(false);
  }
}
