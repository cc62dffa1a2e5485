// Stand-in for DevExpress XtraGrid (a grid view over a DataGridView), written from this project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
	public class GridControl : DataGridView, ISupportInitialize
	{
		BaseView mainView;
		public const int InvalidRowHandle = int.MinValue;

		public GridControl()
		{
			AutoGenerateColumns = true;
			AllowUserToResizeRows = false;
			RowHeadersWidth = 24;
			SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
			BackgroundColor = SystemColors.Window;
		}

		public BaseView MainView
		{
			get => mainView;
			set { mainView = value; if (value != null) value.GridControl = this; }
		}
		public List<BaseView> ViewCollection { get; } = new List<BaseView>();
		public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
		public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }

		public void BeginInit() { }
		public void EndInit() => (mainView as GridView)?.Apply();

		// Mono's grid binds its columns again when its handle is made; the view's columns keep
		// their settings through that (the real grid makes no new columns then).
		internal bool Rebinding { get; private set; }
		protected override void OnHandleCreated(EventArgs e)
		{
			Rebinding = true;
			try { base.OnHandleCreated(e); }
			finally { Rebinding = false; }
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		internal Action Changed;
		bool readOnly, allowEdit = true;
		public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
		public bool AllowEdit { get => allowEdit; set { allowEdit = value; Changed?.Invoke(); } }
	}

	public class GridColumn
	{
		internal GridColumn(DataGridViewColumn column, GridView view)
		{
			Column = column; View = view;
			OptionsColumn.Changed = () => Column.ReadOnly = OptionsColumn.ReadOnly || !OptionsColumn.AllowEdit;
		}
		internal DataGridViewColumn Column { get; private set; }
		// The grid made this column again: the new one takes this one's settings.
		internal void Rebind(DataGridViewColumn column)
		{
			column.Visible = Column.Visible; column.Width = Column.Width; column.HeaderText = Column.HeaderText; column.ReadOnly = Column.ReadOnly;
			Column = column;
		}
		public GridView View { get; }
		public string FieldName => Column.DataPropertyName;
		public string Name { get => Column.Name; set => Column.Name = value; }
		public string Caption { get => Column.HeaderText; set => Column.HeaderText = value; }
		public bool Visible { get => Column.Visible; set => Column.Visible = value; }
		public int Width { get => Column.Width; set => Column.Width = value; }
		public int AbsoluteIndex => Column.Index;
		public Type ColumnType => Column.ValueType;
		public RepositoryItem ColumnEdit { get; set; }
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public void BestFit() => Column.DataGridView?.AutoResizeColumn(Column.Index, DataGridViewAutoSizeColumnMode.AllCells);
	}

	public class GridColumnCollection : IEnumerable<GridColumn>
	{
		internal readonly List<GridColumn> list = new List<GridColumn>();
		readonly GridView view;
		internal GridColumnCollection(GridView view) { this.view = view; }
		public int Count => list.Count;
		public GridColumn this[int index] => list[index];
		public GridColumn this[string fieldName] => list.FirstOrDefault(c => c.FieldName == fieldName);
		public void Clear() { list.Clear(); if (view.GridControl != null && view.GridControl.DataSource == null) view.GridControl.Columns.Clear(); }
		public IEnumerator<GridColumn> GetEnumerator() => list.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowFilterPanelMode { Default, ShowAlways, Never }
	public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
	public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
	public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
	public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { FocusedRowHandle = focusedRowHandle; }
		public int FocusedRowHandle { get; }
	}

	public class RowObjectEventArgs : EventArgs
	{
		public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
		public int RowHandle { get; }
		public object Row { get; }
	}

	public class ValidateRowEventArgs : RowObjectEventArgs
	{
		public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
		public bool Valid { get; set; } = true;
		public string ErrorText { get; set; }
	}

	public class InvalidRowExceptionEventArgs : ExceptionEventArgs
	{
		public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText) : base(errorText, null) { RowHandle = rowHandle; Row = row; }
		public int RowHandle { get; }
		public object Row { get; }
	}

	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText) { Column = column; Value = value; DisplayText = displayText; }
		public GridColumn Column { get; }
		public object Value { get; }
		public string DisplayText { get; set; }
	}

	public abstract class BaseView : Component, ISupportInitialize
	{
		GridControl grid;
		public string Name { get; set; }
		public GridControl GridControl
		{
			get => grid;
			set { if (grid == value) return; grid = value; if (value != null) Attach(value); }
		}
		protected abstract void Attach(GridControl grid);
		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public class GridHitInfo
	{
		public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
		public GridColumn Column { get; internal set; }
		public bool InRowCell { get; internal set; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
	public enum GroupDrawMode { Default, Standard, Office2003, Office }

	public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

	public class RowHeightEventArgs : EventArgs
	{
		public RowHeightEventArgs(int rowHandle, int rowHeight) { RowHandle = rowHandle; RowHeight = rowHeight; }
		public int RowHandle { get; }
		public int RowHeight { get; set; }
	}

	public class GridViewAppearances
	{
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject Row { get; } = new AppearanceObject();
		public AppearanceObject ViewCaption { get; } = new AppearanceObject();
	}

	public class GridOptionsBehavior
	{
		internal Action Changed;
		DefaultBoolean allowAdd = DefaultBoolean.Default, allowDelete = DefaultBoolean.Default;
		bool editable = true, readOnly;
		public DefaultBoolean AllowAddRows { get => allowAdd; set { allowAdd = value; Changed?.Invoke(); } }
		public DefaultBoolean AllowDeleteRows { get => allowDelete; set { allowDelete = value; Changed?.Invoke(); } }
		public bool Editable { get => editable; set { editable = value; Changed?.Invoke(); } }
		public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(); } }
		public DefaultBoolean AllowFixedGroups { get; set; }
		public bool AutoSelectAllInEditor { get; set; } = true;
		public EditorShowMode EditorShowMode { get; set; }
	}

	public class GridOptionsCustomization { public bool AllowColumnMoving { get; set; } = true; public bool AllowFilter { get; set; } = true; public bool AllowGroup { get; set; } = true; public bool AllowQuickHideColumns { get; set; } = true; public bool AllowSort { get; set; } = true; }
	public class GridOptionsDetail { public bool ShowDetailTabs { get; set; } = true; public bool SmartDetailExpand { get; set; } = true; }
	public class GridOptionsFilter { public bool AllowColumnMRUFilterList { get; set; } = true; public bool AllowFilterEditor { get; set; } = true; public bool AllowFilterIncrementalSearch { get; set; } = true; public bool AllowMRUFilterList { get; set; } = true; public bool AllowMultiSelectInCheckedFilterPopup { get; set; } = true; }
	public class GridOptionsFind { public bool AllowFindPanel { get; set; } = true; }
	public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; public bool EnableGroupPanelMenu { get; set; } = true; }
	public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } }
	public class GridOptionsSelection { public bool MultiSelect { get; set; } }
	public class GridOptionsView
	{
		public bool ColumnAutoWidth { get; set; } = true;
		public bool EnableAppearanceEvenRow { get; set; }
		public GroupDrawMode GroupDrawMode { get; set; }
		public bool ShowDetailButtons { get; set; } = true;
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public bool ShowGroupPanel { get; set; } = true;
		public bool RowAutoHeight { get; set; }
		public bool ShowIndicator { get; set; } = true;
	}

	public class GridView : BaseView
	{
		GridControl grid;
		int updateCount, focusedRow = GridControl.InvalidRowHandle;
		bool rowDirty;

		public GridView() { Columns = new GridColumnCollection(this); OptionsBehavior.Changed = ApplyBehavior; }

		public GridColumnCollection Columns { get; }
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
		public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
		public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
		public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public GroupFooterShowMode GroupFooterShowMode { get; set; }
		public ShowButtonModeEnum ShowButtonMode { get; set; }

		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event ValidateRowEventHandler ValidateRow;
		public event InvalidRowExceptionEventHandler InvalidRowException;
		public event RowObjectEventHandler RowUpdated;
		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event InvalidValueExceptionEventHandler InvalidValueException;
		public event RowHeightEventHandler CalcRowHeight;
		public event EventHandler ShownEditor;
		public event EventHandler HiddenEditor;

		public int FocusedRowHandle => grid?.CurrentCell?.RowIndex ?? GridControl.InvalidRowHandle;
		public bool IsEditing => grid != null && grid.IsCurrentCellInEditMode;

		protected override void Attach(GridControl g)
		{
			grid = g;
			var rebound = new List<GridColumn>();
			g.ColumnAdded += (s, e) =>
			{
				if (Columns.list.Any(c => c.Column == e.Column)) return;
				GridColumn old = g.Rebinding ? rebound.FirstOrDefault(c => c.FieldName == e.Column.DataPropertyName) : null;
				if (old == null) { Columns.list.Add(new GridColumn(e.Column, this)); return; }
				rebound.Remove(old); old.Rebind(e.Column); Columns.list.Add(old);
			};
			g.ColumnRemoved += (s, e) =>
			{
				if (!g.Rebinding) rebound.Clear();
				foreach (GridColumn c in Columns.list.Where(c => c.Column == e.Column).ToList()) { Columns.list.Remove(c); if (g.Rebinding) rebound.Add(c); }
			};
			g.DataBindingComplete += (s, e) => { Apply(); RecalcHeights(); };
			g.CurrentCellChanged += (s, e) =>
			{
				int now = FocusedRowHandle;
				if (now == focusedRow) return;
				int old = focusedRow; focusedRow = now;
				if (updateCount == 0) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(old, now));
			};
			g.CellValueChanged += (s, e) => rowDirty = true;
			g.UserDeletedRow += (s, e) => rowDirty = false;
			g.RowValidating += (s, e) => { if (rowDirty && !CommitRow(e.RowIndex)) e.Cancel = true; };
			g.CellBeginEdit += (s, e) => { if (GetColumn(e.ColumnIndex)?.ColumnEdit?.ReadOnly == true) e.Cancel = true; };
			g.EditingControlShowing += (s, e) => ShownEditor?.Invoke(this, EventArgs.Empty);
			g.CellEndEdit += (s, e) => HiddenEditor?.Invoke(this, EventArgs.Empty);
			g.CellFormatting += OnCellFormatting;
			g.DataError += OnDataError;
			Apply();
		}

		GridColumn GetColumn(int index) => index < 0 ? null : Columns.list.FirstOrDefault(c => c.Column.Index == index);

		internal void Apply()
		{
			if (grid == null) return;
			if (Appearance.Row.Options.UseFont && Appearance.Row.Font != null) grid.DefaultCellStyle.Font = Appearance.Row.Font;
			if (Appearance.HeaderPanel.Options.UseFont && Appearance.HeaderPanel.Font != null) grid.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
			grid.MultiSelect = OptionsSelection.MultiSelect;
			grid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
			grid.RowHeadersVisible = OptionsView.ShowIndicator;
			grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			foreach (DataGridViewColumn c in grid.Columns) c.SortMode = OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
			ApplyBehavior();
		}

		void ApplyBehavior()
		{
			if (grid == null) return;
			grid.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
			grid.AllowUserToAddRows = OptionsBehavior.AllowAddRows != DefaultBoolean.False && !grid.ReadOnly;
			grid.AllowUserToDeleteRows = OptionsBehavior.AllowDeleteRows != DefaultBoolean.False && !grid.ReadOnly;
		}

		void RecalcHeights()
		{
			if (CalcRowHeight == null) return;
			foreach (DataGridViewRow r in grid.Rows)
			{
				var args = new RowHeightEventArgs(r.IsNewRow ? GridControl.InvalidRowHandle : r.Index, grid.RowTemplate.Height);
				CalcRowHeight(this, args);
				if (args.RowHeight > 0 && args.RowHeight != r.Height) r.Height = args.RowHeight;
			}
		}

		void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0) return;
			if (OptionsView.EnableAppearanceEvenRow && e.RowIndex % 2 == 1 && Appearance.EvenRow.BackColor != Color.Empty) e.CellStyle.BackColor = Appearance.EvenRow.BackColor;
			var col = GetColumn(e.ColumnIndex);
			if (col == null || CustomColumnDisplayText == null) return;
			var value = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			var text = value == null || value is DBNull || value is byte[] ? "" : Convert.ToString(value);
			var args = new CustomColumnDisplayTextEventArgs(col, value, text);
			CustomColumnDisplayText(this, args);
			if (args.DisplayText != text || value is byte[] || value is DBNull) { e.Value = args.DisplayText; e.FormattingApplied = true; }
		}

		void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			var value = grid.IsCurrentCellInEditMode ? grid.EditingControl?.Text : null;
			var args = new InvalidValueExceptionEventArgs(e.Exception?.Message, value);
			InvalidValueException?.Invoke(this, args);
			e.ThrowException = false;
			e.Cancel = true;
			if (args.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(args.ErrorText);
		}

		// Raises ValidateRow for an edited row; an accepted row is committed and RowUpdated follows.
		bool CommitRow(int rowIndex)
		{
			if (rowIndex < 0 || rowIndex >= grid.Rows.Count) return true;
			var row = grid.Rows[rowIndex].DataBoundItem;
			var args = new ValidateRowEventArgs(rowIndex, row);
			ValidateRow?.Invoke(this, args);
			if (!args.Valid)
			{
				var ex = new InvalidRowExceptionEventArgs(rowIndex, row, args.ErrorText);
				InvalidRowException?.Invoke(this, ex);
				if (ex.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(ex.ErrorText ?? "Invalid row");
				return false;
			}
			rowDirty = false;
			if (row is DataRowView drv && drv.IsEdit) drv.EndEdit();
			RowUpdated?.Invoke(this, new RowObjectEventArgs(rowIndex, row));
			return true;
		}

		public void BeginDataUpdate() { updateCount++; grid?.SuspendLayout(); }
		public void EndDataUpdate()
		{
			if (updateCount > 0) updateCount--;
			if (grid == null) return;
			grid.ResumeLayout();
			focusedRow = FocusedRowHandle;
			RecalcHeights();
		}

		public bool IsNewItemRow(int rowHandle) => grid != null && rowHandle >= 0 && rowHandle < grid.Rows.Count
			&& (grid.Rows[rowHandle].IsNewRow || grid.Rows[rowHandle].DataBoundItem is DataRowView v && v.IsNew);

		public object GetRow(int rowHandle) => grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count ? null : grid.Rows[rowHandle].DataBoundItem;
		public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;

		public int[] GetSelectedRows()
		{
			if (grid == null) return new int[0];
			var rows = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index)
				.Concat(grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex));
			if (grid.CurrentCell != null) rows = rows.Concat(new[] { grid.CurrentCell.RowIndex });
			return rows.Where(i => i >= 0 && !grid.Rows[i].IsNewRow).Distinct().OrderBy(i => i).ToArray();
		}

		public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetRowCellValue(rowHandle, column.Column.Index);
		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			var col = Columns[fieldName];
			return col == null ? null : GetRowCellValue(rowHandle, col);
		}
		object GetRowCellValue(int rowHandle, int columnIndex) => grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count ? null : grid.Rows[rowHandle].Cells[columnIndex].Value;

		public GridHitInfo CalcHitInfo(Point pt)
		{
			var info = new GridHitInfo();
			if (grid == null) return info;
			var hit = grid.HitTest(pt.X, pt.Y);
			info.Column = GetColumn(hit.ColumnIndex);
			if (hit.RowIndex >= 0) info.RowHandle = hit.RowIndex;
			info.InRowCell = hit.Type == DataGridViewHitTestType.Cell;
			return info;
		}

		void MoveTo(int row)
		{
			if (grid == null || grid.Rows.Count == 0) return;
			row = Math.Max(0, Math.Min(row, grid.Rows.Count - 1));
			int col = grid.CurrentCell?.ColumnIndex ?? grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible)?.Index ?? -1;
			if (col < 0 || !grid.Columns[col].Visible) col = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible)?.Index ?? -1;
			if (col < 0) return;
			grid.CurrentCell = grid.Rows[row].Cells[col];
		}

		int LastDataRow => grid == null ? -1 : grid.AllowUserToAddRows ? grid.Rows.Count - 2 : grid.Rows.Count - 1;
		public void MoveFirst() => MoveTo(0);
		public void MovePrev() => MoveTo(FocusedRowHandle - 1);
		public void MoveNext() => MoveTo(Math.Min(FocusedRowHandle + 1, LastDataRow));
		public void MoveLast() => MoveTo(LastDataRow);

		public void AddNewRow()
		{
			if (grid == null || !grid.AllowUserToAddRows) return;
			MoveTo(grid.NewRowIndex);
			grid.BeginEdit(true);
		}

		public bool PostEditor() => grid == null || !grid.IsCurrentCellInEditMode || grid.EndEdit();
		public void CloseEditor() { if (grid != null && grid.IsCurrentCellInEditMode) grid.EndEdit(); }
		public void HideEditor() { if (grid != null && grid.IsCurrentCellInEditMode) grid.CancelEdit(); }

		public bool UpdateCurrentRow()
		{
			if (grid == null || grid.CurrentCell == null) return true;
			grid.EndEdit();
			if (!rowDirty) return true;
			if (!CommitRow(grid.CurrentCell.RowIndex)) return false;
			if (grid.DataSource != null) grid.BindingContext[grid.DataSource, grid.DataMember ?? ""].EndCurrentEdit();
			return true;
		}

		public void CancelUpdateCurrentRow()
		{
			if (grid == null) return;
			grid.CancelEdit();
			if (grid.DataSource != null) grid.BindingContext[grid.DataSource, grid.DataMember ?? ""].CancelCurrentEdit();
			rowDirty = false;
			grid.Invalidate();
		}
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid { internal static class NamespaceAnchor { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static class NamespaceAnchor { } }
