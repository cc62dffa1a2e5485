using System;
using System.Collections.Generic;

internal sealed class TreeItemComparer : IComparer<IDocumentNode>
{
    public TreeItemComparer()
    {
    }

    /// <summary>
    /// Nodes with fewer children sort first; ties fall back to an ordinal name comparison, so
    /// case and culture do not affect order.
    /// </summary>
    public int Compare(IDocumentNode left, IDocumentNode right)
    {
        int count = left.GetChildCount();
        int result = count.CompareTo(right.GetChildCount());
        if (result == 0)
        {
            result = string.Compare(left.GetName(), right.GetName(), StringComparison.Ordinal);
        }
        return result;
    }
}
