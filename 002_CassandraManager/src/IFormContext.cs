/// <summary>
/// Panel host with setters for title, description, themes and busy state, three ConfigSource items,
/// six INodeSource actions, two check bindings, and paired subscriptions for added items and nodes.
/// </summary>
internal interface IFormContext : IPanelHost {
	void SetTitle(string p0);
	void SetDescription(string p0);
	void SetThemes(System.Collections.Generic.IEnumerable<ThemeOption> p0);
	void SetBusy(bool p0);

	ConfigSource GetNameSource();
	ConfigSource GetVersionSource();
	ConfigSource GetPathSource();
	INodeSource GetBrowseAction();
	INodeSource GetHelpAction();
	INodeSource GetResetAction();
	INodeSource GetApplyAction();
	INodeSource GetCancelAction();
	CheckBinding GetFirstCheck();
	CheckBinding GetSecondCheck();
	INodeSource GetCloseAction();

	void AddItemAdded(ItemAddedHandler p0);

	void RemoveItemAdded(ItemAddedHandler p0);

	void AddNodeHandler(NodeHandler p0);

	void RemoveNodeHandler(NodeHandler p0);
}
