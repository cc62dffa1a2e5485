/*
 * Binds a DevExpress CheckEdit, and optionally its label, as a boolean value; the base class does
 * all the work.
 */
using DevExpress.XtraBars;

sealed class CheckBoxBinding : EditorBinding2<bool>, CheckBinding, IValueStore<bool>, IObservableSource {
    public CheckBoxBinding(DevExpress.XtraEditors.CheckEdit checkEdit, DevExpress.XtraEditors.LabelControl labelControl = null)
        : base(checkEdit, labelControl) {
    }
}
