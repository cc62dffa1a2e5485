using System;

#pragma warning disable CS1591

/// <summary>
/// Base for a presenter that pairs a view with a panel; subclasses supply Synchronize and Detach,
/// and the base wires view events to activation, refresh and teardown.
/// </summary>
internal abstract class PresenterBase<T0, T1> : PairBase<T0, T1>, IPresenter<T0, T1>, IResultPair<T0, T1>
    where T0 : class, IViewItem
    where T1 : class, IPanelHost
{
    private readonly IAcceptor acceptor;

    protected abstract void Synchronize();
    protected abstract void Detach();

    protected PresenterBase(T0 view, T1 panel, IAcceptor acceptor)
        : base(view, panel)
    {
        if (acceptor == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660440));

        this.acceptor = acceptor;

        // Handlers are added here and removed in Teardown with fresh delegates over the same
        // methods, which match by target and method, so the two lists must stay in step.
        GetFirst().AddFormat(new FormatRule(Activate));
        GetFirst().AddViewChanged(new ViewChangeHandler(OnViewChanged));
        GetFirst().AddViewHandler(new ViewHandler(Teardown));
        GetFirst().AddViewClosed(new ViewHandler(RefreshPanel));
    }

    protected virtual void OnViewChanged(IViewItem view)
    {

    }

    /// <summary>
    /// Synchronize runs before registration and Show so the panel is populated before it becomes
    /// visible.
    /// </summary>
    private void Activate()
    {
        Synchronize();
        acceptor.Register(GetFirst() as IViewItem, GetSecond() as IPanelHost);
        GetSecond().Show();
    }

    private void RefreshPanel(IViewItem view)
    {
        GetSecond().SetName(GetFirst().GetTitle());
        GetSecond().SetTitle(GetFirst().GetSubtitle());
        GetSecond().SetColor(GetFirst().GetAccentColor());
    }

    /// <summary>
    /// Detach runs first so subclass bindings are released while the handlers and registration are
    /// still in place.
    /// </summary>
    private void Teardown(IViewItem view)
    {
        Detach();

        GetFirst().RemoveFormat(new FormatRule(Activate));
        GetFirst().RemoveViewChanged(new ViewChangeHandler(OnViewChanged));
        GetFirst().RemoveViewHandler(new ViewHandler(Teardown));
        GetFirst().RemoveViewClosed(new ViewHandler(RefreshPanel));
        acceptor.Unregister(view);
        GetSecond().Hide();
    }
}
