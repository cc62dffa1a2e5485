/*
 * Adapts a DevExpress BarEditItem to the value-store and observable-source interfaces by
 * forwarding caption, hint, enabled, read-only lock, visibility and edit value to the wrapped
 * item. It keeps two delegate chains: visibility observers, fired from SetVisible, and value
 * callbacks, fired from the item's EditValueChanged event. Assign raises a suppress count around
 * its write, so programmatic changes do not reach value subscribers. Both chains are updated with
 * lock-free compare-exchange loops.
 */
using DevExpress.XtraBars;
using System;
using System.Threading;

internal abstract class BarEditItemBinding<T0> : IValueStore<T0>, IObservableSource {
    /// <summary>
    /// Raised only by SetVisible, not when the item's Visibility is changed directly.
    /// </summary>
    private ObserverHandler visibilityChanged;
    private QueryCallback<T0> valueChanged;
    private readonly BarEditItem editItem;
    /// <summary>
    /// Nonzero only while Assign is writing; it is a plain int, changed without locking.
    /// </summary>
    private int suppressCount;

    protected BarEditItemBinding(BarEditItem item) {
        if (item == null) {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324645485));
        }

        editItem = item;
        editItem.EditValueChanged += new EventHandler(OnEditValueChanged);
    }

    private void OnEditValueChanged(object sender, EventArgs e) {
        // Ignores events caused by Assign's own write and does nothing when no callback is
        // subscribed.
        if (suppressCount == 0 && valueChanged != null) {
            valueChanged(this);
        }
    }

    public virtual void ClearValue() {
    }

    public void Apply() {
    }

    public string GetHint() {
        return editItem.Hint;
    }

    public void SetHint(string hint) {
        editItem.Hint = hint;
    }

    public string GetTitle() {
        return editItem.Caption;
    }

    public void SetTitle(string title) {
        editItem.Caption = title;
    }

    public bool IsEnabled() {
        return editItem.Enabled;
    }

    public void SetEnabled(bool enabled) {
        editItem.Enabled = enabled;
    }

    public bool IsVisible() {
        // Any visibility other than Always reads as hidden.
        return editItem.Visibility == BarItemVisibility.Always;
    }

    public void SetVisible(bool visible) {
        // Observers fire on every call, even when the visibility did not change.
        editItem.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
        if (visibilityChanged != null) {
            visibilityChanged(this);
        }
    }

    public bool IsLocked() {
        return editItem.Edit.ReadOnly;
    }

    public void SetLocked(bool locked) {
        editItem.Edit.ReadOnly = locked;
    }

    public void AddObserver(ObserverHandler handler) {
        ObserverHandler current = visibilityChanged;
        ObserverHandler expected;
        // Combines with a snapshot and publishes only if the field still holds that snapshot;
        // otherwise it retries with the newer value, so concurrent adds are not lost.
        do {
            expected = current;
            var combined = (ObserverHandler)Delegate.Combine(expected, handler);
            current = Interlocked.CompareExchange(ref visibilityChanged, combined, expected);
        } while (current != expected);
    }

    public void RemoveObserver(ObserverHandler handler) {
        ObserverHandler current = visibilityChanged;
        ObserverHandler expected;
        do {
            expected = current;
            var remaining = (ObserverHandler)Delegate.Remove(expected, handler);
            current = Interlocked.CompareExchange(ref visibilityChanged, remaining, expected);
        } while (current != expected);
    }

    public T0 Current() {
        // The direct cast throws if EditValue is not a T0, or is null when T0 is a non-nullable
        // value type.
        return (T0)editItem.EditValue;
    }

    public void Assign(T0 value) {
        // The count is raised before the write so OnEditValueChanged sees it as nonzero; finally
        // restores it even if the setter throws.
        suppressCount++;
        try {
            editItem.EditValue = value;
        } finally {
            suppressCount--;
        }
    }

    protected BarEditItem GetEditItem() {
        return editItem;
    }

    public void Subscribe(QueryCallback<T0> callback) {
        QueryCallback<T0> current = valueChanged;
        QueryCallback<T0> expected;
        do {
            expected = current;
            var combined = (QueryCallback<T0>)Delegate.Combine(expected, callback);
            current = Interlocked.CompareExchange(ref valueChanged, combined, expected);
        } while (current != expected);
    }

    public void Unsubscribe(QueryCallback<T0> callback) {
        QueryCallback<T0> current = valueChanged;
        QueryCallback<T0> expected;
        do {
            expected = current;
            var remaining = (QueryCallback<T0>)Delegate.Remove(expected, callback);
            current = Interlocked.CompareExchange(ref valueChanged, remaining, expected);
        } while (current != expected);
    }
}
