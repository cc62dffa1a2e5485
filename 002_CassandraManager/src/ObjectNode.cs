using System;
using System.Collections.Generic;

/// <summary>
/// Loads the child collections for one path. Which collections are filled depends on schema version
/// checks and on the loadRows mode.
/// </summary>
internal sealed class ObjectNode : CassandraSessionBase, ExecutionResult, IMenuBuilder
{
    private readonly string _path;
    private readonly bool _loadRows;
    private readonly bool _sorted;
    private readonly List<ClientOptions> _menuItems;
    private readonly List<ItemNode> _typesDefinitions;
    private readonly List<OptionSetRecord> _entries;
    private readonly List<ConnectionOptions> _userTypesProperty;
    private readonly List<ConfigurableNode> _toolbarItems;

    internal ObjectNode(IWorkbook context, string path, bool loadRows, bool sorted) : base(context)
    {
        _path = path ?? throw new ArgumentNullException(nameof(path));
        _loadRows = loadRows;
        _sorted = sorted;

        _menuItems = new List<ClientOptions>();
        _typesDefinitions = new List<ItemNode>();
        _entries = new List<OptionSetRecord>();
        _userTypesProperty = new List<ConnectionOptions>();
        _toolbarItems = new List<ConfigurableNode>();
    }

    /// <summary>
    /// All lists are cleared first, so calling End again replaces earlier results instead of
    /// appending to them.
    /// </summary>
    public void End()
    {
        _menuItems.Clear();
        _typesDefinitions.Clear();
        _entries.Clear();
        _userTypesProperty.Clear();
        _toolbarItems.Clear();

        var typeNames = new List<string>();

        // Schema objects are read only when rows are not being loaded. Their names are passed to
        // every later reader.
        if (Settings().GetSchema().GetPolicy().SupportsV2010Features() && !_loadRows)
        {
            SchemaReader2 schemaReader = new(Session(), Settings().GetSchema().GetPolicy());
            _typesDefinitions.AddRange(schemaReader.FindAll(_path));

            _typesDefinitions.ForEach(delegate(ItemNode type)
            {
                typeNames.Add(type.GetName());
            });
        }

        // Tables are always read, with typeNames empty when the schema step was skipped.
        StorageRouter storageRouter = new(Session(), Settings().GetSchema().GetPolicy(), typeNames, _loadRows);
        _menuItems.AddRange(storageRouter.FindMatches(_path));

        if (_sorted)
        {
            // Sorting by name applies only when requested, and only after each list has been
            // filled.
            _menuItems.Sort(new NameComparer2<ClientOptions>());
        }

        // Each remaining collection needs its own version check and is skipped in loadRows mode.
        if (Settings().GetSchema().GetPolicy().SupportsV3Features() && !_loadRows)
        {
            CassandraRowReader2 rowReader = new(Session(), Settings().GetSchema().GetPolicy(), typeNames);
            _entries.AddRange(rowReader.Query(_path));
            if (_sorted)
            {
                _entries.Sort(new NameComparer2<OptionSetRecord>());
            }
        }

        if (Settings().GetSchema().GetPolicy().SupportsV3Extras() && !_loadRows)
        {
            var metadataLoader = new TableMetadataLoader(Session(), Settings().GetSchema().GetPolicy(), typeNames);
            _userTypesProperty.AddRange(metadataLoader.GetTables(_path));
            if (_sorted)
            {
                _userTypesProperty.Sort(new NameComparer2<ConnectionOptions>());
            }
        }

        if (Settings().GetSchema().GetPolicy().SupportsV3Rendering() && !_loadRows)
        {
            SchemaLoader schemaLoader = new SchemaLoader(Session(), Settings().GetSchema().GetPolicy(), typeNames);
            _toolbarItems.AddRange(schemaLoader.GetTables(_path));

            if (_sorted)
            {
                _toolbarItems.Sort(new NameComparer2<ConfigurableNode>());
            }
        }
    }

    /// <summary>
    /// The lists are cleared before the base reset, so no stale children remain after a reset.
    /// </summary>
    public override void Reset()
    {
        _menuItems.Clear();
        _typesDefinitions.Clear();
        _entries.Clear();
        _userTypesProperty.Clear();
        _toolbarItems.Clear();
        base.Reset();
    }

    /// <summary>
    /// Reports the base connection state, not whether End has filled any lists.
    /// </summary>
    internal bool IsPopulated()
    {
        return IsConnected();
    }

    internal List<ClientOptions> GetTables()
    {
        return _menuItems;
    }

    internal List<ItemNode> GetSchemaObjects()
    {
        return _typesDefinitions;
    }

    internal List<OptionSetRecord> GetIndexes()
    {
        return _entries;
    }

    internal List<ConnectionOptions> GetTriggers()
    {
        return _userTypesProperty;
    }

    internal List<ConfigurableNode> GetAggregates()
    {
        return _toolbarItems;
    }

    protected override string GetPath()
    {
        return _path;
    }
}
