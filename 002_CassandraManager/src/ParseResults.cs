/*
 * Holds the outcome of a parse as two flags, both starting as true, and six lists that are created
 * once and handed out directly.
 */
using System.Collections.Generic;

internal sealed class ParseResults
{
    private bool ignoreCase = true;

    private bool trimValues = true;

    /// <summary>
    /// The lists are readonly fields created with the object, so their getters never return null
    /// and callers always work on the same instance.
    /// </summary>
    private readonly List<ClientOptions> blocks = new List<ClientOptions>();

    private readonly List<string> names = new List<string>();

    private readonly List<ItemNode> directives = new List<ItemNode>();

    private readonly List<OptionSetRecord> elements = new List<OptionSetRecord>();

    private readonly List<ConnectionOptions> nodes = new List<ConnectionOptions>();

    private readonly List<ConfigurableNode> contents = new List<ConfigurableNode>();

    internal bool GetIgnoreCase()
    {
        return this.ignoreCase;
    }

    internal void SetIgnoreCase(bool a)
    {
        this.ignoreCase = a;
    }

    internal bool GetTrimValues()
    {
        return this.trimValues;
    }

    internal void SetTrimValues(bool a)
    {
        this.trimValues = a;
    }

    /// <summary>
    /// Returns the stored list itself, not a copy, so additions made by one caller are seen by all
    /// callers.
    /// </summary>
    internal List<ClientOptions> GetBlocks()
    {
        return this.blocks;
    }

    internal List<string> GetNames()
    {
        return this.names;
    }

    internal List<ItemNode> GetDirectives()
    {
        return this.directives;
    }

    internal List<OptionSetRecord> GetElements()
    {
        return this.elements;
    }

    internal List<ConnectionOptions> GetNodes()
    {
        return this.nodes;
    }

    internal List<ConfigurableNode> GetContents()
    {
        return this.contents;
    }
}
