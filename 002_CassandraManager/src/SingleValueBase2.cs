using System;

internal delegate void Callback<T0>(T0 value);

/// <summary>
/// One observable value with enabled, visible and locked flags. Handlers are told of each change;
/// ResetState drops them all, which unbinds every control bound to the value.
/// </summary>
internal class SingleValueBase2<T0>
{
    private T0 value;
    private bool enabled = true;
    private bool visible = true;
    private bool locked;
    private Callback<T0> changed;
    private FlagHandler enabledChanged;
    private EnabledHandler visibleChanged;
    private ToggleHandler lockedChanged;
    private Pulse applied;

    public T0 Current()
    {
        return value;
    }

    /// <summary>
    /// Handlers run only when the value really changes, so a control echoing it back stops here.
    /// </summary>
    public void Assign(T0 newValue)
    {
        if (Equals(value, newValue))
        {
            return;
        }
        value = newValue;
        changed?.Invoke(newValue);
    }

    public T0 GetValue() => Current();

    public void SetValue(T0 newValue) => Assign(newValue);

    public void Subscribe(Callback<T0> handler)
    {
        changed += handler;
    }

    public void Unsubscribe(Callback<T0> handler)
    {
        changed -= handler;
    }

    protected void SetCallback(Callback<T0> handler) => Subscribe(handler);

    public bool IsEnabled()
    {
        return enabled;
    }

    public void SetEnabled(bool value)
    {
        enabled = value;
        enabledChanged?.Invoke(value);
    }

    public void SetEditable(bool value) => SetEnabled(value);

    public bool IsVisible()
    {
        return visible;
    }

    public void SetVisible(bool value)
    {
        visible = value;
        visibleChanged?.Invoke(value);
    }

    public bool IsLocked()
    {
        return locked;
    }

    public void SetLocked(bool value)
    {
        locked = value;
        lockedChanged?.Invoke(value);
    }

    /// <summary>
    /// Asks every bound control to apply its pending input.
    /// </summary>
    public void Apply()
    {
        applied?.Invoke();
    }

    public void AddEnabledHandler(FlagHandler handler) => enabledChanged += handler;

    public void AddVisibleHandler(EnabledHandler handler) => visibleChanged += handler;

    public void AddLockedHandler(ToggleHandler handler) => lockedChanged += handler;

    public void AddApplyHandler(Pulse handler) => applied += handler;

    public virtual void ResetState()
    {
        changed = null;
        enabledChanged = null;
        visibleChanged = null;
        lockedChanged = null;
        applied = null;
    }

    public void Unbind() => ResetState();

    public void Detach() => ResetState();

    public void Release() => ResetState();

    public void Reset() => ResetState();
}
