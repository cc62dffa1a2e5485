/*
 * Adds nothing to EditorBinding2<string>; it only passes a TextEdit and optional label on.
 */
using DevExpress.XtraEditors;

internal sealed class TextEditBinding : EditorBinding2<string>, ControlBinding, IValueStore<string>, IObservableSource
{
    public TextEditBinding(TextEdit page, LabelControl okMessageLabelControl = null) : base(page, okMessageLabelControl)
    {
    }
}
