/*
 * Orders document nodes by name under the invariant culture, as a comparer for sorting
 * IDocumentNode lists.
 */
using System;
using System.Collections.Generic;

internal sealed class DocumentNodeComparer : IComparer<IDocumentNode>
{
    public DocumentNodeComparer()
    {
    }

    public int Compare(IDocumentNode first, IDocumentNode second)
    {
        if (first == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324659528));
        }
        if (second == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324659509));
        }
        // Null nodes throw instead of sorting first, and the comparison is case-sensitive.
        return string.Compare(first.GetName(), second.GetName(), StringComparison.InvariantCulture);
    }
}
