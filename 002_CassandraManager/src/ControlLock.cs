/*
 * Disables a control's redraw on construction and re-enables it once, on the first Dispose.
 */
using System;
using System.Windows.Forms;

internal sealed class ControlLock : IDisposable
{
	private readonly Control control;

	private bool disposed;

	public ControlLock(Control c)
	{
		control = c;
		RedrawHelper.DisableRedraw(control);
	}

	public void Dispose()
	{
		if (!disposed)
		{
			RedrawHelper.EnableRedraw(control);
			disposed = true;
		}
	}
}
