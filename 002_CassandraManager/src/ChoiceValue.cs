/*
 * Document node that also exposes child project items and a parent item.
 */
using System.Collections.Generic;

internal interface ChoiceValue : IDocumentNode
{
	IEnumerable<IProjectItem> GetItems();
	IProjectItem GetParent2();
}
