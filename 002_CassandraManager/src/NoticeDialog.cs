/*
 * Builds a panel derived from StatusPanel that holds an icon image from resources, a bold centred
 * message label and an action button inside a fixed-size content panel; the two getters expose the
 * label and the button to callers.
 */
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

internal sealed class NoticeDialog : StatusPanel
{
	private System.ComponentModel.IContainer components;
	private PanelControl contentPanel;
	private PictureBox iconPictureBox;
	private SimpleButton actionButton;
	private LabelControl messageLabel;

	public NoticeDialog()
	{
		InitializeComponent();
	}

	public LabelControl GetMessageLabel()
	{
		return messageLabel;
	}

	public SimpleButton GetActionButton()
	{
		return actionButton;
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
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(NoticeDialog));
		contentPanel = new PanelControl();
		actionButton = new SimpleButton();
		messageLabel = new LabelControl();
		iconPictureBox = new PictureBox();
		((System.ComponentModel.ISupportInitialize)contentPanel).BeginInit();
		contentPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)iconPictureBox).BeginInit();
		SuspendLayout();
		// 
		// contentPanel
		// 
		contentPanel.Controls.Add(iconPictureBox);
		contentPanel.Controls.Add(actionButton);
		contentPanel.Controls.Add(messageLabel);
		contentPanel.Location = new Point(20, 20);
		contentPanel.Name = EmbeddedStringTable.GetString(1324645194);
		contentPanel.Size = new Size(398, 98);
		contentPanel.TabIndex = 16;
		// 
		// actionButton
		// 
		actionButton.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
		actionButton.Appearance.Options.UseFont = true;
		actionButton.Location = new Point(163, 58);
		actionButton.Name = EmbeddedStringTable.GetString(1324671581);
		actionButton.Size = new Size(75, 25);
		actionButton.TabIndex = 19;
		actionButton.Text = EmbeddedStringTable.GetString(1324671563);
		// 
		// messageLabel
		// 
		messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		messageLabel.Appearance.Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F, FontStyle.Bold);
		messageLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		messageLabel.AutoSizeMode = LabelAutoSizeMode.None;
		messageLabel.Location = new Point(57, 17);
		messageLabel.Name = EmbeddedStringTable.GetString(1324645177);
		messageLabel.Size = new Size(305, 35);
		messageLabel.TabIndex = 18;
		messageLabel.Text = EmbeddedStringTable.GetString(1324645165);
		// 
		// iconPictureBox
		// 
		iconPictureBox.BackColor = Color.Transparent;
		iconPictureBox.Image = (Image)resources.GetObject(EmbeddedStringTable.GetString(1324645120));
		iconPictureBox.Location = new Point(15, 17);
		iconPictureBox.Name = EmbeddedStringTable.GetString(1324645625);
		iconPictureBox.Size = new Size(36, 36);
		iconPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
		iconPictureBox.TabIndex = 20;
		iconPictureBox.TabStop = false;
		// 
		// NoticeDialog
		// 
		Controls.Add(contentPanel);
		Font = new Font(EmbeddedStringTable.GetString(1324671654), 10F);
		Margin = new Padding(3, 4, 3, 4);
		Name = EmbeddedStringTable.GetString(1324645608);
		Size = new Size(587, 246);
		((System.ComponentModel.ISupportInitialize)contentPanel).EndInit();
		contentPanel.ResumeLayout(false);
		contentPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)iconPictureBox).EndInit();
		ResumeLayout(false);
	}
}
