using System;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Button dialog shown as a view: its left and right buttons are bound as the primary and
/// secondary commands, and confirm handlers may veto a close.
/// </summary>
internal class BaseDialog : ButtonDialog, IEntityBase
{
	private readonly INodeSource primaryView;

	private readonly INodeSource secondaryView;

	private ConfirmResultHandler confirmHandlers;

	public BaseDialog()
	{
	}

	public BaseDialog(ControlBinder binder, Form owner) : base(owner)
	{
		if (binder == null)
		{
			throw new ArgumentNullException(nameof(binder));
		}
		primaryView = binder.BindSimpleButton(LeftButton);
		secondaryView = binder.BindSimpleButton(RightButton);
		FormClosing += OnFormClosing;
	}

	public void Activate()
	{
		ShowDialogOwned();
	}

	public void Deactivate()
	{
		Close();
	}

	public INodeSource GetPrimaryView()
	{
		return primaryView;
	}

	public INodeSource GetSecondaryView()
	{
		return secondaryView;
	}

	/// <summary>
	/// With handlers attached, the value left by the last one decides whether the close goes on.
	/// </summary>
	private void OnFormClosing(object sender, FormClosingEventArgs e)
	{
		if (confirmHandlers != null)
		{
			confirmHandlers(out var confirmed);
			e.Cancel = !confirmed;
		}
	}

	public void AddReport(ConfirmResultHandler handler)
	{
		ConfirmResultHandler previous;
		ConfirmResultHandler current = confirmHandlers;
		do
		{
			previous = current;
			ConfirmResultHandler combined = (ConfirmResultHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref confirmHandlers, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveReport(ConfirmResultHandler handler)
	{
		ConfirmResultHandler previous;
		ConfirmResultHandler current = confirmHandlers;
		do
		{
			previous = current;
			ConfirmResultHandler remaining = (ConfirmResultHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref confirmHandlers, remaining, previous);
		}
		while (current != previous);
	}
}
