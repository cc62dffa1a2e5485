/*
 * Copies one named session from a source workbook to a target workbook on a background task.
 * ExecuteAsync connects both tabs, opens the session in the source and prepares the target model.
 * It then opens the target session and replays schema statements: tables in dependency order, then
 * sessions, views, items and queries. After that it streams rows record by record. Progress goes
 * out through four delegate handlers, added and removed lock-free, and through optional IProgress
 * callbacks. A failed schema statement is reported to the error handler, which can stop the run.
 * Sessions are reset in a finally block, and Reset also resets the tabs and drops every handler.
 */
using System.Threading.Tasks;
using System.Threading;
using System;

internal sealed class ProfileSyncer
{
    /// <summary>
    /// Chooses whether an existing target model with the source session's name is dropped and
    /// recreated by PrepareTarget.
    /// </summary>
    private bool reuseExisting;
    /// <summary>
    /// Passed to each RowPipeline as its worker count, and it is 0 unless SetBufferSize was called.
    /// </summary>
    private int bufferSize;
    /// <summary>
    /// Set to the source's session-node count once the source session opens. completedCount then
    /// rises by one per record copied.
    /// </summary>
    private int totalCount;
    private int completedCount;
    private PathHandler statusHandler;
    private ConfirmNameHandler errorHandler;
    private ItemHandler itemHandler;
    private ByteProgressHandler byteProgressHandler;
    private readonly QueryTab sourceTab;
    private SessionNode sourceSession;
    private readonly QueryTab targetTab;
    private SessionNode targetSession;
    /// <summary>
    /// Stored by ExecuteAsync and checked by every step, so all work in one run sees the same
    /// token.
    /// </summary>
    private CancellationToken token;

