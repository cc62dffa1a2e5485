/*
 * Declares the grid that displays a CassandraDataSet. It raises events to delete or update a
 * single row, and to generate insert, update or delete statements for a set of rows. The presenter
 * handles each of these events.
 */
using System.Collections.Generic;
using FS.CassandraUtils.Data;
using ALRATO.MVP.Views;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public delegate void DataEditorViewRowOperationDelegate(string[] columns, object[] values);
    /// <summary>
    /// The bool result lets a handler answer the view. isNewRow separates a row being added from an
    /// edit to an existing row.
    /// </summary>
    public delegate bool DataEditorViewRowUpdatingDelegate(string[] columns, object[] values, bool isNewRow);
    /// <summary>
    /// Each object array holds the values of one row.
    /// </summary>
    public delegate void DataEditorViewRowsOperationDelegate(IEnumerable<object[]> rowsValues);
    public interface IDataEditorView
    {
        void SetData(CassandraDataSet dataSet);
        void SetHasTable(bool hasTable);
        bool AllowEdit { get; set; }
        bool HasData { get; }
        IButtonViewControl AddNewRow { get; }
        IButtonViewControl DeleteRow { get; }
        IButtonViewControl ExportData { get; }
        event DataEditorViewRowOperationDelegate RowDeleting;
        event DataEditorViewRowUpdatingDelegate RowUpdating;
        event DataEditorViewRowsOperationDelegate GenerateInsert;
        event DataEditorViewRowsOperationDelegate GenerateUpdate;
        event DataEditorViewRowsOperationDelegate GenerateDelete;
    }
}
