/// <summary>
/// Shortcut key of a menu item; None (0) means the item has no shortcut.
/// </summary>
public enum ActionMode : int
{
	None = 0,
	Del = 1,
	Enter = 2,
	CtrlN = 3,
	CtrlS = 4,
}
