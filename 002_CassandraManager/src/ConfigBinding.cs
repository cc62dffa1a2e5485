/*
 * Menu sink that resolves the document handler from the config and passes it the model that
 * NodeHelpers finds above the picked node. Both constructor arguments must be non-null.
 */
using Cassandra;

using System;

internal sealed partial class ConfigBinding : IItemSink
{
	private readonly AppConfig config;
	private readonly IDesignSurface surface;

	#region Constructors and Destructors

	public ConfigBinding (AppConfig config, IDesignSurface surface)
	{
		if (config == null)
		{
			throw new ArgumentNullException (EmbeddedStringTable.GetString(1324734697));
		}

		if (surface == null)
		{
			throw new ArgumentNullException (EmbeddedStringTable.GetString(1324734674));
		}

		this.config = config;
		this.surface = surface;
	}

	#endregion

	// Opens a new type on the picked node's keyspace.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		config.Resolve<IDocumentHandler>().Open(NodeHelpers.FindLicenseAncestor(node));
	}
}