    internal ProfileSyncer(IDocumentController connection, IWorkbook sourceDatabase, IWorkbook targetDatabase)
    {
        if (sourceDatabase == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324722451));
        if (targetDatabase == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324722460));

        // Each tab is built over the result of GetBook().Copy() and not over the workbook's own
        // book.
        sourceTab = new QueryTab(sourceDatabase.GetBook().Copy(), connection, true, true);
        targetTab = new QueryTab(targetDatabase.GetBook().Copy(), connection, true, true);
    }

    internal Task<string> ExecuteAsync(string importFile, CancellationToken cancellationToken, IProgress<string> progressMessage, IProgress<ExportOptions4> progressObject)
    {
        // This check runs synchronously, so a null or empty name throws to the caller before any
        // task starts.
        if (string.IsNullOrEmpty(importFile))
            throw new ArgumentException(EmbeddedStringTable.GetString(1324722441), EmbeddedStringTable.GetString(1324722906));
        SetTotalCount(0);
        SetCompletedCount(0);
        token = cancellationToken;

        // The token is also given to Task.Run, so a token already cancelled before the task starts
        // prevents the body from running.
        Task<string> task = Task.Run(() =>
        {
            // The source connection sits outside the try, because no session exists yet to reset
            // if it fails.
            Connect(sourceTab, EmbeddedStringTable.GetString(1324722482));

            try
            {
                sourceSession = OpenSession(sourceTab, importFile);
                // This total matches the number of records CopyRows will visit, so callers can
                // pair it with GetCompletedCount for progress.
                SetTotalCount(sourceSession.GetSessionNodes().GetCount());

                Connect(targetTab, EmbeddedStringTable.GetString(1324722465));

                // This must run before the target session is opened, because it may create the
                // target model that the lookup below needs.
                PrepareTarget(progressMessage, progressObject);

                targetSession = OpenSession(targetTab, importFile);

                ExportSchema();
                CopyRows();
            }
            finally
            {
                // Sessions are reset whether the run finishes, fails or is cancelled. The tabs
                // stay connected until Reset.
                if (sourceSession != null && sourceSession.IsActive())
                    sourceSession.Reset();
                if (targetSession != null && targetSession.IsActive())
                    targetSession.Reset();
            }

            return targetSession.GetName();
        }, cancellationToken);

        return task;
    }

    private void ExportSchema()
    {
        ExportTables();
        ExportSessions();
        ExportViews();
        ExportItems();
        ExportQueries();
    }

    private void ExportTables()
    {
        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324722887));
        SchemaFormatter objects = new SchemaFormatter();
        // Tables are taken in the order returned by DependencyOrdering.SortProviders, not node
        // order, and each one is looked up again by name.
        foreach (string str in DependencyOrdering.SortProviders((IDocumentModel)sourceSession))
        {
            FileItem table = sourceSession.GetTableNodes().FindByName(str);
            token.ThrowIfCancellationRequested();
            ExecuteStatements(table.GetName(), EmbeddedStringTable.GetString(1324722877), objects.RenderEntity(table.GetRecordKey()));
        }

        // The closing status reports the table node count.
        statusHandler?.Invoke(sourceSession.GetTableNodes().GetCount() + EmbeddedStringTable.GetString(1324722855));
    }

    private void ExportViews()
    {
        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324722843));
        ReportBuilder keys = new ReportBuilder();
        foreach (IGridRowRecord codeTables in sourceSession.GetViewNodes())
        {
            token.ThrowIfCancellationRequested();
            ExecuteStatements(codeTables.GetName(), EmbeddedStringTable.GetString(1324722801), keys.BuildReport(codeTables.GetRowState()));
        }
        statusHandler?.Invoke(sourceSession.GetViewNodes().GetCount() + EmbeddedStringTable.GetString(1324722811));
    }

    private void ExportItems()
    {
        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324722799));
        ReportBuilder2 types = new ReportBuilder2();
        foreach (IContextItem types2 in sourceSession.GetTypeNodes())
        {
            token.ThrowIfCancellationRequested();
            ExecuteStatements(types2.GetName(), EmbeddedStringTable.GetString(1324722738), types.CreateReport(types2.GetItem()));
        }
        statusHandler?.Invoke(sourceSession.GetTypeNodes().GetCount() + EmbeddedStringTable.GetString(1324722733));
    }

    private void ExportSessions()
    {
        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324722702));
        // Both the builder and each ClientOptions are tied to the target schema's policy.
        // ResetNonMatching adjusts the source options to that policy before the script is built.
        SqlScriptBuilder builder = new SqlScriptBuilder(targetTab.GetSchema().GetPolicy());
        foreach (IGridRecord record in sourceSession.GetSessionNodes())
        {
            token.ThrowIfCancellationRequested();
            ClientOptions options = new ClientOptions(record.GetRecordState());
            options.ResetNonMatching(targetTab.GetSchema().GetPolicy());
            ExecuteStatements(record.GetName(), EmbeddedStringTable.GetString(1324664890), builder.BuildScript(options));
        }
        statusHandler?.Invoke(sourceSession.GetSessionNodes().GetCount() + EmbeddedStringTable.GetString(1324723174));
    }

    private void ExportQueries()
    {
        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324723164));
        CqlScriptFormatter formatter = new CqlScriptFormatter();
        foreach (IQueryProvider provider in sourceSession.GetFunctionNodes())
        {
            token.ThrowIfCancellationRequested();
            ExecuteStatements(provider.GetName(), EmbeddedStringTable.GetString(1324723104), formatter.BuildTableScript(provider.GetQueryBuilder()));
        }
        statusHandler?.Invoke(sourceSession.GetFunctionNodes().GetCount() + EmbeddedStringTable.GetString(1324723096));
    }

    private void CopyRows()
    {
        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324723066));
        // Records are copied one after another, each with its own pipeline. Cancellation is
        // checked between records and also passed into the streaming.
        foreach (IGridRecord tables in sourceSession.GetSessionNodes())
        {
            token.ThrowIfCancellationRequested();
            CopyRecordRows(tables);
        }
        statusHandler?.Invoke(sourceSession.GetSessionNodes().GetCount() + EmbeddedStringTable.GetString(1324723174));
    }

    private void CopyRecordRows(IGridRecord table)
    {
        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324673351) + table.GetName() + EmbeddedStringTable.GetString(1324723033));

        RowPipeline tableImporter = new RowPipeline(sourceSession, targetSession);
        // The worker count comes from bufferSize, so it is 0 if never set.
        tableImporter.SetWorkerCount(GetBufferSize());
        // Byte progress is tagged with this record's name, so one handler can follow several
        // records.
        tableImporter.AddProgressHandler(new CopyProgressSink(bytes => byteProgressHandler?.Invoke(table.GetName(), bytes)));
        long rows = tableImporter.StreamRows(table.GetRecordState(), table.GetRecordState().GetName(), token);

        // The count rises only after StreamRows returns, so a record whose copy throws is not
        // counted.
        int iter = GetCompletedCount();
        SetCompletedCount(iter + 1);

        itemHandler?.Invoke(table.GetName(), rows);
        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324673351) + table.GetName() + EmbeddedStringTable.GetString(1324723004) + rows + EmbeddedStringTable.GetString(1324722949));
    }

    private void ExecuteStatements(string name, string kind, CqlStatement statements)
    {
        try
        {
            // Every statement string for one object is sent through SelectKeyspace. The first
            // failure skips the rest of that object's statements.
            foreach (string sqlCommand in statements)
                targetSession.SelectKeyspace(sqlCommand);
        }
        catch (Exception ex)
        {
            // With no error handler, or one that leaves confirm false, the failure is swallowed
            // and the export moves on to the next object.
            var confirm = false;
            // The handler is read into a local once, so a concurrent Remove between the null check
            // and the call cannot change it.
            ConfirmNameHandler confirmation = errorHandler;
            if (confirmation != null)
                confirmation(EmbeddedStringTable.GetString(1324723449) + name + EmbeddedStringTable.GetString(1324662285) + kind + EmbeddedStringTable.GetString(1324723408) + ex.Message, out confirm);
            // A confirmed error becomes an OperationCanceledException, which ends the background
            // task.
            if (confirm)
                throw new OperationCanceledException();
        }
    }

    internal void Reset()
    {
        // Handlers are cleared first so no event fires while sessions and tabs are torn down. Each
        // session is reset before its tab.
        statusHandler = null;
        errorHandler = null;
        itemHandler = null;
        byteProgressHandler = null;
        if (sourceSession != null && sourceSession.IsActive())
            sourceSession.Reset();
        if (sourceTab != null && sourceTab.IsActive())
            sourceTab.Reset();
        if (targetSession != null && targetSession.IsActive())
            targetSession.Reset();
        if (targetTab != null && targetTab.IsActive())
            targetTab.Reset();
    }

    private void Connect(QueryTab connection, string text)
    {
        // An already active tab is reused without reconnecting, and no status is sent.
        if (connection.IsActive())
            return;

        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324730346) + text + EmbeddedStringTable.GetString(1324667086) + connection.GetName() + EmbeddedStringTable.GetString(1324723418));
        ExecutionResult session = connection.GetState();
        // Cancellation is checked before Begin and again before End. If a check or End throws, the
        // session state is reset and the exception rethrown, so the tab keeps its old state.
        token.ThrowIfCancellationRequested();

        session.Begin();
        try
        {
            token.ThrowIfCancellationRequested();
            session.End();
        }
        catch
        {
            session.Reset();
            throw;
        }
        connection.SetState(session);
        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324671570));
    }

    private SessionNode OpenSession(QueryTab connection, string importFile)
    {
        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324723404) + importFile + EmbeddedStringTable.GetString(1324723361));

        // The lookup is by name and cast with as. A model of another type with that name counts as
        // not found and throws.
        SessionNode imp = connection.GetModels().FindByName(importFile) as SessionNode;

        // si no se encuentra la sesion.
        if (imp == null)
            throw new Exception(EmbeddedStringTable.GetString(1324723356) + importFile + EmbeddedStringTable.GetString(1324659728));

        ExecutionResult session = imp.GetState();
        session.Begin();
        session.End();
        imp.SetState(session);

        statusHandler?.Invoke(EmbeddedStringTable.GetString(1324671570));
        return imp;
    }

    private void PrepareTarget(IProgress<string> progressMessage, IProgress<ExportOptions4> progressObject)
    {
        string fileName = sourceSession.GetName();

        IDocumentModel settings = targetTab.GetModels().FindByName(fileName);
        ExportOptions4 exportSettings;

        SqlReportBuilder xmlImportSetting = new SqlReportBuilder(false);
        // An existing model is dropped and recreated only when reuse is on. If reuse is off, the
        // existing model is kept and neither progress callback fires.
        if (settings != null && IsReuseExisting())
        {
            statusHandler?.Invoke(EmbeddedStringTable.GetString(1324723343) + fileName + EmbeddedStringTable.GetString(1324733436));
            string xmlSettings = xmlImportSetting.FormatLine(fileName, true);

            targetTab.DeleteColumn(xmlSettings);

            targetTab.SetSheetName(fileName);
            statusHandler?.Invoke(EmbeddedStringTable.GetString(1324671570));

            // Clearing the reference sends the dropped model through the creation branch below.
            settings = null;

            if (progressMessage != null)
            {
                progressMessage.Report(fileName);
            }
        }

        if (settings == null)
        {
            statusHandler?.Invoke(EmbeddedStringTable.GetString(1324723293) + fileName + EmbeddedStringTable.GetString(1324733436));

            // The new target model is built from the source session's model. The statement from
            // BuildDetails, which uses the target policy, is run before RunQuery.
            exportSettings = new ExportOptions4(sourceSession.GetModel());
            string query = xmlImportSetting.BuildDetails(exportSettings, targetTab.GetSchema().GetPolicy());

            targetTab.DeleteColumn(query);
            targetTab.RunQuery(exportSettings);

            statusHandler?.Invoke(EmbeddedStringTable.GetString(1324671570));
            if (progressObject != null)
            {
                progressObject.Report(exportSettings);
            }
        }
    }

    internal bool IsReuseExisting()
    {
        return reuseExisting;
    }

    internal void SetReuseExisting(bool value)
    {
        reuseExisting = value;
    }

    internal int GetBufferSize()
    {
        return bufferSize;
    }

    internal void SetBufferSize(int value)
    {
        bufferSize = value;
    }

    internal int GetTotalCount()
    {
        return totalCount;
    }

    private void SetTotalCount(int value)
    {
        totalCount = value;
    }

    internal int GetCompletedCount()
    {
        return completedCount;
    }

    private void SetCompletedCount(int value)
    {
        completedCount = value;
    }

    /// <summary>
    /// Returns an empty string until a run has opened the source session.
    /// </summary>
    internal string GetRootName()
    {
        return sourceSession?.GetName() ?? string.Empty;
    }

    /// <summary>
    /// This compare-and-swap loop reads the field, builds the combined delegate and swaps it in
    /// only if the field is unchanged. Otherwise it retries with the newer value, so concurrent
    /// adds and removes are not lost.
    /// </summary>
    internal void AddStatusHandler(PathHandler value)
    {
        PathHandler handler = statusHandler;
        PathHandler tempHandler;
        do
        {
            tempHandler = handler;
            PathHandler newReport = tempHandler + value;
            handler = Interlocked.CompareExchange(ref statusHandler, newReport, tempHandler);
        } while (handler != tempHandler);
    }


    internal void RemoveStatusHandler(PathHandler value)
    {
        PathHandler handler = statusHandler;
        PathHandler tempHandler;
        do
        {
            tempHandler = handler;
            PathHandler newReport = tempHandler - value;
            handler = Interlocked.CompareExchange(ref statusHandler, newReport, tempHandler);
        } while (handler != tempHandler);
    }

    /// <summary>
    /// This uses the same compare-and-swap loop as the status handler, with Delegate.Combine in
    /// place of the + operator.
    /// </summary>
    internal void AddErrorHandler(ConfirmNameHandler value)
    {
        ConfirmNameHandler handler = errorHandler;
        ConfirmNameHandler tempHandler;
        do
        {
            tempHandler = handler;
            ConfirmNameHandler newReport = (ConfirmNameHandler)Delegate.Combine(tempHandler, value);
            handler = Interlocked.CompareExchange(ref errorHandler, newReport, tempHandler);
        } while (handler != tempHandler);
    }


    internal void RemoveErrorHandler(ConfirmNameHandler value)
    {
        ConfirmNameHandler handler = errorHandler;
        ConfirmNameHandler tempHandler;
        do
        {
            tempHandler = handler;
            ConfirmNameHandler newReport = (ConfirmNameHandler)Delegate.Remove(tempHandler, value);
            handler = Interlocked.CompareExchange(ref errorHandler, newReport, tempHandler);
        } while (handler != tempHandler);
    }

    internal void AddItemHandler(ItemHandler value)
    {
        ItemHandler handler = itemHandler;
        ItemHandler tempHandler;
        do
        {
            tempHandler = handler;
            ItemHandler newReport = (ItemHandler)Delegate.Combine(tempHandler, value);
            handler = Interlocked.CompareExchange(ref itemHandler, newReport, tempHandler);
        } while (handler != tempHandler);
    }


    /// <summary>
    /// This uses the same retry loop with Delegate.Remove, and removing a handler that was never
    /// added leaves the list unchanged.
    /// </summary>
    internal void RemoveItemHandler(ItemHandler value)
    {
        ItemHandler handler = itemHandler;
        ItemHandler tempHandler;
        do
        {
            tempHandler = handler;
            ItemHandler newReport = (ItemHandler)Delegate.Remove(tempHandler, value);
            handler = Interlocked.CompareExchange(ref itemHandler, newReport, tempHandler);
        } while (handler != tempHandler);
    }

    internal void AddByteProgressHandler(ByteProgressHandler value)
    {
        ByteProgressHandler handler = byteProgressHandler;
        ByteProgressHandler tempHandler;
        do
        {
            tempHandler = handler;
            ByteProgressHandler newReport = (ByteProgressHandler)Delegate.Combine(tempHandler, value);
            handler = Interlocked.CompareExchange(ref byteProgressHandler, newReport, tempHandler);
        } while (handler != tempHandler);
    }


    internal void RemoveByteProgressHandler(ByteProgressHandler value)
    {
        ByteProgressHandler handler = byteProgressHandler;
        ByteProgressHandler tempHandler;
        do
        {
            tempHandler = handler;
            ByteProgressHandler newReport = (ByteProgressHandler)Delegate.Remove(tempHandler, value);
            handler = Interlocked.CompareExchange(ref byteProgressHandler, newReport, tempHandler);
        } while (handler != tempHandler);
    }
}
