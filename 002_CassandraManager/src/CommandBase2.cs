/*
 * Base for a runnable view item: subclasses supply the check, the work, a subtitle, an accent
 * color and a row source, while this class keeps a title, a read-only flag and four multicast
 * callback fields. Every run goes through Run, which marks the item read-only, fires the change
 * callbacks and performs the subclass work. It then fires the view handlers, even when that work
 * throws. IsActive gates the run on the subclass check, but Validate does not. Subscribers are
 * added and removed through compare-and-swap loops, so concurrent registration needs no lock.
 */
using System;
using System.Drawing;
using System.Threading;

internal abstract class CommandBase2 : IViewItem
{
    /// <summary>
    /// Only Run writes this, through SetReadOnly with true; nothing in this class sets it back to
    /// false.
    /// </summary>
    private bool _isReadOnly;
    private FormatRule _formatRules;
    private ViewHandler _viewHandlers;
    private ViewHandler _viewClosed;
    private ViewChangeHandler _viewChanged;
    private string _title;

    protected abstract bool CanExecuteCore();

    protected abstract void ExecuteCore();

    protected abstract string GetSubtitleCore();

    public abstract Color? GetAccentColor();

    public abstract DocumentSource GetRowBase();

    protected CommandBase2()
    {
    }

    /// <summary>
    /// Fires the format callbacks and does nothing else, so an override that skips base.Reset loses
    /// that notification.
    /// </summary>
    public virtual void Reset()
    {
        _formatRules?.Invoke();
    }

    /// <summary>
    /// Returns false without running when the subclass check fails; otherwise it runs and reports
    /// true. The result says whether the work was attempted, not whether it succeeded, because
    /// exceptions from ExecuteCore propagate to the caller.
    /// </summary>
    public bool IsActive()
    {
        if (!CanExecuteCore())
            return false;

        Run();
        return true;
    }

    /// <summary>
    /// Runs unconditionally, without consulting CanExecuteCore.
    /// </summary>
    public void Validate()
    {
        Run();
    }

    public virtual LinkDefinition GetTheme()
    {
        return null;
    }

    public bool IsReadOnly()
    {
        return _isReadOnly;
    }

    private void SetReadOnly(bool value)
    {
        _isReadOnly = value;
    }

    /// <summary>
    /// Order matters: the flag and the change callbacks come before the work, so listeners see the
    /// item as busy. The finally block makes the view handlers fire even if ExecuteCore throws.
    /// </summary>
    private void Run()
    {
        SetReadOnly(true);
        _viewChanged?.Invoke(this);
        try
        {
            ExecuteCore();
        }
        finally
        {
            _viewHandlers?.Invoke(this);
        }
    }

    public string GetTitle()
    {
        return _title;
    }

    /// <summary>
    /// Raises the closed callbacks only on an actual change; setting the same title again,
    /// including null to null, raises nothing.
    /// </summary>
    public void SetTag(string title)
    {
        if (_title == title)
            return;

        _title = title;
        _viewClosed?.Invoke(this);
    }

    public string GetSubtitle()
    {
        return GetSubtitleCore();
    }

    /// <summary>
    /// Lock-free add: combine with the snapshot, then publish only if the field still holds that
    /// snapshot. If another thread changed the field meanwhile, CompareExchange returns the newer
    /// value and the loop retries from it, so neither registration is lost. The other add and
    /// remove methods here follow the same pattern.
    /// </summary>
    public void AddFormat(FormatRule handler)
    {
        FormatRule current = _formatRules;
        FormatRule previous;
        do
        {
            previous = current;
            var combined = (FormatRule)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref _formatRules, combined, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    /// <summary>
    /// Delegate.Remove drops the last occurrence of the handler. Removing a handler that was never
    /// added leaves the list unchanged, and the swap then succeeds without effect.
    /// </summary>
    public void RemoveFormat(FormatRule handler)
    {
        FormatRule current = _formatRules;
        FormatRule previous;
        do
        {
            previous = current;
            var remaining = (FormatRule)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref _formatRules, remaining, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    public void AddViewHandler(ViewHandler handler)
    {
        ViewHandler current = _viewHandlers;
        ViewHandler previous;
        do
        {
            previous = current;
            var combined = (ViewHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref _viewHandlers, combined, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    public void RemoveViewHandler(ViewHandler handler)
    {
        ViewHandler current = _viewHandlers;
        ViewHandler previous;
        do
        {
            previous = current;
            var remaining = (ViewHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref _viewHandlers, remaining, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    public void AddViewClosed(ViewHandler handler)
    {
        ViewHandler current = _viewClosed;
        ViewHandler previous;
        do
        {
            previous = current;
            var combined = (ViewHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref _viewClosed, combined, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    public void RemoveViewClosed(ViewHandler handler)
    {
        ViewHandler current = _viewClosed;
        ViewHandler previous;
        do
        {
            previous = current;
            var remaining = (ViewHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref _viewClosed, remaining, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    public void AddViewChanged(ViewChangeHandler handler)
    {
        ViewChangeHandler current = _viewChanged;
        ViewChangeHandler previous;
        do
        {
            previous = current;
            var combined = (ViewChangeHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref _viewChanged, combined, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    public void RemoveViewChanged(ViewChangeHandler handler)
    {
        ViewChangeHandler current = _viewChanged;
        ViewChangeHandler previous;
        do
        {
            previous = current;
            var remaining = (ViewChangeHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref _viewChanged, remaining, previous);
        }
        while (!ReferenceEquals(current, previous));
    }
}
