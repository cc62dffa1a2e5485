using System;
using System.Data;
using System.Globalization;

/// <summary>
/// Imports data tables into the keyspace of a session.
/// </summary>
internal sealed class DatabaseTableHandler : IImportTarget
{
    /// <summary>
    /// The document controller.
    /// </summary>
    private readonly IDocumentController controller;

    /// <summary>
    /// The session node.
    /// </summary>
    private SessionNode session;

    /// <summary>
    /// Initializes a new instance of the DatabaseTableHandler class.
    /// </summary>
    /// <param name="controller">The document controller.</param>
    public DatabaseTableHandler(IDocumentController controller)
    {
        if (controller == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324733784));
        }

        this.controller = controller;
    }

    /// <summary>
    /// Register the session that holds a node.
    /// </summary>
    /// <param name="node">The node.</param>
    public void Register(IDocumentNode node)
    {
        if (node == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324733765));
        }

        IDocumentModel model = NodeHelpers.FindLicenseAncestor(node);
        // The found ancestor is cast to SessionNode, so a node outside a session throws
        // InvalidCastException here.
        this.session = (SessionNode)model;
    }

    /// <summary>
    /// Get the sanitized identifier of a name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>The result value.</returns>
    public string GetValue(string name)
    {
        return CqlText.SanitizeIdentifier(name);
    }

    /// <summary>
    /// Determine whether a table exists in the keyspace.
    /// </summary>
    /// <param name="tableName">The table name.</param>
    /// <returns>A value indicating whether it exists.</returns>
    public bool HasKey(string tableName)
    {
        // A new router is built on every call from the session's current handle, policies,
        // selection and settings.
        StorageRouter router = new StorageRouter
            (
            this.session.GetSessionHandle(),
            this.session.GetCluster().GetSchema().GetPolicy(),
            this.session.GetTableNodes().GetNames(),
            this.session.GetModel().GetIsActive()
            );
        return router.HasMatch(this.session.GetName(), tableName);
    }

    /// <summary>
    /// Remove a table from the keyspace.
    /// </summary>
    /// <param name="tableName">The table name.</param>
    public void RemoveKey(string tableName)
    {
        SqlScriptBuilder builder = new SqlScriptBuilder
            (this.session.GetOptions());

        string script = builder.FormatKeyPair
            (this.session.GetName(), tableName);

        this.session.GetSessionHandle().Execute(script);
    }

    /// <summary>
    /// Create a table for the columns of a data table.
    /// </summary>
    /// <param name="tableName">The table name.</param>
    /// <param name="columns">The columns.</param>
    /// <returns>The writer of the created table.</returns>
    public BatchWriterBase LoadTable(string tableName, DataTable columns)
    {
        ClientOptions command = new ClientOptions(tableName);
        foreach (DataRow row in columns.Rows)
        {
            string originalName = (string)row[EmbeddedStringTable.GetString(1324733774)];
            bool isKeyColumn = (bool)row[EmbeddedStringTable.GetString(1324733729)];

            // Worked example of de-duplication: if "id" is already a column, the loop tries "id1",
            // then "id2", and so on until the name is unused.
            string name = CqlText.TruncateName(originalName);
            // to resolve duplicated column names
            int duplicatedCounter = 0;
            string appendix = string.Empty;
            while (command.GetHandlers().IndexOf(name + appendix) != -1)
            {
                duplicatedCounter++;
                appendix = duplicatedCounter.ToString(CultureInfo.InvariantCulture);
                // The name plus its numeric suffix is held to 48 characters. A 48-char name with
                // suffix "1" is cut to 47 chars plus "1".
                if (name.Length + appendix.Length > 48)
                {
                    // The truncated name carries over to later iterations, so the base only gets
                    // shorter as the suffix grows.
                    name = name.Remove(48 - appendix.Length);
                }
            }
            name += appendix;

            ItemValue newColumn = new ItemValue(name);

            NodeKind columnKind = NodeKind.None;
            Type underlyingType = row[EmbeddedStringTable.GetString(1324733741)] as Type;
            string typeName;
            if (underlyingType != null)
            {
                columnKind = CqlTypes.FromClrType(underlyingType);
                typeName = underlyingType.Name;
            }
            else
            {
                // This type name is used only for the exception message, because columnKind stays
                // None on this branch.
                typeName = row[EmbeddedStringTable.GetString(1324733722)] as string ?? EmbeddedStringTable.GetString(1324733711);
            }

            // One unmappable column aborts the whole import. Nothing has been executed yet at this
            // point, so no table is created.
            if (columnKind == NodeKind.None)
            {
                throw new ServiceFailure(typeName);
            }

            newColumn.SetItems(new FormulaNode(columnKind, false));

            command.GetHandlers().Add(newColumn);

            if (isKeyColumn)
            {
                // Key columns are registered by their de-duplicated name, so they match the column
                // that was added.
                command.GetFilters().GetNames().Add(name);
            }
        }

        SqlScriptBuilder builder = new SqlScriptBuilder
            (this.session.GetOptions());
        CqlStatement statement = builder.BuildScript(command);
        // The table is created on the server before the writer is returned, so the writer always
        // targets an existing table.
        this.session.GetSessionHandle().Execute(statement.Build());

        return new BatchRecordWriter(this.session, command);
    }

    /// <summary>
    /// Open the table written by a loader.
    /// </summary>
    /// <param name="loader">The loader.</param>
    public void SaveLoader(BatchWriterBase loader)
    {
        BatchRecordWriter writer = (BatchRecordWriter)loader;
        // If there is no grid record for the table yet, a cursor is created. Otherwise the
        // existing record is opened for editing.
        IGridRecord record = this.session.GetSessionNodes().FindByName(writer.Target().GetName());

        if (record == null)
        {
            this.controller.CreateCursor(this.session, writer.Target());
            return;
        }

        ((IProjectExplorer)this.controller).AddFile(new DocumentContext(record, DocumentSettings.Content));
    }

    /// <summary>
    /// Get the description of the session.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <returns>The result value.</returns>
    public string GetSourceName(DocumentSource source)
    {
        return NodeHelpers.BuildDescription(this.session);
    }

    /// <summary>
    /// Gets the color of the connection.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public Nullable<System.Drawing.Color> GetColor()
    {
        // This returns null when Register has not been called yet, or when any link in the chain
        // is null.
        return this.session?.GetCluster()?.GetBook()?.BackgroundColor();
    }

    /// <summary>
    /// Gets the host.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public string GetHost()
    {
        return this.controller.GetSearchOptions().GetImportSettings().GetHost();
    }

    /// <summary>
    /// Sets the host.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void SetHost(string a)
    {
        this.controller.GetSearchOptions().GetImportSettings().SetHost(a);
    }

    /// <summary>
    /// Gets the user.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public string GetUser()
    {
        return this.controller.GetSearchOptions().GetImportSettings().GetUser();
    }

    /// <summary>
    /// Sets the user.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void SetUser(string a)
    {
        this.controller.GetSearchOptions().GetImportSettings().SetUser(a);
    }

    /// <summary>
    /// Gets the password.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public string GetPassword()
    {
        return EmbeddedStringTable.GetString(1324664890);
    }
}
