/*
 * Control adapter whose active state is inert: setting it does nothing and reading always returns
 * false.
 */
using System.Windows.Forms;

internal sealed class ControlStateAdapter : ControlAdapter, ConfigSource, IObservableSource {
    public ControlStateAdapter(Control control) : base(control) {
    }

    protected override void SetActiveCore(bool active) {
    }

    protected override bool GetActiveCore() {
        return false;
    }
}
