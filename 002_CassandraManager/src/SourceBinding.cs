using Cassandra;

using System;

internal sealed partial class SourceBinding : IItemSink
{
	private readonly AppConfig config;
	private readonly IDesignSurface surface;

	#region Constructor and Destructor

	public SourceBinding (AppConfig config, IDesignSurface surface)
	{
		// Both dependencies are required, and a missing one fails here at construction rather than
		// at first use.
		if (config == null)
		{
			throw new ArgumentNullException (EmbeddedStringTable.GetString(1324734947));
		}

		if (surface == null)
		{
			throw new ArgumentNullException (EmbeddedStringTable.GetString(1324734956));
		}

		this.config = config;
		this.surface = surface;
	}

	#endregion

	// Opens an editor for a new function in the node's keyspace, starting from a blank function record.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		IDocumentModel model = NodeHelpers.FindLicenseAncestor(node);
		// The presenter pairs the editor with its panel; selecting the record shows both.
		IBatchProcessor editor = ((IResultPair<IBatchProcessor, IFieldGroup>)config.Resolve<IConnectable>()).GetFirst();
		editor.SelectSheet(new ProjectNode(new OptionSetRecord(string.Empty), model), model);
		surface.SetActiveControl(editor);
	}
}
