/*
 * Holds a session's name, description, node kind and tags, with an identifier taken from a new
 * GUID once per instance and never changed. GetContextName renders the node kind through
 * CqlTypes.ToCqlName. GetTags returns the live list itself, so callers add and remove tags
 * directly.
 */
using System;
using System.Collections.Generic;

internal sealed class SessionContext
{
    private NodeKind context;
    private readonly string id = Guid.NewGuid().ToString();
    private string name = string.Empty;
    private string description = string.Empty;
    private readonly List<string> tags = new List<string>();

    public SessionContext()
    {
    }

    internal string GetId()
    {
        return id;
    }

    internal string GetName()
    {
        return name;
    }

    internal void SetName(string value)
    {
        name = value;
    }

    internal NodeKind GetContext()
    {
        return context;
    }

    internal void SetContext(NodeKind value)
    {
        context = value;
    }

    internal string GetContextName()
    {
        return CqlTypes.ToCqlName(GetContext());
    }

    internal string GetDescription()
    {
        return description;
    }

    internal void SetDescription(string value)
    {
        description = value;
    }

    internal List<string> GetTags()
    {
        return tags;
    }
}
