using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Threading;

/// <summary>
/// Forwards clicks on the ButtonEdit's buttons to subscribers together with the index of the button
/// pressed.
/// </summary>
internal sealed class TextPickerField : EditorBinding2<string>, IEditedItem, ControlBinding, IValueStore<string>, IObservableSource
{
	private IndexedHandler edited;

	public TextPickerField(ButtonEdit editor, LabelControl label = null)
		: base(editor, label)
	{
		editor.Properties.ButtonClick += OnButtonClick;
	}
	
	private void OnButtonClick(object sender, ButtonPressedEventArgs e)
	{
		// With no subscribers the click is ignored.
		if (edited != null)
		{
			edited(this, e.Button.Index);
		}
	}

	/// <summary>
	/// Adds a handler without a lock: retries the combine until no other thread has replaced the
	/// delegate in between, so concurrent adds are not lost.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void AddEditedHandler(IndexedHandler handler)
	{
		IndexedHandler current = edited;
		IndexedHandler previous;
		do
		{
			previous = current;
			IndexedHandler combined = (IndexedHandler)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)handler);
			current = Interlocked.CompareExchange<IndexedHandler>(ref edited, combined, previous);
		}
		while ((object)current != (object)previous);
	}

	/// <summary>
	/// Same compare-and-swap retry as adding; removing a handler that was never added leaves the
	/// list unchanged.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveEditedHandler(IndexedHandler handler)
	{
		IndexedHandler current = this.edited;
		IndexedHandler previous;
		do
		{
			previous = current;
			IndexedHandler remaining = (IndexedHandler)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)handler);
			current = Interlocked.CompareExchange<IndexedHandler>(ref edited, remaining, previous);
		}
		while ((object)current != (object)previous);
	}
}
