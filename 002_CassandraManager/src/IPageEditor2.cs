/*
 * Page editor panel that adds, replaces and bulk-sets a list of NamePair nodes, sets widths,
 * texts, keys and expansion, holds a ModelMode tree state, and exposes buttons, headers and combos
 * with expand and select events.
 */
using System.Collections.Generic;

internal interface IPageEditor2 : IPanelHost
{
	void SetExpanded(bool expanded);
	void SetNodeWidth(string name, int width);
	void AddNode(NamePair node);
	/// <summary>
	/// ReplaceNode receives the new NamePair and the previous name as a separate string.
	/// </summary>
	void ReplaceNode(NamePair node, string oldName);
	void SetTextA(string text);
	void SetTextB(string text);
	void SetKeys(System.Collections.Generic.ICollection<string> keys);
	System.Collections.Generic.List<NamePair> GetNodes();
	void SetNodes(System.Collections.Generic.List<NamePair> value);
	INodeSource GetButtonA();
	INodeSource GetButtonB();
	INodeSource GetHeaderA();
	INodeSource GetHeaderB();
	INodeSource GetButtonC();
	INodeSource GetButtonD();
	ControlBinding GetComboA();
	ControlBinding GetComboB();
	ModelMode GetTreeState();
	void SetTreeState(ModelMode mode);
	void AddExpanded(NotifyHandler2 handler);
	void RemoveExpanded(NotifyHandler2 handler);
	void AddSelected(MessageHandler2 handler);
	void RemoveSelected(MessageHandler2 handler);
}
