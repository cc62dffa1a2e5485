/// <summary>
/// Binds a dialog's model (first) to its view (second) for one showing: the model's accept and
/// cancel commands drive the view's two buttons, Show loads and opens the view, and Close detaches
/// and closes it. Closing the view's window closes the model too.
/// </summary>
internal abstract class BindingBase<TModel, TView> : PairBase<TModel, TView>, IProviderPair<TModel, TView>
    where TModel : class, IViewBase
    where TView : class, IEntityBase
{
    private bool closing;

    protected BindingBase(TModel model, TView view)
        : base(model, view)
    {
        BindingExtensions2.BindTo(model.GetAcceptCommand(), view.GetPrimaryView());
        BindingExtensions2.BindTo(model.GetCancelCommand(), view.GetSecondaryView());
        model.AddListener(new PulseHandler(OnShown));
        model.AddCloseHandler(new VoidAction(OnClosed));
        view.AddReport(new ConfirmResultHandler(OnViewClosing));
    }

    TModel IProviderPair<TModel, TView>.GetView()
    {
        return GetFirst();
    }

    TView IProviderPair<TModel, TView>.GetEntity()
    {
        return GetSecond();
    }

    /// <summary>
    /// Copies the model's state into the view just before it opens.
    /// </summary>
    protected abstract void LoadFromModel();

    protected virtual void Setup()
    {
    }

    /// <summary>
    /// Releases what the binding subscribed; subclasses unbind their own values after calling it.
    /// </summary>
    protected virtual void Detach()
    {
        GetFirst().RemoveListener(new PulseHandler(OnShown));
        GetFirst().RemoveCloseHandler(new VoidAction(OnClosed));
        GetSecond().RemoveReport(new ConfirmResultHandler(OnViewClosing));
    }

    private void OnShown()
    {
        Setup();
        LoadFromModel();
        GetSecond().Activate();
    }

    private void OnClosed()
    {
        Detach();
        if (!closing)
        {
            GetSecond().Deactivate();
        }
    }

    /// <summary>
    /// The window is closing on its own (its close box): the model is closed with it.
    /// </summary>
    private void OnViewClosing(out bool confirmed)
    {
        confirmed = true;
        if (GetFirst().IsVisible())
        {
            closing = true;
            GetFirst().Close();
            closing = false;
        }
    }
}
