/*
 * Couples an IDataTableEditor (first) with an IGridView (second) entirely through handlers
 * registered in the constructor, so the class keeps no state of its own. Editor progress clears
 * the grid's table, and completion runs RefreshView to push the editor's table and flags into the
 * grid. Grid events flow the other way: cell clicks, key checks, added, deleted and
 * selection-changed rows are each forwarded to an editor method taking the affected DataRows.
 */
using System.Collections.Generic;
using System.Data;

internal sealed class GridBinding : PairBase<IDataTableEditor, IGridView>, IGridBindable, IResultPair<IDataTableEditor, IGridView>
{
    public GridBinding(IDataTableEditor page, IGridView dataToBind) : base(page, dataToBind)
    {
        page.AddProgressHandler(new ProgressHandler5(ClearTable));
        page.AddCompletionHandler(new CompletionHandler(RefreshView));

        BindingExtensions2.BindTo(page.GetCellOptions(), dataToBind.GetGroups());

        dataToBind.AddCellClickHandler(new RowsHandler(LoadRows));
        dataToBind.AddKeyHandler(new RowPredicate(CheckRow));
        dataToBind.AddRowAddedHandler(new RowsHandler(delegate(IEnumerable<DataRow> by)
                                                        {
                                                            GetFirst().AppendRows(by);
                                                        }));
        dataToBind.AddRowDeletedHandler(new RowsHandler(UpdateRows));
        dataToBind.AddSelectionChangedHandler(new RowsHandler(delegate(IEnumerable<DataRow> @do)
                                                        {
                                                            GetFirst().DeleteRows(@do);
                                                        }));
    }

    private bool CheckRow(DataRow row, bool value)
    {
        return GetFirst().ContainsRow(row, value);
    }

    private void LoadRows(IEnumerable<DataRow> rows)
    {
        GetFirst().LoadRows(rows);
    }

    /// <summary>
    /// HasChanges sets multi-select and IsAutoSave sets read-only; the grid's table is replaced
    /// with the editor's current one.
    /// </summary>
    private void RefreshView()
    {
        GetSecond().SetDataTable(GetFirst().GetTable());
        GetSecond().SetMultiSelect(GetFirst().HasChanges());
        GetSecond().SetReadOnly(GetFirst().IsAutoSave());
    }

    private void ClearTable()
    {
        GetSecond().SetDataTable(null);
    }

    private void UpdateRows(IEnumerable<DataRow> rows)
    {
        GetFirst().UpdateRows(rows);
    }
}
