/*
 * Routes a clicked tree entry to the object it names and hands that object to one of several
 * command sinks. HasColor compares the entry's description with six embedded strings and calls the
 * matching Open method. Each Open method resolves the same chain: a workbook found by the entry's
 * label, a model inside it found by the detail, and a child node found by the value. Inactive
 * workbooks and models are activated along the way, and the object is marked in firstLevelElements
 * before its sink runs. Any failed lookup returns false with no sink called, while GetColor uses
 * the workbook lookup without activating anything.
 */
using System;
using System.Drawing;

internal sealed class CommandDispatcher : IColorProvider
{
    private readonly IDocumentController connection;
    private readonly IRecordSink dataTables;
    private readonly FileCommandSink materializedViews;
    private readonly FolderCommandSink codeTables;
    private readonly LinkCommandSink keyspaces;
    private readonly AttributeCommandSink types;
    private readonly IChangeSink tables;
    private readonly IBlockStore firstLevelElements;

    public CommandDispatcher(IDocumentController connection,
        IRecordSink dataTables,
        FileCommandSink materializedViews,
        FolderCommandSink codeTables,
        LinkCommandSink keyspaces,
        AttributeCommandSink types,
        IChangeSink tables,
        IBlockStore firstLevelElements)
    {
        // Every dependency is required, and a null one throws ArgumentNullException with an
        // embedded parameter name before any field is assigned.
        if (connection == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724908));
        if (dataTables == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724889));
        if (materializedViews == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724866));
        if (codeTables == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724879));
        if (keyspaces == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724856));
        if (types == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724837));
        if (tables == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724846));
        if (firstLevelElements == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324724827));

        this.connection = connection;
        this.dataTables = dataTables;
        this.materializedViews = materializedViews;
        this.codeTables = codeTables;
        this.keyspaces = keyspaces;
        this.types = types;
        this.tables = tables;
        this.firstLevelElements = firstLevelElements;
    }

    public bool HasColor(LinkDefinition element)
    {
        TreeEntry light = element as TreeEntry;

        string description = element.GetDescription();
        // Descriptions are compared with ordinal string equality and the first match wins. A
        // description matching none of the six returns false, and nothing is marked or executed.
        if (description == EmbeddedStringTable.GetString(1324729637))
            return OpenKeyspace(light);
        if (description == EmbeddedStringTable.GetString(1324724606))
            return OpenSession(light);
        if (description == EmbeddedStringTable.GetString(1324724924))
            return OpenTable(light);
        if (description == EmbeddedStringTable.GetString(1324724528))
            return OpenView(light);
        if (description == EmbeddedStringTable.GetString(1324724511))
            return OpenItem(light);
        if (description == EmbeddedStringTable.GetString(1324724945))
            return OpenQuery(light);
        return false;
    }

    public Color GetColor(LinkDefinition element)
    {
        TreeEntry light = element as TreeEntry;

        // Passing false means reading a color never activates a workbook. A missing workbook or a
        // null color both yield Color.Empty.
        Color? color = FindWorkbook(light, false)?.GetColor();
        return color ?? Color.Empty;
    }

    private bool OpenKeyspace(TreeEntry database)
    {
        // A non-empty detail means the entry names a model inside the workbook, so that model is
        // opened. An empty detail opens the workbook itself.
        if (database.GetDetail() != string.Empty)
        {
            IDocumentModel materializedView = FindModel(database);
            if (materializedView == null)
                return false;

            // The object is marked before the sink executes, and this same order is kept by every
            // Open method.
            firstLevelElements.MarkRecord(materializedView, true);

            materializedViews.Execute(materializedView);
        }
        else
        {
            IWorkbook emptyDataTable = FindWorkbook(database, true);
            if (emptyDataTable == null)
                return false;

            firstLevelElements.MarkRecord(emptyDataTable, true);

            materializedViews.Execute(emptyDataTable);
        }
        return true;
    }

    private bool OpenSession(TreeEntry database)
    {
        // This is the only Open path that passes its record to dataTables.Add instead of calling
        // an Execute sink.
        IDocumentModel materializedView = FindModel(database);
        if (materializedView == null)
            return false;
        IGridRecord record = materializedView.GetSessionNodes().FindByName(database.GetValue());
        if (record == null)
            return false;

        firstLevelElements.MarkRecord(record, true);
        dataTables.Add(record);
        return true;
    }

    private bool OpenTable(TreeEntry database)
    {
        IDocumentModel materializedView = FindModel(database);
        if (materializedView == null)
            return false;

        FileItem dataTable = materializedView.GetTableNodes().FindByName(database.GetValue());
        if (dataTable == null)
            return false;

        firstLevelElements.MarkRecord(dataTable, true);
        codeTables.Execute(dataTable);
        return true;
    }

    private bool OpenItem(TreeEntry database)
    {
        IDocumentModel materializedView = FindModel(database);
        if (materializedView == null)
            return false;

        IContextItem item = materializedView.GetTypeNodes().FindByName(database.GetValue());
        if (item == null)
            return false;

        firstLevelElements.MarkRecord(item, true);
        types.Execute(item);
        return true;
    }

    private bool OpenQuery(TreeEntry database)
    {
        IDocumentModel materializedView = FindModel(database);
        if (materializedView == null)
            return false;

        IQueryProvider provider = materializedView.GetFunctionNodes().FindByName(database.GetValue());
        if (provider == null)
            return false;

        firstLevelElements.MarkRecord(provider, true);
        tables.Execute(provider);
        return true;
    }

    private bool OpenView(TreeEntry database)
    {
        IDocumentModel materializedView = FindModel(database);
        if (materializedView == null)
            return false;

        IGridRowRecord sKey = materializedView.GetViewNodes().FindByName(database.GetValue());
        if (sKey == null)
            return false;

        firstLevelElements.MarkRecord(sKey, true);
        keyspaces.Execute(sKey);
        return true;
    }

    private IWorkbook FindWorkbook(TreeEntry database, bool createIfNotExist)
    {
        IWorkbook materializedView = connection.FindNode(database.GetLabel());
        if (materializedView == null)
            return null;

        // Activation is attempted once through AddItemTo. The second IsActive check catches the
        // case where that call left the workbook inactive, and it then returns null.
        if (createIfNotExist)
        {
            if (!materializedView.IsActive())
                ((IProjectExplorer)connection).AddItemTo(materializedView, new TrialPageDefinition());
            if (!materializedView.IsActive())
                return null;
        }
        return materializedView;
    }

    private IDocumentModel FindModel(TreeEntry database)
    {
        // The workbook is always activated here, because the model lookup needs it open.
        IWorkbook table = FindWorkbook(database, true);
        if (table == null)
            return null;

        // The detail string selects the model within the workbook, so an entry with an empty
        // detail finds nothing here unless a model has that name.
        IDocumentModel materializedView = table.GetModels().FindByName(database.GetDetail());
        if (materializedView == null)
            return null;

        // The model goes through the same two-step activation as the workbook, and it returns null
        // if it is still inactive.
        if (!materializedView.IsActive())
            ((IProjectExplorer)connection).AddItemTo(materializedView, new TrialPageDefinition());
        if (!materializedView.IsActive())
            return null;

        return materializedView;
    }
}
