/*
 * Applies a chosen NamedImageItem menu entry to choice values by setting each value's node label
 * through the project explorer. The targets are the values held by the item's parent or, when that
 * array is empty, the clicked node itself if it is a ChoiceValue. Any other item, parent or node
 * is ignored without error. A failure on one value is reported by its message and does not stop
 * the remaining values.
 */
using System;

internal sealed class ItemCommandRunner : IItemSink
{
	private readonly IProjectExplorer explorer;

	private readonly IErrorReporter errorReporter;

	public ItemCommandRunner(IProjectExplorer projectExplorer, IErrorReporter reporter)
	{
		explorer = projectExplorer ?? throw new ArgumentNullException("keyboardHandler");
		errorReporter = reporter ?? throw new ArgumentNullException("linkHandler");
	}

	public void Accept(IDocumentNode node, MenuItem item)
	{
		NamedImageItem imageItem = item as NamedImageItem;
		if (imageItem == null)
		{
			return;
		}
		IArrayProvider<ChoiceValue> provider = item.GetParent() as IArrayProvider<ChoiceValue>;
		if (provider == null)
		{
			return;
		}
		ChoiceValue[] values;
		if (provider.Items().Length != 0)
		{
			values = provider.Items();
		}
		else
		{
			if (!(node is ChoiceValue choice))
			{
				return;
			}
			values = new ChoiceValue[1] { choice };
		}
		foreach (ChoiceValue value in values)
		{
			try
			{
				// The default item passes null instead of its source name.
				explorer.SetNodeLabel(value, imageItem.IsDefault() ? null : imageItem.GetSourceName());
			}
			catch (Exception ex)
			{
				errorReporter.ReportError(ex.Message);
			}
		}
	}
}
