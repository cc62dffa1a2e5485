/*
 * Menu sink that resolves a binding marker from the stored configuration, casts it to an
 * editor-settings and report-designer pair and shows that pair's view.
 */
using System;

internal sealed partial class ServiceHandler : IItemSink
{
	private readonly AppConfig config;

	public ServiceHandler(AppConfig owner)
	{
		if (owner == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692683));
		}
		config = owner;
	}

	// Opens the options dialog.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		((IProviderPair<EditorSettings, IReportDesigner>)config.Resolve<IBindingMarker>()).GetView().Show();
	}
}
