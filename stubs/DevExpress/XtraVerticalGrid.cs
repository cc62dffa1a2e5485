// Stand-in for DevExpress XtraVerticalGrid (caption/value rows over a two-column DataGridView), written from this project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Rows
{
	public class RowProperties
	{
		internal Action Changed;
		string caption = "";
		object value;
		public string Caption { get => caption; set { caption = value ?? ""; Changed?.Invoke(); } }
		public object Value { get => value; set { this.value = value; Changed?.Invoke(); } }
		public RepositoryItem RowEdit { get; set; }
		public string FieldName { get; set; }
		public bool ReadOnly { get; set; }
	}

	public abstract class BaseRow
	{
		protected BaseRow() { Properties.Changed = () => Grid?.ShowRow(this); }
		public RowProperties Properties { get; } = new RowProperties();
		public string Name { get; set; }
		public bool Visible { get; set; } = true;
		internal VGridControl Grid;
	}

	public class EditorRow : BaseRow
	{
		public EditorRow() { }
		public EditorRow(string fieldName) { Properties.FieldName = fieldName; }
	}

	public class VGridRows : IEnumerable
	{
		readonly List<BaseRow> list = new List<BaseRow>();
		readonly VGridControl grid;
		internal VGridRows(VGridControl grid) { this.grid = grid; }
		public int Count => list.Count;
		public BaseRow this[int index] => list[index];
		internal int IndexOf(BaseRow row) => list.IndexOf(row);
		public void Add(BaseRow row) { row.Grid = grid; list.Add(row); grid.Rebuild(); }
		public void AddRange(BaseRow[] rows) { foreach (var r in rows) { r.Grid = grid; list.Add(r); } grid.Rebuild(); }
		public void Remove(BaseRow row) { list.Remove(row); row.Grid = null; grid.Rebuild(); }
		public void Clear() { foreach (var r in list) r.Grid = null; list.Clear(); grid.Rebuild(); }
		public IEnumerator GetEnumerator() => list.GetEnumerator();
	}
}

namespace DevExpress.XtraVerticalGrid.Events
{
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(BaseRow row, object value) { Row = row; Value = value; }
		public BaseRow Row { get; }
		public object Value { get; }
	}
}

namespace DevExpress.XtraVerticalGrid
{
	public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }

	public class VGridAppearanceCollection
	{
		public AppearanceObject Category { get; } = new AppearanceObject();
		public AppearanceObject DisabledRecordValue { get; } = new AppearanceObject();
		public AppearanceObject DisabledRow { get; } = new AppearanceObject();
		public AppearanceObject Empty { get; } = new AppearanceObject();
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
		public AppearanceObject FocusedRecord { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
		public AppearanceObject ModifiedRecordValue { get; } = new AppearanceObject();
		public AppearanceObject ModifiedRow { get; } = new AppearanceObject();
		public AppearanceObject PressedRow { get; } = new AppearanceObject();
		public AppearanceObject ReadOnlyRecordValue { get; } = new AppearanceObject();
		public AppearanceObject ReadOnlyRow { get; } = new AppearanceObject();
		public AppearanceObject RecordValue { get; } = new AppearanceObject();
		public AppearanceObject RowHeaderPanel { get; } = new AppearanceObject();
	}

	public class VGridOptionsView { public bool AutoScaleBands { get; set; } public bool FixRowHeaderPanelWidth { get; set; } }

	public class VGridControl : DataGridView, ISupportInitialize
	{
		int updateCount;
		bool filling;

		public VGridControl()
		{
			Rows = new VGridRows(this);
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			ColumnHeadersVisible = false;
			RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.CellSelect;
			MultiSelect = false;
			BackgroundColor = System.Drawing.SystemColors.Window;
			base.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, Width = 150, SortMode = DataGridViewColumnSortMode.NotSortable });
			base.Columns.Add(new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, SortMode = DataGridViewColumnSortMode.NotSortable });
		}

		public new VGridRows Rows { get; }
		public VGridAppearanceCollection Appearance { get; } = new VGridAppearanceCollection();
		public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
		public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
		public LayoutViewStyle LayoutStyle { get; set; }
		public int RecordWidth { get; set; }
		public int RowHeaderWidth { get => base.Columns[0].Width; set => base.Columns[0].Width = Math.Max(value, 20); }

		public new event CellValueChangedEventHandler CellValueChanged;

		public void BeginInit() { }
		public void EndInit() => ApplyAppearance();
		public void BeginUpdate() => updateCount++;
		public void EndUpdate() { if (updateCount > 0 && --updateCount == 0) Rebuild(); }

		void ApplyAppearance()
		{
			var head = Appearance.RowHeaderPanel; var val = Appearance.RecordValue;
			if (head.Options.UseFont && head.Font != null) base.Columns[0].DefaultCellStyle.Font = head.Font;
			if (val.Options.UseFont && val.Font != null) base.Columns[1].DefaultCellStyle.Font = val.Font;
		}

		internal void Rebuild()
		{
			if (updateCount > 0) return;
			filling = true;
			try
			{
				base.Rows.Clear();
				foreach (BaseRow r in Rows)
				{
					int i = base.Rows.Add(r.Properties.Caption, Convert.ToString(r.Properties.Value));
					base.Rows[i].Visible = r.Visible;
					base.Rows[i].Cells[1].ReadOnly = r.Properties.ReadOnly || (r.Properties.RowEdit?.ReadOnly ?? false);
				}
			}
			finally { filling = false; }
		}

		internal void ShowRow(BaseRow row)
		{
			int i = Rows.IndexOf(row);
			if (updateCount > 0 || i < 0 || i >= base.Rows.Count) return;
			filling = true;
			try { base.Rows[i].Cells[0].Value = row.Properties.Caption; base.Rows[i].Cells[1].Value = Convert.ToString(row.Properties.Value); }
			finally { filling = false; }
		}

		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);
			if (filling || e.RowIndex < 0 || e.RowIndex >= Rows.Count || e.ColumnIndex != 1) return;
			var row = Rows[e.RowIndex];
			var value = Convert.ToString(base.Rows[e.RowIndex].Cells[1].Value) ?? "";
			row.Properties.Changed = null;
			row.Properties.Value = value;
			row.Properties.Changed = () => ShowRow(row);
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, value));
		}
	}
}
