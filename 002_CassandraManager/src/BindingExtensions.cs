/// <summary>
/// Connects model objects to UI-side targets by building a small private binder for each call that
/// holds both ends. Each Bind overload first pushes the source's current value and its enabled,
/// visible and locked flags onto the target. It then registers binder methods on the source so that
/// later changes flow the same way. Apart from the option overload, it also subscribes to the
/// target so that edits are written back into the source. The visible handler is the binder method
/// named SetReadOnly, which calls target.SetVisible, and the locked handler is the method named
/// SetVisible, which calls target.SetLocked.
/// </summary>
internal static class BindingExtensions
{
    /// <summary>
    /// Two-way text binding. The initial Assign and flag calls run before any handler is
    /// registered, so the control starts in the source's state. Afterwards the source's apply
    /// signal triggers target.Apply, a change notification clears the target's value, and edits on
    /// the control come back through PullText into source.Assign.
    /// </summary>
    public static void Bind(this ObservableText text, ControlBinding control)
    {
        // Every delegate registered below is bound to this binder instance, which is how each
        // handler later reaches the source and the target.
        BindingExtensions.TextBinder binder = new BindingExtensions.TextBinder();
        binder.target = control;
        binder.source = text;
        binder.target.Assign(binder.source.Current());
        binder.target.SetEnabled(binder.source.IsEnabled());
        binder.target.SetVisible(binder.source.IsVisible());
        binder.target.SetLocked(binder.source.IsLocked());
        binder.source.Subscribe(new Callback<string>(binder.SetText));
        binder.source.AddEnabledHandler(new FlagHandler(binder.SetEnabled));
        binder.source.AddVisibleHandler(new EnabledHandler(binder.SetReadOnly));
        binder.source.AddLockedHandler(new ToggleHandler(binder.SetVisible));
        binder.source.AddApplyHandler(new Pulse(binder.target.Apply));
        binder.source.AddChangedHandler(new ValidationHandler(binder.target.ClearValue));
        binder.target.Subscribe(new QueryCallback<string>(binder.PullText));
    }
    /// <summary>
    /// Works like the text overload but also manages the target's item list. The list is filled
    /// from GetValues before any handler is registered and refilled by RefreshList on each change
    /// notification.
    /// </summary>
    public static void Bind(this ValueSource values, IStringListStore list)
    {
        BindingExtensions.ListBinder binder = new BindingExtensions.ListBinder();
        binder.target = list;
        binder.source = values;
        binder.target.Assign(binder.source.Current());
        binder.target.SetEnabled(binder.source.IsEnabled());
        binder.target.SetVisible(binder.source.IsVisible());
        binder.target.SetLocked(binder.source.IsLocked());
        // Items are loaded after the value Assign and the flag calls, so the target already holds
        // the current value when its item list is filled.
        binder.target.LoadItems(binder.source.GetValues());
        binder.source.Subscribe(new Callback<string>(binder.SetText));
        binder.source.AddEnabledHandler(new FlagHandler(binder.SetEnabled));
        binder.source.AddVisibleHandler(new EnabledHandler(binder.SetReadOnly));
        binder.source.AddLockedHandler(new ToggleHandler(binder.SetVisible));
        binder.source.AddApplyHandler(new Pulse(binder.target.Apply));
        // RefreshList is registered ahead of ClearValue, so both run on the same change
        // notification.
        binder.source.AddChangedHandler(new PingHandler2(binder.RefreshList));
        binder.source.AddChangedHandler(new ValidationHandler(binder.target.ClearValue));
        binder.target.Subscribe(new QueryCallback<string>(binder.PullText));
    }
    /// <summary>
    /// One-way binding: the text becomes the target's title through SetTitle and nothing is
    /// subscribed on the target. For that reason the binder keeps no source field, and no changed
    /// handler is registered.
    /// </summary>
    public static void Bind(this ObservableText text, ConfigSource config)
    {
        BindingExtensions.OptionBinder binder = new BindingExtensions.OptionBinder();
        binder.target = config;
        binder.target.SetTitle(text.Current());
        binder.target.SetEnabled(text.IsEnabled());
        binder.target.SetVisible(text.IsVisible());
        binder.target.SetLocked(text.IsLocked());
        text.Subscribe(new Callback<string>(binder.SetText));
        text.AddEnabledHandler(new FlagHandler(binder.SetEnabled));
        text.AddVisibleHandler(new EnabledHandler(binder.SetReadOnly));
        text.AddLockedHandler(new ToggleHandler(binder.SetVisible));
        text.AddApplyHandler(new Pulse(binder.target.Apply));
    }
    /// <summary>
    /// Two-way check binding; the boolean passes unchanged in both directions, and unlike the text
    /// and list overloads no change handler clears the target.
    /// </summary>
    public static void Bind(this BooleanItem item, CheckBinding check)
    {
        BindingExtensions.BooleanBinder binder = new BindingExtensions.BooleanBinder();
        binder.target = check;
        binder.source = item;
        binder.target.Assign(binder.source.Current());
        binder.target.SetEnabled(binder.source.IsEnabled());
        binder.target.SetVisible(binder.source.IsVisible());
        binder.target.SetLocked(binder.source.IsLocked());
        binder.source.Subscribe(new Callback<bool>(binder.SetChecked));
        binder.source.AddEnabledHandler(new FlagHandler(binder.SetEnabled));
        binder.source.AddVisibleHandler(new EnabledHandler(binder.SetReadOnly));
        binder.source.AddLockedHandler(new ToggleHandler(binder.SetVisible));
        binder.source.AddApplyHandler(new Pulse(binder.target.Apply));
        binder.target.Subscribe(new QueryCallback<bool>(binder.PullFlag));
    }
    /// <summary>
    /// Binds an integer source to a decimal numeric target: values widen to decimal on the way out,
    /// and PullValue narrows them with an explicit cast on the way back.
    /// </summary>
    public static void Bind(this SingleValueBase value, INumericBinding numeric)
    {
        BindingExtensions.NumericBinder binder = new BindingExtensions.NumericBinder();
        binder.target = numeric;
        binder.source = value;
        // The initial value goes through a decimal cast here, while later updates arrive as int
        // through SetDecimal.
        binder.target.Assign((decimal)binder.source.Current());
        binder.target.SetEnabled(binder.source.IsEnabled());
        binder.target.SetVisible(binder.source.IsVisible());
        binder.target.SetLocked(binder.source.IsLocked());
        binder.source.Subscribe(new Callback<int>(binder.SetDecimal));
        binder.source.AddEnabledHandler(new FlagHandler(binder.SetEnabled));
        binder.source.AddVisibleHandler(new EnabledHandler(binder.SetReadOnly));
        binder.source.AddLockedHandler(new ToggleHandler(binder.SetVisible));
        binder.source.AddApplyHandler(new Pulse(binder.target.Apply));
        binder.target.Subscribe(new QueryCallback<decimal>(binder.PullValue));
    }
    /// <summary>
    /// Two-way colour binding; System.Drawing.Color values pass through without conversion in
    /// either direction.
    /// </summary>
    public static void Bind(this ColorControl color, ColorSink sink)
    {
        BindingExtensions.ColorBinder binder = new BindingExtensions.ColorBinder();
        binder.target = sink;
        binder.source = color;
        binder.target.Assign(binder.source.Current());
        binder.target.SetEnabled(binder.source.IsEnabled());
        binder.target.SetVisible(binder.source.IsVisible());
        binder.target.SetLocked(binder.source.IsLocked());
        binder.source.Subscribe(new Callback<System.Drawing.Color>(binder.SetColor));
        binder.source.AddEnabledHandler(new FlagHandler(binder.SetEnabled));
        binder.source.AddVisibleHandler(new EnabledHandler(binder.SetReadOnly));
        binder.source.AddLockedHandler(new ToggleHandler(binder.SetVisible));
        binder.source.AddApplyHandler(new Pulse(binder.target.Apply));
        binder.target.Subscribe(new QueryCallback<System.Drawing.Color>(binder.PullColor));
    }
    /// <summary>
    /// Binds a double source to a decimal numeric target. Converting double to decimal throws
    /// OverflowException for NaN, infinities and magnitudes beyond decimal's range, both in this
    /// initial Assign and later in SetDouble.
    /// </summary>
    public static void Bind(this DoubleControl value, INumericBinding numeric)
    {
        BindingExtensions.DoubleBinder binder = new BindingExtensions.DoubleBinder();
        binder.target = numeric;
        binder.source = value;
        binder.target.Assign((decimal)binder.source.Current());
        binder.target.SetEnabled(binder.source.IsEnabled());
        binder.target.SetVisible(binder.source.IsVisible());
        binder.target.SetLocked(binder.source.IsLocked());
        binder.source.Subscribe(new Callback<double>(binder.SetDouble));
        binder.source.AddEnabledHandler(new FlagHandler(binder.SetEnabled));
        binder.source.AddVisibleHandler(new EnabledHandler(binder.SetReadOnly));
        binder.source.AddLockedHandler(new ToggleHandler(binder.SetVisible));
        binder.source.AddApplyHandler(new Pulse(binder.target.Apply));
        binder.target.Subscribe(new QueryCallback<decimal>(binder.PullDouble));
    }
    /// <summary>
    /// Holds both ends for the int overload; its methods are the delegates that overload registers.
    /// </summary>
    private sealed class NumericBinder
    {
        public INumericBinding target;
        public SingleValueBase source;
        internal void SetDecimal(int value)
        {
            target.Assign((decimal)value);
        }
        internal void SetEnabled(bool value)
        {
            target.SetEnabled(value);
        }
        internal void SetReadOnly(bool value)
        {
            target.SetVisible(value);
        }
        internal void SetVisible(bool value)
        {
            target.SetLocked(value);
        }
        /// <summary>
        /// The decimal-to-int cast truncates toward zero, so a target value of 2.7 is stored as 2
        /// and -2.7 as -2; a value outside int's range throws OverflowException.
        /// </summary>
        internal void PullValue(IValueStore<decimal> store)
        {
            source.Assign((int)store.Current());
        }
    }
    /// <summary>
    /// Holds the colour source and sink for the colour overload.
    /// </summary>
    private sealed class ColorBinder
    {
        public ColorSink target;
        public ColorControl source;
        internal void SetColor(System.Drawing.Color value)
        {
            target.Assign(value);
        }
        internal void SetEnabled(bool value)
        {
            target.SetEnabled(value);
        }
        internal void SetReadOnly(bool value)
        {
            target.SetVisible(value);
        }
        internal void SetVisible(bool value)
        {
            target.SetLocked(value);
        }
        internal void PullColor(IValueStore<System.Drawing.Color> store)
        {
            source.Assign(store.Current());
        }
    }
    /// <summary>
    /// Holds the boolean item and the check target for the boolean overload.
    /// </summary>
    private sealed class BooleanBinder
    {
        public CheckBinding target;
        public BooleanItem source;
        internal void SetChecked(bool value)
        {
            target.Assign(value);
        }
        internal void SetEnabled(bool value)
        {
            target.SetEnabled(value);
        }
        internal void SetReadOnly(bool value)
        {
            target.SetVisible(value);
        }
        internal void SetVisible(bool value)
        {
            target.SetLocked(value);
        }
        internal void PullFlag(IValueStore<bool> store)
        {
            source.Assign(store.Current());
        }
    }
    /// <summary>
    /// Holds the value source and the list target; RefreshList is its extra handler for change
    /// notifications.
    /// </summary>
    private sealed class ListBinder
    {
        public IStringListStore target;
        public ValueSource source;
        internal void SetText(string value)
        {
            target.Assign(value);
        }
        internal void SetEnabled(bool value)
        {
            target.SetEnabled(value);
        }
        internal void SetReadOnly(bool value)
        {
            target.SetVisible(value);
        }
        internal void SetVisible(bool value)
        {
            target.SetLocked(value);
        }
        /// <summary>
        /// Re-reads the whole set of values from the source and reloads them into the target each
        /// time it fires.
        /// </summary>
        internal void RefreshList()
        {
            target.LoadItems(source.GetValues());
        }
        internal void PullText(IValueStore<string> store)
        {
            source.Assign(store.Current());
        }
    }
    /// <summary>
    /// Holds the text source and the control for the text overload.
    /// </summary>
    private sealed class TextBinder
    {
        public ControlBinding target;
        public ObservableText source;
        internal void SetText(string value)
        {
            target.Assign(value);
        }
        internal void SetEnabled(bool value)
        {
            target.SetEnabled(value);
        }
        internal void SetReadOnly(bool value)
        {
            target.SetVisible(value);
        }
        internal void SetVisible(bool value)
        {
            target.SetLocked(value);
        }
        internal void PullText(IValueStore<string> store)
        {
            source.Assign(store.Current());
        }
    }
    /// <summary>
    /// Only the target is kept, because the option overload never writes back into the source.
    /// </summary>
    private sealed class OptionBinder
    {
        public ConfigSource target;
        /// <summary>
        /// Text updates become the target's title, matching the SetTitle call made at bind time.
        /// </summary>
        internal void SetText(string value)
        {
            target.SetTitle(value);
        }
        internal void SetEnabled(bool value)
        {
            target.SetEnabled(value);
        }
        internal void SetReadOnly(bool value)
        {
            target.SetVisible(value);
        }
        internal void SetVisible(bool value)
        {
            target.SetLocked(value);
        }
    }
    /// <summary>
    /// Holds the double source and the decimal target for the double overload.
    /// </summary>
    private sealed class DoubleBinder
    {
        public INumericBinding target;
        public DoubleControl source;
        internal void SetDouble(double value)
        {
            target.Assign((decimal)value);
        }
        internal void SetEnabled(bool value)
        {
            target.SetEnabled(value);
        }
        internal void SetReadOnly(bool value)
        {
            target.SetVisible(value);
        }
        internal void SetVisible(bool value)
        {
            target.SetLocked(value);
        }
        /// <summary>
        /// Decimal-to-double conversion cannot overflow but may round, since double carries fewer
        /// significant digits than decimal.
        /// </summary>
        internal void PullDouble(IValueStore<decimal> store)
        {
            source.Assign((double)store.Current());
        }
    }
}
