/*
 * Adapts a hyperlink label so that a click runs Execute. Execute first offers the event to the
 * visit handlers and, unless they report it handled, then notifies subscribers. The control has no
 * active state or path of its own, so those members are fixed no-ops. Both handler lists are kept
 * with compare-and-swap add and remove loops.
 */
using System;
using System.Threading;
using DevExpress.Utils;
using DevExpress.XtraEditors;

internal sealed class HyperlinkLabelAdapter : ControlAdapter, INodeSource, IObservableSource
{
    private VisitHandler _visitHandler;
    private ItemNotifier _subscribers;
    private readonly HyperlinkLabelControl _label;

    public HyperlinkLabelAdapter(HyperlinkLabelControl label) : base(label)
    {
        _label = label;
        _label.HyperlinkClick += OnHyperlinkClick;
    }

    /// <summary>
    /// Every visit handler in the multicast runs, and all of them share one handled flag by
    /// reference. A later handler sees, and may overwrite, an earlier one's value, and subscribers
    /// are skipped only when the final value is true.
    /// </summary>
    public void Execute()
    {
        if (_visitHandler != null)
        {
            var handled = false;
            _visitHandler(this, ref handled);
            if (handled)
                return;
        }

        _subscribers?.Invoke(this);
    }

    /// <summary>
    /// Setting the active state is ignored here, and GetActiveCore always reports false.
    /// </summary>
    protected override void SetActiveCore(bool active)
    {
    }

    protected override bool GetActiveCore()
    {
        return false;
    }

    private void OnHyperlinkClick(object sender, HyperlinkClickEventArgs e)
    {
        Execute();
    }

    /// <summary>
    /// Always returns empty, and SetPath discards its argument.
    /// </summary>
    public string GetPath()
    {
        return string.Empty;
    }

    public void SetPath(string path)
    {
    }

    /// <summary>
    /// Combine-and-swap loop: if another thread changed the field between the read and the swap, it
    /// retries with the newer list, so concurrent adds are not lost.
    /// </summary>
    public void AddVisitor(VisitHandler handler)
    {
        VisitHandler current = _visitHandler;
        VisitHandler previous;
        do
        {
            previous = current;
            var combined = (VisitHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref _visitHandler, combined, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    public void RemoveVisitor(VisitHandler handler)
    {
        VisitHandler current = _visitHandler;
        VisitHandler previous;
        do
        {
            previous = current;
            var remaining = (VisitHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref _visitHandler, remaining, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    public void AddSubscriber(ItemNotifier handler)
    {
        ItemNotifier current = _subscribers;
        ItemNotifier previous;
        do
        {
            previous = current;
            var combined = (ItemNotifier)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref _subscribers, combined, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    public void RemoveSubscriber(ItemNotifier handler)
    {
        ItemNotifier current = _subscribers;
        ItemNotifier previous;
        do
        {
            previous = current;
            var remaining = (ItemNotifier)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref _subscribers, remaining, previous);
        }
        while (!ReferenceEquals(current, previous));
    }
}
