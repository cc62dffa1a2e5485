/*
 * Wraps a Windows Forms control so callers can read and change its text, enabled state and
 * visibility, and lock it through a method that subclasses define. Changing visibility through
 * this wrapper notifies observers added with AddObserver.
 */
using System;
using System.Threading;
using System.Windows.Forms;

internal abstract class ControlAdapter : IObservableSource
{
	private delegate void TextSetter(string value);

	/// <summary>
	/// Raised only by SetVisible, so a visibility change made directly on the control notifies
	/// nobody.
	/// </summary>
	private ObserverHandler visibilityChanged;

	private readonly Control control;

	protected ControlAdapter(Control control)
	{
		if (control == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324633184));
		}
		this.control = control;
	}

	protected abstract void SetActiveCore(bool value);

	protected abstract bool GetActiveCore();

	protected virtual void SetControlEnabled(bool enabled)
	{
		control.Enabled = enabled;
	}

	protected virtual void SetControlVisible(bool visible)
	{
		control.Visible = visible;
	}

	public string GetTitle()
	{
		return control.Text;
	}

	/// <summary>
	/// A call from another thread is queued with BeginInvoke and returns at once, so a GetTitle
	/// made just after it may still see the old text.
	/// </summary>
	public void SetTitle(string value)
	{
		if (control.InvokeRequired)
		{
			control.BeginInvoke(new TextSetter(ApplyTitle), value);
		}
		else
		{
			ApplyTitle(value);
		}
	}

	private void ApplyTitle(string value)
	{
		control.Text = value;
	}

	public bool IsEnabled()
	{
		return control.Enabled;
	}

	public void SetEnabled(bool value)
	{
		SetControlEnabled(value);
	}

	public bool IsVisible()
	{
		return control.Visible;
	}

	/// <summary>
	/// Observers run after the virtual setter even when the value did not change, and they receive
	/// this adapter as the sender.
	/// </summary>
	public void SetVisible(bool value)
	{
		SetControlVisible(value);
		visibilityChanged?.Invoke(this);
	}

	public bool IsLocked()
	{
		return GetActiveCore();
	}

	public void SetLocked(bool value)
	{
		SetActiveCore(value);
	}

	/// <summary>
	/// Lock-free add: if another thread swaps the delegate between the read and the exchange,
	/// CompareExchange returns that newer value and the loop combines again.
	/// </summary>
	public void AddObserver(ObserverHandler value)
	{
		ObserverHandler current = visibilityChanged;
		ObserverHandler previous;
		do
		{
			previous = current;
			ObserverHandler combined = (ObserverHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref visibilityChanged, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveObserver(ObserverHandler value)
	{
		ObserverHandler current = visibilityChanged;
		ObserverHandler previous;
		do
		{
			previous = current;
			ObserverHandler remaining = (ObserverHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref visibilityChanged, remaining, previous);
		}
		while (current != previous);
	}

	/// <summary>
	/// Focus is asked for only when the control can take it, so a hidden or disabled control is
	/// passed over without error.
	/// </summary>
	public virtual void Apply()
	{
		if (control.CanFocus)
		{
			control.Focus();
		}
	}
}
