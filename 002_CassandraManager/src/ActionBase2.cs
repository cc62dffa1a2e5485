/// <summary>
/// Base of a dialog's model. Show asks the subclass to fill its fields and tells the listeners (the
/// binding, which opens the view); Hide is the accept action; Close tells the close handlers.
/// </summary>
internal abstract class ActionBase2 : IViewBase
{
    private readonly IOptionsSet acceptCommand;
    private readonly IOptionsSet cancelCommand;
    private PulseHandler shown;
    private VoidAction closed;
    private bool visible;

    protected ActionBase2()
    {
        acceptCommand = new StateModel(new StopHandler(Hide));
        cancelCommand = new StateModel(new StopHandler(Close));
    }

    /// <summary>
    /// Fills the fields before the view opens; false keeps it closed.
    /// </summary>
    protected abstract bool CanRun();

    public void Show()
    {
        if (CanRun())
        {
            visible = true;
            shown?.Invoke();
        }
    }

    public virtual void Hide()
    {
        Close();
    }

    public void Close()
    {
        visible = false;
        closed?.Invoke();
        ResetState();
    }

    /// <summary>
    /// Runs after each close, to drop what one showing set up.
    /// </summary>
    protected virtual void ResetState()
    {
    }

    public virtual bool IsVisible()
    {
        return visible;
    }

    public IOptionsSet GetAcceptCommand()
    {
        return acceptCommand;
    }

    public IOptionsSet GetCancelCommand()
    {
        return cancelCommand;
    }

    public void AddListener(PulseHandler handler) => shown += handler;

    public void RemoveListener(PulseHandler handler) => shown -= handler;

    public void AddCloseHandler(VoidAction action) => closed += action;

    public void RemoveCloseHandler(VoidAction action) => closed -= action;
}
