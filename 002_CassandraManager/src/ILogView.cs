/// <summary>
/// Panel host for a log window that opens, activates and closes, sets two texts, and exposes menus,
/// buttons, string lists, a flag and three status bars.
/// </summary>
internal interface ILogView : IPanelHost
{
	void Open();
	void Activate();
	void SetTextA(string text, bool enabled);
	void SetTextB(string text);
	void Close();
	INodeSource GetMenuA();
	INodeSource GetMenuB();
	ControlBinding GetButtonA();
	IStringListStore GetLabelA();
	ConfigSource GetStatusBar();
	IStringListStore GetLabelB();
	ControlBinding GetButtonB();
	CheckBinding GetFlag();
	IStringListStore GetLabelC();
	ConfigSource GetStatusBarB();
	ConfigSource GetStatusBarC();
}
