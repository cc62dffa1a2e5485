/*
 * Starts the application: loads the UI library's settings, enables visual styles, sets a 16-point
 * default font, then runs a message dialog with no owner as the main form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed class Program2
{
	[STAThread]
	private static void Main()
	{
		DevExpress.XtraEditors.WindowsFormsSettings.LoadApplicationSettings();
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		DevExpress.XtraEditors.WindowsFormsSettings.DefaultFont = new Font(EmbeddedStringTable.GetString(1324671654), 16f);
		MessageDialog dialog = new MessageDialog(null);
		dialog.SetMessage(EmbeddedStringTable.GetString(1324642633));
		Application.Run(dialog);
	}
}
