/*
 * Holds a DataTable and three option sets for a table editor. Row filtering is passed to an
 * IRowFilter and row edits to an IRowCopier. LoadTable and ClearRows switch the cell options on or
 * off and raise the completion or progress handlers. The cell options' stop action hands the
 * current table to the table handlers. AddGrid must come before filtering calls and AddLookup
 * before row edits. Handler lists are updated lock-free.
 */
using System;
using System.Collections.Generic;
using System.Data;

internal sealed class TableViewModel : IDataTableEditor
{
    private IOptionsSet columnOptions;

    private IOptionsSet rowOptions;

    /// <summary>
    /// Starts disabled and is enabled only while LoadTable has a non-null table. Its stop action
    /// calls NotifyTable.
    /// </summary>
    private readonly IOptionsSet cellOptions;

    private DataTable table;

    private bool hasChanges;

    private bool autoSave;

    private ProgressHandler5 progressHandler;

    private CompletionHandler completionHandler;

    private TableHandler tableHandler;

    private IRowFilter rowFilter;

    private IRowCopier rowCopier;

    public TableViewModel()
    {
        this.SetColumnOptions(new StateModel());
        this.SetRowOptions(new StateModel());
        StateModel options = new StateModel(new StopHandler(this.NotifyTable));
        options.SetEnabled(false);
        this.cellOptions = options;
    }

    /// <summary>
    /// The filter is stored as given; a null filter makes the later LoadRows and ContainsRow calls
    /// fail.
    /// </summary>
    public void AddGrid(IRowFilter filter)
    {
        this.rowFilter = filter;
    }

    /// <summary>
    /// Passing null clears both the copier and the autosave flag, so the edit methods then have no
    /// copier to call.
    /// </summary>
    public void AddLookup(IRowCopier copier)
    {
        this.rowCopier = copier;
        this.SetAutoSaveFlag(copier != null);
    }

    /// <summary>
    /// Disables the cell options but keeps the table reference. The progress handlers are called
    /// without a null check, so at least one must be added first.
    /// </summary>
    public void ClearRows()
    {
        this.GetCellOptions().SetEnabled(false);
        this.progressHandler();
    }

    /// <summary>
    /// A null table leaves the cell options disabled. Completion handlers run after the flag is
    /// set, so they see the new table and state; like progress handlers, at least one must be
    /// added.
    /// </summary>
    public void LoadTable(DataTable dataTable)
    {
        this.SetTable(dataTable);
        this.GetCellOptions().SetEnabled(this.GetTable() != null);
        this.completionHandler();
    }

    public void LoadRows(System.Collections.Generic.IEnumerable<System.Data.DataRow> rows)
    {
        // AddGrid must have been called first; LoadRows and ContainsRow call the filter directly.
        this.rowFilter.SetRows(rows);
    }

    public bool ContainsRow(System.Data.DataRow row, bool option)
    {
        return this.rowFilter.Matches(row, option);
    }

    /// <summary>
    /// The null-conditional call makes it harmless to have no subscribers. It passes the last
    /// loaded table, which ClearRows does not reset.
    /// </summary>
    private void NotifyTable()
    {
        this.tableHandler?.Invoke(this.GetTable());
    }

    /// <summary>
    /// Requires AddLookup with a non-null copier; the same holds for UpdateRows and DeleteRows.
    /// </summary>
    public void AppendRows(System.Collections.Generic.IEnumerable<System.Data.DataRow> rows)
    {
        this.rowCopier.AddRows(rows);
    }

    public void UpdateRows(System.Collections.Generic.IEnumerable<System.Data.DataRow> rows)
    {
        this.rowCopier.UpdateRows(rows);
    }

    public void DeleteRows(System.Collections.Generic.IEnumerable<System.Data.DataRow> rows)
    {
        this.rowCopier.RemoveRows(rows);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IOptionsSet GetColumnOptions()
    {
        return this.columnOptions;
    }

    private void SetColumnOptions(IOptionsSet options)
    {
        this.columnOptions = options;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IOptionsSet GetRowOptions()
    {
        return this.rowOptions;
    }

    private void SetRowOptions(IOptionsSet options)
    {
        this.rowOptions = options;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IOptionsSet GetCellOptions()
    {
        return this.cellOptions;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public DataTable GetTable()
    {
        return this.table;
    }

    private void SetTable(DataTable dataTable)
    {
        this.table = dataTable;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool HasChanges()
    {
        return this.hasChanges;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetAutoSave(bool value)
    {
        this.hasChanges = value;
    }

    /// <summary>
    /// True once AddLookup has received a non-null copier.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsAutoSave()
    {
        return this.autoSave;
    }

    private void SetAutoSaveFlag(bool value)
    {
        this.autoSave = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddProgressHandler(ProgressHandler5 handler)
    {
        // Lock-free add: the combine is retried until no other thread has replaced the delegate
        // between the read and the swap. The other add and remove methods here follow the same
        // pattern.
        ProgressHandler5 current = this.progressHandler;
        ProgressHandler5 original;
        do
        {
            original = current;
            ProgressHandler5 value = (ProgressHandler5)System.Delegate.Combine(original, handler);
            current = System.Threading.Interlocked.CompareExchange<ProgressHandler5>(ref this.progressHandler, value, original);
        }
        while (current != original);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveProgressHandler(ProgressHandler5 handler)
    {
        ProgressHandler5 current = this.progressHandler;
        ProgressHandler5 original;
        do
        {
            original = current;
            // Removing a handler that was never added leaves the list unchanged.
            ProgressHandler5 value = (ProgressHandler5)System.Delegate.Remove(original, handler);
            current = System.Threading.Interlocked.CompareExchange<ProgressHandler5>(ref this.progressHandler, value, original);
        }
        while (current != original);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddCompletionHandler(CompletionHandler handler)
    {
        CompletionHandler current = this.completionHandler;
        CompletionHandler original;
        do
        {
            original = current;
            CompletionHandler value = (CompletionHandler)System.Delegate.Combine(original, handler);
            current = System.Threading.Interlocked.CompareExchange<CompletionHandler>(ref this.completionHandler, value, original);
        }
        while (current != original);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveCompletionHandler(CompletionHandler handler)
    {
        CompletionHandler current = this.completionHandler;
        CompletionHandler original;
        do
        {
            original = current;
            CompletionHandler value = (CompletionHandler)System.Delegate.Remove(original, handler);
            current = System.Threading.Interlocked.CompareExchange<CompletionHandler>(ref this.completionHandler, value, original);
        }
        while (current != original);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void AddTableHandler(TableHandler handler)
    {
        TableHandler current = this.tableHandler;
        TableHandler original;
        do
        {
            original = current;
            TableHandler value = (TableHandler)System.Delegate.Combine(original, handler);
            current = System.Threading.Interlocked.CompareExchange<TableHandler>(ref this.tableHandler, value, original);
        }
        while (current != original);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveTableHandler(TableHandler handler)
    {
        TableHandler current = this.tableHandler;
        TableHandler original;
        do
        {
            original = current;
            TableHandler value = (TableHandler)System.Delegate.Remove(original, handler);
            current = System.Threading.Interlocked.CompareExchange<TableHandler>(ref this.tableHandler, value, original);
        }
        while (current != original);
    }
}
