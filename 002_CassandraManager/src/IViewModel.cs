/*
 * Panel host that takes a panel kind, two string sets for selection, item reloads and progress
 * fragments. It exposes four commands, folder and format lists and an overwrite check, with
 * subscriptions for folder and format changes.
 */
using System.Collections.Generic;

internal interface IViewModel : IPanelHost {
	void SetPanelKind(PanelKind p0);

	void ApplySelection(IEnumerable<string> p0, IEnumerable<string> p1);

	void ReloadItems(IEnumerable<string> p0);

	void ApplyProgressUpdates(System.Collections.Generic.IEnumerable<Fragment> p0);
	INodeSource GetClearCommand();
	INodeSource GetExportCommand();
	INodeSource GetRefreshCommand();
	INodeSource GetRetryCommand();
	IStringListStore GetFolderBinding();
	CheckBinding GetOverwriteBinding();
	IStringListStore GetFormatBinding();

	void AddFolderChanged(NameNotifier p0);

	void RemoveFolderChanged(NameNotifier p0);

	void AddFormatChanged(NameHandler2 p0);

	void RemoveFormatChanged(NameHandler2 p0);
}
