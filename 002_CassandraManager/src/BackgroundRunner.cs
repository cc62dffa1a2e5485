/*
 * Runs a caller-supplied body on a task and reports its outcome through registered handlers on the
 * synchronization context captured by AttachForm. The body gets the runner as an IStatusReporter,
 * so its Report calls are marshalled to that context and it can poll IsCancelled, which Reset
 * sets. A continuation on the captured context marks the run finished, passes any thrown exception
 * to the closing handlers and runs the validate handlers. It then runs the reset handlers if the
 * run was cancelled, or ended without exception with valid set and no error reported. Handler
 * lists change through lock-free compare-exchange loops.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

internal sealed class BackgroundRunner : IFormController, IStatusReporter
{
	private ConfirmHandler2 saveHandler;

	private ConfirmHandler2 cancelHandler;

	private ConfirmHandler2 validateHandler;

	private ProgressCallback changedHandler;

	private ErrorHandler closingHandler;

	private ConfirmHandler2 resetHandler;

	/// <summary>
	/// Set only by the continuation in AttachForm; Reset uses it to choose between the reset and
	/// cancel paths.
	/// </summary>
	private bool finished;

	private Exception error;

	/// <summary>
	/// Set by Reset and read by the body through IStatusReporter.IsCancelled; AttachForm clears it
	/// for each run.
	/// </summary>
	private bool cancelled;

	private bool dirty;

	private bool valid;

	/// <summary>
	/// True after a run only when that run had been cancelled, since the continuation copies
	/// cancelled into it.
	/// </summary>
	private bool visible;

	/// <summary>
	/// Captured by AttachForm; Report compares the current context against it to decide whether to
	/// marshal.
	/// </summary>
	private SynchronizationContext syncContext;

	/// <summary>
	/// Set when a Report call passes isError true, and then keeps the reset handlers from running
	/// after an otherwise successful run.
	/// </summary>
	private bool errorReported;

	public BackgroundRunner()
	{
	}

	public void AttachForm(RunBody body)
	{
		// Must be called on a thread with a current SynchronizationContext:
		// TaskScheduler.FromCurrentSynchronizationContext below throws without one, and Report
		// later sends to this context.
		syncContext = SynchronizationContext.Current;
		visible = false;
		cancelled = false;
		finished = false;
		error = null;
		errorReported = false;
		Task task = new Task(delegate
		{
			try
			{
				body(this);
			}
			catch (Exception ex)
			{
				// The exception is kept rather than rethrown, so the continuation can hand it to
				// the closing handlers.
				error = ex;
			}
		});
		TaskScheduler fromCurrentSynchronizationContext = TaskScheduler.FromCurrentSynchronizationContext();
		task.ContinueWith(delegate(Task _)
		{
			finished = true;
			visible = cancelled;
			if (error != null)
			{
				closingHandler?.Invoke(error);
			}
			validateHandler?.Invoke();
			// Example: no exception, valid true and no error reported runs the reset handlers; the
			// same run after a Report with isError true skips them unless Reset had marked it
			// cancelled.
			if (visible || (error == null && valid && !errorReported))
			{
				resetHandler?.Invoke();
			}
		}, fromCurrentSynchronizationContext);
		task.Start();
		// The save handlers fire after Start, so the body may already be running when they do.
		saveHandler?.Invoke();
	}

	public void Reset()
	{
		// Running and dirty flags the run cancelled and runs the reset handlers; finished clears
		// cancelled and runs them; running and not dirty flags it cancelled and runs the cancel
		// handlers.
		if (dirty || finished)
		{
			cancelled = !finished;
			resetHandler();
		}
		else
		{
			cancelled = true;
			cancelHandler();
		}
	}

	void IStatusReporter.Report(string message, bool isError)
	{
		// With no changed handlers the message is dropped, and errorReported is not set either.
		if (changedHandler == null)
		{
			return;
		}
		if (syncContext != SynchronizationContext.Current)
		{
			// Send is synchronous, so the body waits until the changed handlers on the captured
			// context have returned.
			syncContext.Send(delegate
			{
				ReportStatus(message, isError);
			}, null);
		}
		else
		{
			ReportStatus(message, isError);
		}
	}

	private void ReportStatus(string message, bool isError)
	{
		if (isError)
		{
			errorReported = true;
		}
		changedHandler(message, isError);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsDirty()
	{
		return dirty;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetDirty(bool value)
	{
		dirty = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsValid()
	{
		return valid;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetValid(bool value)
	{
		valid = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsVisible()
	{
		return visible;
	}

	bool IStatusReporter.IsCancelled()
	{
		return cancelled;
	}

	/// <summary>
	/// Reads the list, builds a combined one and swaps it in only if the field still holds what was
	/// read; a concurrent change makes the exchange return something else and the loop retries.
	/// Every Add and Remove method here uses this loop.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void AddSaveHandler(ConfirmHandler2 value)
	{
		var current = saveHandler;
		var previous = default(ConfirmHandler2);
		do
		{
			previous = current;
			ConfirmHandler2 combined = (ConfirmHandler2)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref saveHandler, combined, previous);
		}
		while (current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveSaveHandler(ConfirmHandler2 value)
	{
		var current = saveHandler;
		var previous = default(ConfirmHandler2);
		do
		{
			previous = current;
			// Delegate.Remove drops the last matching entry, and a handler that isn't registered
			// leaves the list as it was.
			var remaining = (ConfirmHandler2)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref saveHandler, remaining, previous);
		}
		while (current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AddCancelHandler(ConfirmHandler2 value)
	{
		var current = cancelHandler;
		var previous = default(ConfirmHandler2);
		do
		{
			previous = current;
			ConfirmHandler2 combined = (ConfirmHandler2)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref cancelHandler, combined, previous);
		}
		while (current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveCancelHandler(ConfirmHandler2 value)
	{
		var current = cancelHandler;
		var previous = default(ConfirmHandler2);
		do
		{
			previous = current;
			var remaining = (ConfirmHandler2)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref cancelHandler, remaining, previous);
		}
		while (current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AddValidateHandler(ConfirmHandler2 value)
	{
		var current = validateHandler;
		var previous = default(ConfirmHandler2);
		do
		{
			previous = current;
			ConfirmHandler2 combined = (ConfirmHandler2)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref validateHandler, combined, previous);
		}
		while (current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveValidateHandler(ConfirmHandler2 value)
	{
		var current = validateHandler;
		var previous = default(ConfirmHandler2);
		do
		{
			previous = current;
			var remaining = (ConfirmHandler2)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref validateHandler, remaining, previous);
		}
		while (current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AddChangedHandler(ProgressCallback value)
	{
		var current = changedHandler;
		var previous = default(ProgressCallback);
		do
		{
			previous = current;
			ProgressCallback combined = (ProgressCallback)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref changedHandler, combined, previous);
		}
		while (current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveChangedHandler(ProgressCallback value)
	{
		var current = changedHandler;
		var previous = default(ProgressCallback);
		do
		{
			previous = current;
			var remaining = (ProgressCallback)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref changedHandler, remaining, previous);
		}
		while (current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AddClosingHandler(ErrorHandler value)
	{
		var current = closingHandler;
		var previous = default(ErrorHandler);
		do
		{
			previous = current;
			ErrorHandler combined = (ErrorHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref closingHandler, combined, previous);
		}
		while (current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveClosingHandler(ErrorHandler value)
	{
		var current = closingHandler;
		var previous = default(ErrorHandler);
		do
		{
			previous = current;
			var remaining = (ErrorHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref closingHandler, remaining, previous);
		}
		while (current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void AddResetHandler(ConfirmHandler2 value)
	{
		var current = resetHandler;
		var previous = default(ConfirmHandler2);
		do
		{
			previous = current;
			ConfirmHandler2 combined = (ConfirmHandler2)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref resetHandler, combined, previous);
		}
		while (current != previous);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveResetHandler(ConfirmHandler2 value)
	{
		var current = resetHandler;
		var previous = default(ConfirmHandler2);
		do
		{
			previous = current;
			var remaining = (ConfirmHandler2)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref resetHandler, remaining, previous);
		}
		while (current != previous);
	}
}
