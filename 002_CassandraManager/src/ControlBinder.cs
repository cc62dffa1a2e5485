/*
 * Turns DevExpress editors, bar items and Windows Forms controls into binding objects: bar, text
 * and code editors yield control bindings, spin editors numeric bindings, combos string-list
 * stores, check, colour and button editors their own typed bindings, and bar items, buttons and
 * link labels node sources.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System.Windows.Forms;

internal interface ControlBinder
{
	ControlBinding BindBarEdit(BarEditItem barContainerItem);
	ControlBinding BindText(TextEdit textEdit, LabelControl explanation);
	ControlBinding BindField(CodeEditor editor, LabelControl explanation);
	INumericBinding GetBarNumber(BarEditItem barContainerItem);
	INumericBinding BindSpin(SpinEdit spinEdit, LabelControl explanation);
	IStringListStore BindCombo(ComboBoxEdit comboBox, LabelControl explanation);
	IStringListStore GetBarCombo(BarEditItem barContainerItem);
	CheckBinding BindCheck(CheckEdit checkEdit, LabelControl explanation);
	ConfigSource GetControlState(Control control);
	ColorSink BindColor(ColorEdit colorEdit, LabelControl explanation);
	IEditedItem BindButton(ButtonEdit buttonEdit, LabelControl explanation);
	INodeSource BindBarItem(BarItem barItem);
	/// <summary>
	/// Unlike BindBarItem, this overload also takes an enabled flag.
	/// </summary>
	INodeSource BindBarItemEnabled(BarItem barItem, bool enabled);
	INodeSource BindSimpleButton(SimpleButton button);
	INodeSource BindLinkLabel(LinkLabel linkLabel);
	INodeSource BindHyperlink(HyperlinkLabelControl linkLabel);
}
