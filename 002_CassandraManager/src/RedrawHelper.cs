/// <summary>
/// Suspends and resumes painting of a WinForms control by sending one window message to its handle,
/// so that bulk updates appear all at once.
/// </summary>
internal sealed class RedrawHelper
{
	[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
	private static extern int SendMessage(nint windowHandle, int message, bool wParam, int lParam);

    public static void DisableRedraw(System.Windows.Forms.Control control)
    {
        RedrawHelper.SendMessage(control.Handle, 11, false, 0);
    }

    public static void EnableRedraw(System.Windows.Forms.Control control)
    {
        RedrawHelper.SendMessage(control.Handle, 11, true, 0);
        control.Refresh();
    }
}
