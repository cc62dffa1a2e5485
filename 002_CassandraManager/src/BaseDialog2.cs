using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Fixed-size dialog with no minimize or maximize box, shown centered on the screen and kept out of
/// the taskbar.
/// </summary>
internal class BaseDialog2 : ThemedForm
{
	public BaseDialog2()
	{
		InitializeComponent();
	}
	/// <summary>
	/// Disposes the designer container only on an explicit dispose, then lets the base form release
	/// its own resources.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		SuspendLayout();
		ClientSize = new Size(315, 211);
		Font = new Font("Tahoma", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)(204));
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "key_createdialog";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		ResumeLayout(false);
	}

	private IContainer components;
}
