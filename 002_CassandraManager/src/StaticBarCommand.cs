/*
 * Wraps a DevExpress BarStaticItem as a config source, forwarding caption, enabled state and
 * visibility directly to the item. Only SetVisible notifies observers. IsLocked always reports
 * false, and SetLocked and Apply do nothing. Observer registration uses a lock-free
 * compare-and-swap loop, so handlers can be added or removed concurrently.
 */
using System;
using System.Threading;
using DevExpress.XtraBars;

internal sealed class StaticBarCommand : ConfigSource, IObservableSource
{
	private ObserverHandler observers;

	private readonly BarStaticItem staticItem;

	public StaticBarCommand(BarStaticItem item)
	{
		// A null item is accepted here. The first member that touches it then throws
		// NullReferenceException.
		staticItem = item;
	}

	public void Apply()
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetTitle()
	{
		return staticItem.Caption;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetTitle(string title)
	{
		staticItem.Caption = title;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsEnabled()
	{
		return staticItem.Enabled;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetEnabled(bool enabled)
	{
		staticItem.Enabled = enabled;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsVisible()
	{
		return staticItem.Visibility == BarItemVisibility.Always;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetVisible(bool visible)
	{
		staticItem.Visibility = (visible ? BarItemVisibility.Always : BarItemVisibility.Never);
		// Raised after the visibility is written, so observers read the new state. With no
		// observers the field is null and nothing is called.
		observers?.Invoke(this);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsLocked()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetLocked(bool locked)
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AddObserver(ObserverHandler handler)
	{
		ObserverHandler current = observers;
		ObserverHandler previous;
		do
		{
			previous = current;
			ObserverHandler combined = (ObserverHandler)Delegate.Combine(previous, handler);
			// If another thread replaced the list since it was read, CompareExchange returns that
			// newer list and the combine is retried on it.
			current = Interlocked.CompareExchange(ref observers, combined, previous);
		}
		while ((object)current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveObserver(ObserverHandler handler)
	{
		ObserverHandler current = observers;
		ObserverHandler previous;
		do
		{
			previous = current;
			ObserverHandler remaining = (ObserverHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref observers, remaining, previous);
		}
		while ((object)current != previous);
	}
}
