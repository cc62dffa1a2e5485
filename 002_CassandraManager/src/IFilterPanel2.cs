/// <summary>
/// Filter panel that exposes tree string lists, two check nodes, two selectors, a numeric group
/// item, and node added and removed subscriptions.
/// </summary>
internal interface IFilterPanel2
{
	IStringListStore GetTreeRoot();
	CheckBinding GetNodeA();
	CheckBinding GetNodeB();
	ControlBinding GetSelectorA();
	ControlBinding GetSelectorB();
	INumericBinding GetGroupItem();
	IStringListStore GetTreeLabel();
	void AddNodeAdded(EnumerateHandler handler);
	void RemoveNodeAdded(EnumerateHandler handler);
	void AddNodeRemoved(GetNamesHandler handler);
	void RemoveNodeRemoved(GetNamesHandler handler);
}
