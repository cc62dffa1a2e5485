using System;

internal sealed class BaseWrapper : IItemSink {
	private readonly AppConfig config;

	public BaseWrapper(AppConfig config) {
		if (config == null) {
			throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692252));
		}

		this.config = config;
	}

	// Opens the connection dialog for a new connection, placed in the picked folder.
	public void Accept(IDocumentNode node, MenuItem item) {
		this.config.Resolve<IQueryEditor>().SetQueryText(node is IProjectItem ? node.GetDisplayText() : string.Empty);
	}
}
