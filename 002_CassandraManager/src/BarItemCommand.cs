/*
 * Adapts a DevExpress BarItem to the program's command interfaces. Caption, enabled state,
 * visibility and hint are not kept in fields: they are read from and written straight to the
 * wrapped item. A click on the item runs Execute, which first offers the command to registered
 * visitors and falls through to subscribers only when none leaves it handled. Observers are
 * notified from SetVisible, but a visibility change made by SetEnabled does not notify them. All
 * three handler lists are changed through lock-free compare-and-swap loops, so handlers can be
 * added or removed from any thread.
 */
using System;
using System.Threading;
using DevExpress.XtraBars;

internal sealed class BarItemCommand : INodeSource, IObservableSource
{
	/// <summary>
	/// Multicast list notified after SetVisible. It is null while no observer is registered, which
	/// is why it is invoked with ?. .
	/// </summary>
	private ObserverHandler observers;

	private VisitHandler visitors;

	private ItemNotifier subscribers;

	private readonly BarItem barItem;

	/// <summary>
	/// When true, disabling the item also hides it and enabling shows it again, so its visibility
	/// follows its enabled state.
	/// </summary>
	private readonly bool hideWhenDisabled;

	public BarItemCommand(BarItem item, bool hideWhenDisabled = false)
	{
		if (item == null)
		{
			throw new ArgumentNullException("barItem");
		}
		barItem = item;
		this.hideWhenDisabled = hideWhenDisabled;
		// The item's event now holds a delegate that references this wrapper, so the wrapper stays
		// reachable for as long as the item does.
		barItem.ItemClick += OnItemClick;
	}

	private void OnItemClick(object sender, ItemClickEventArgs e)
	{
		Execute();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetTitle()
	{
		return barItem.Caption;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetTitle(string title)
	{
		barItem.Caption = title;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsEnabled()
	{
		return barItem.Enabled;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetEnabled(bool enabled)
	{
		barItem.Enabled = enabled;
		if (hideWhenDisabled)
		{
			// Example: SetEnabled(false) with the flag set gives Enabled false and Visibility
			// Never. Without the flag, visibility is left as it was. Observers are not notified in
			// either case.
			barItem.Visibility = (enabled ? BarItemVisibility.Always : BarItemVisibility.Never);
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsVisible()
	{
		// Any visibility other than Always counts as not visible, including Never,
		// OnlyInCustomizing and OnlyInRuntime.
		return barItem.Visibility == BarItemVisibility.Always;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetVisible(bool visible)
	{
		barItem.Visibility = (visible ? BarItemVisibility.Always : BarItemVisibility.Never);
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

	public void Apply()
	{
	}

	public void Execute()
	{
		if (visitors != null)
		{
			// The same ref flag passes through every visitor in the multicast list in order, so
			// the value left by the last visitor decides whether subscribers run.
			bool handled = false;
			visitors(this, ref handled);
			if (handled)
			{
				return;
			}
		}
		// Reached when there are no visitors or when none left the flag set. Each subscriber
		// receives this command.
		subscribers?.Invoke(this);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetPath()
	{
		// The path is stored in the bar item's hint text, so setting a path also changes that
		// hint.
		return barItem.Hint;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetPath(string path)
	{
		barItem.Hint = path;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AddVisitor(VisitHandler handler)
	{
		VisitHandler current = visitors;
		VisitHandler previous;
		do
		{
			previous = current;
			VisitHandler combined = (VisitHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref visitors, combined, previous);
		}
		while ((object)current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveVisitor(VisitHandler handler)
	{
		VisitHandler current = visitors;
		VisitHandler previous;
		do
		{
			previous = current;
			VisitHandler remaining = (VisitHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref visitors, remaining, previous);
		}
		while ((object)current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AddSubscriber(ItemNotifier handler)
	{
		ItemNotifier current = subscribers;
		ItemNotifier previous;
		do
		{
			previous = current;
			ItemNotifier combined = (ItemNotifier)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref subscribers, combined, previous);
		}
		while ((object)current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveSubscriber(ItemNotifier handler)
	{
		ItemNotifier current = subscribers;
		ItemNotifier previous;
		do
		{
			previous = current;
			ItemNotifier remaining = (ItemNotifier)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref subscribers, remaining, previous);
		}
		while ((object)current != previous);
	}
}
