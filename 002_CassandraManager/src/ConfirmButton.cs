using DevExpress.XtraEditors;
using System;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Routes a button click first through visitors that may mark it handled, then to plain
/// subscribers.
/// </summary>
internal sealed class ConfirmButton : ControlAdapter, INodeSource, IObservableSource
{
	private VisitHandler visitors;
	private ItemNotifier subscribers;
	private readonly SimpleButton button;

	public ConfirmButton(SimpleButton button)
		: base(button)
	{
		this.button = button;
		((Control)this.button).Click += OnButtonClick;
	}

	/// <summary>
	/// Also callable directly, so a click can be raised without the user pressing the button.
	/// </summary>
	public void Execute()
	{
		if (visitors != null)
		{
			bool handled = false;
			// Any visitor setting handled to true stops the subscribers from being notified; all
			// visitors still run because the whole chain is invoked.
			visitors(this, ref handled);
			if (handled)
			{
				return;
			}
		}
		if (subscribers != null)
		{
			subscribers(this);
		}
	}

	/// <summary>
	/// Active state is not kept: setting does nothing and reading always returns false.
	/// </summary>
	protected override void SetActiveCore(bool active)
	{
	}

	protected override bool GetActiveCore()
	{
		return false;
	}

	private void OnButtonClick(object sender, EventArgs e)
	{
		Execute();
	}

	/// <summary>
	/// The path is stored in the button's tooltip, so changing the tooltip elsewhere changes the
	/// path too.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public string GetPath()
	{
		return ((BaseControl)this.button).ToolTip;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetPath(string path)
	{
		((BaseControl)button).ToolTip = path;
	}
	
	/// <summary>
	/// The four add and remove methods use the same lock-free compare-and-swap loop, retrying until
	/// the field still holds the delegate the change was based on.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void AddVisitor(VisitHandler handler)
	{
		VisitHandler current = this.visitors;
		VisitHandler previous;
		do
		{
			previous = current;
			VisitHandler combined = (VisitHandler)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)handler);
			current = Interlocked.CompareExchange<VisitHandler>(ref visitors, combined, previous);
		}
		while ((object)current != (object)previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveVisitor(VisitHandler handler)
	{
		VisitHandler current = visitors;
		VisitHandler previous;
		do
		{
			previous = current;
			VisitHandler remaining = (VisitHandler)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)handler);
			current = Interlocked.CompareExchange<VisitHandler>(ref visitors, remaining, previous);
		}
		while ((object)current != (object)previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AddSubscriber(ItemNotifier handler)
	{
		ItemNotifier current = subscribers;
		ItemNotifier previous;
		do
		{
			previous = current;
			ItemNotifier combined = (ItemNotifier)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)handler);
			current = Interlocked.CompareExchange<ItemNotifier>(ref subscribers, combined, previous);
		}
		while ((object)current != (object)previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveSubscriber(ItemNotifier handler)
	{
		ItemNotifier current = subscribers;
		ItemNotifier previous;
		do
		{
			previous = current;
			ItemNotifier remaining = (ItemNotifier)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)handler);
			current = Interlocked.CompareExchange<ItemNotifier>(ref subscribers, remaining, previous);
		}
		while ((object)current != (object)previous);
	}
}
