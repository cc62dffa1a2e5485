/*
 * Declares five shortcut keys for menu commands, with None as value 0.
 */
namespace ALRATO.MVPCommon.Workarea
{
	public enum MenuCommandShortcut
	{
		None,

		Del,

		Enter,

		CtrlN,

		CtrlS
	}
}
