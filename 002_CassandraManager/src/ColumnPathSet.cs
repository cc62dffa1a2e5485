/*
 * Wraps a parsed column formula under an empty name so it can be cloned and compared as a
 * NamedItem. SetPath parses text against a list of names into the formula, and GetPathText renders
 * it back, or gives an empty string when rendering yields null.
 */
using System.Collections.Generic;

internal sealed class ColumnPathSet : NamedItem
{
    private FormulaNode columns;

    internal ColumnPathSet() : base(string.Empty)
    {
        SetColumns(new FormulaNode());
    }

    /// <summary>
    /// Builds a new FormulaNode from the other's, so the copy holds its own node object.
    /// </summary>
    internal ColumnPathSet(ColumnPathSet other) : this()
    {
        SetColumns(new FormulaNode(other.GetColumns()));
    }

    public override object Clone()
    {
        return new ColumnPathSet(this);
    }

    /// <summary>
    /// Casts, so comparing with any other NamedItem type throws InvalidCastException.
    /// </summary>
    internal override bool IsEquivalentTo(NamedItem other)
    {
        return IsEquivalentTo((ColumnPathSet)other);
    }

    internal bool IsEquivalentTo(ColumnPathSet other)
    {
        return GetColumns().IsSameAs(other.GetColumns());
    }

    internal void SetPath(string path, IEnumerable<string> names)
    {
        SetColumns(FormulaNode.Parse(path, names));
    }

    internal string GetPathText()
    {
        return GetColumns().Render() ?? string.Empty;
    }

    internal FormulaNode GetColumns()
    {
        return columns;
    }

    internal void SetColumns(FormulaNode value)
    {
        columns = value;
    }
}
