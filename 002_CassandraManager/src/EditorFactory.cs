/*
 * Dialog form that passes the binder and owner to its base and supplies a new ContentPanelControl
 * as its overlay.
 */
using System.Windows.Forms;

internal sealed class EditorFactory : DialogForm
{
    public EditorFactory(ControlBinder binder, System.Windows.Forms.Form owner) : base(binder, owner)
    {
    }

    protected override CodeEditor CreateOverlay()
    {
        return new ContentPanelControl();
    }
}
