/*
 * Binds a DevExpress SpinEdit and optional label to a decimal value.
 */
using DevExpress.XtraEditors;

internal sealed class SpinEditBinding : EditorBinding2<decimal>, INumericBinding, IValueStore<decimal>, IObservableSource
{
    public SpinEditBinding(SpinEdit editor, LabelControl label = null) : base(editor, label)
    {
    }
}
