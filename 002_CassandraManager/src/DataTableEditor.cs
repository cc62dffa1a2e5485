/*
 * Shows a DataTable either as a DevExpress grid or as a "lines" form that holds one labelled
 * editor for each column of the focused row; column 0 is hidden in both views. Edits from either
 * view are committed through the rowEditHandler delegate, which returns whether the row is
 * accepted, while removing, saving, pasting and replacing rows are handed to other handler
 * delegates. updateCounter is raised around every programmatic change so that the editor change
 * handlers ignore it. The copy buffers are static and shared by every instance. UpdateEnable
 * recomputes the toolbar state after almost every action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

internal sealed class DataTableEditor : UserControl, IGridView, IInitializable
{
    #region Variables

    /// <summary>
    /// Set only by BindCommandProvider from the bar items bound through the ControlBinder; the
    /// matching Get methods return them unchanged.
    /// </summary>
    private INodeSource columnsSource;
    private INodeSource rowsSource;
    private INodeSource groupsSource;
    /// <summary>
    /// Multicast delegates built by the Add…/Remove… methods near the end of the class; they are
    /// called by Remove, SaveRows, PasteRows and ReplaceData.
    /// </summary>
    private RowsHandler rowsRemoveHandler;
    /// <summary>
    /// Called with a row and a flag that is true for a new row; a false return rejects the row in
    /// both the grid path (OnValidateRow) and the lines path (ReapplyLinesEdited), and it also
    /// gates the paste-rows menu.
    /// </summary>
    private RowPredicate rowEditHandler;
    private RowsHandler rowsSaveHandler;
    private RowsHandler rowsPasteHandler;
    private RowsHandler rowsReplaceHandler;
    /// <summary>
    /// Null means the control is empty: navigation, add and remove are disabled and no lines
    /// editors exist.
    /// </summary>
    private DataTable? table;
    /// <summary>
    /// Drives the read-only state of the grid and of every lines editor, and the visibility of the
    /// add, remove, accept and cancel buttons.
    /// </summary>
    private bool editable;
    /// <summary>
    /// One entry per table column starting at index 1, so editorRows[i - 1] always pairs with
    /// table.Columns[i].
    /// </summary>
    private readonly List<ColumnEditorRow> editorRows;
    /// <summary>
    /// Every control made for the lines view; they are added to panelLines in one pass and removed
    /// together by DestroyLinesEditors.
    /// </summary>
    private readonly List<Control> lineControls;
    /// <summary>
    /// Nesting counter; while it is nonzero the lines change handlers and the FocusedRowChanged
    /// lambda skip their work, so code that fills editors does not mark the row as modified.
    /// </summary>
    private int updateCounter;
    /// <summary>
    /// linesCreated stops UpdateLines from rebuilding; linesModified and linesAdding put the lines
    /// view into edit state for UpdateEnable and tell ReapplyLinesEdited whether to create a new
    /// row.
    /// </summary>
    private bool linesCreated;
    private bool linesModified;
    private bool linesAdding;
    /// <summary>
    /// Cached on the first CalcRowHeight call that needs it, with a floor of 20 px.
    /// </summary>
    private int baseRowHeight;
    /// <summary>
    /// Set by OnInvalidDataValue while AcceptUpdates posts the grid editor, so the row update can
    /// be skipped.
    /// </summary>
    private bool invalidValue;
    private ViewMode viewMode;
    /// <summary>
    /// Set by SetReadOnly; the paste item and the row submenu require it.
    /// </summary>
    private bool enableAdd;
    /// <summary>
    /// Screen position captured when the context menu opens, so that a later menu click still knows
    /// which cell was under the mouse.
    /// </summary>
    private Point popupPosition = Point.Empty;
    private IContainer components;
    private BarManager barManager;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private Bar barTools;
    private BarButtonItem buttonNext;
    private BarButtonItem buttonLast;
    private BarButtonItem buttonPrev;
    private BarButtonItem buttonFirst;
    private ImageCollection imageCollection;
    private PanelControl panelMain;
    private RepositoryItemSpinEdit repositorySpinEdit;
    private RepositoryItemComboBox repositoryComboBox;
    private BarButtonItem buttonAdd;
    private BarButtonItem buttonRemove;
    private PopupMenu popupMenu;
    private Bar barStatus;
    private RepositoryItemTextEdit repositoryTextEdit;
    private BarStaticItem staticRowCount;
    private BarStaticItem staticInfo;
    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView;
    private BarButtonItem buttonAccept;
    private BarButtonItem buttonCancel;
    private RepositoryItemMemoEdit repositoryMemoEdit;
    private BarButtonItem buttonCommand;
    private Panel panelLines;
    private BarButtonItem buttonGridMode;
    private BarButtonItem buttonLinesMode;
    private RepositoryItemButtonEdit repositoryButtonEdit;
    private SaveFileDialog saveFileDialog;
    private OpenFileDialog openFileDialog;
    private BarButtonItem menuCopyCell;
    private BarButtonItem menuCopyRows;
    private BarButtonItem menuCopyRowsWithHeader;
    private BarButtonItem menuPasteRows;
    private BarSubItem subMenuRows;
    private BarButtonItem menuSaveRows;
    private BarButtonItem menuPasteSelectedRows;
    private BarButtonItem menuReplaceData;

    #endregion

    public DataTableEditor()
    {
        // The designer fields must exist before the lists and the context menu are set up below.
        InitializeComponent();
        
        editorRows = new List<ColumnEditorRow>();
        editable = true;
        lineControls = new List<Control>();
        // Right-clicking the grid opens popupMenu, whose BeforePopup runs OnChangeRecord.
        barManager.SetPopupContextMenu(gridControl, popupMenu);
        
        UpdateEnable();
        SetConnector();
        // Clears the grid and status text and sets the button states for the empty control. The
        // view mode is set to Grid after this, so SetDataTable takes the grid-only path here.
        SetDataTable(null);
        viewMode = ViewMode.Grid;
        UpdateEditMode();
    }

    /// <summary>
    /// Same setup as the default constructor, followed by binding the three command items.
    /// </summary>
    public DataTableEditor(ControlBinder binder) : this()
    {
        BindCommandProvider(binder);
    }

    #region Static

    /// <summary>
    /// Shared by all instances: copiedColumns holds the names of columns 1..n and copiedRows holds
    /// one value list per copied row in the same order, so a paste can map the values by name into
    /// another table.
    /// </summary>
    private static readonly List<string> copiedColumns = new List<string>();
    private static readonly List<List<object>> copiedRows = new List<List<object>>();
    /// <summary>
    /// Sentinel placed in Tag of the float, double and decimal TextEdits so SetLinesBaseEdit can
    /// give them a different reset text from plain TextEdits.
    /// </summary>
    private static readonly object decimalEditorTag = new object();

    #endregion

    public void BindCommandProvider(ControlBinder binder)
    {
        // Each bar item is bound through the binder and the resulting source is stored for the
        // matching Get method.
        SetColumns(binder.BindBarItem(buttonAdd));
        SetRows(binder.BindBarItem(buttonRemove));
        SetGroups(binder.BindBarItem(buttonCommand));
    }

    /// <summary>
    /// Replaces the data and resets all view state; clearing linesCreated forces the next
    /// UpdateLines to rebuild editors for the new columns.
    /// </summary>
    public void SetDataTable(DataTable? a)
    {
        table = a;
        linesCreated = false;
        
        // Status text is a fixed prefix plus the row count, for example the prefix followed by
        // "12" for a 12-row table.
        staticRowCount.Caption = table is null ? string.Empty : $"{EmbeddedStringTable.GetString(1324697076)}{table.Rows.Count}";
        
        // Raised so the FocusedRowChanged event caused by rebinding the grid does not fill lines
        // editors that belong to the old table.
        ++updateCounter;
        try
        {
            UpdateGrid();
            if (viewMode == ViewMode.Lines)
            {
                UpdateLines();
            }
        }
        finally
        {
            --updateCounter;
        }

        // Runs after the counter drops; by then UpdateLines has built editors for the new table,
        // so indexes match.
        if (viewMode == ViewMode.Lines)
        {
            UpdateLinesEditors();
        }
        // Grid mode never calls UpdateLinesEditors, so the lines edit flags are cleared here as
        // well.
        linesModified = false;
        linesAdding = false;
        UpdateEnable();
    }

    /// <summary>
    /// Clearing the columns before setting DataSource makes the grid build a fresh column set from
    /// the table, in table order, which MenuCopyCellValue relies on when it maps AbsoluteIndex to a
    /// table column.
    /// </summary>
    private void UpdateGrid()
    {
        gridView.BeginDataUpdate();
        try
        {
            gridView.Columns.Clear();
            gridControl.DataSource = table;

            if (table is null)
            {
                return;
            }
            
            // The table needs at least one column: column 0 is hidden, and only columns 1 and up
            // get editors and sizing.
            gridView.Columns[0].Visible = false;

            for (int i = 1; i < gridView.Columns.Count; ++i)
            {
                InitColumn(gridView.Columns[i]);
            }
        }
        finally
        {
            gridView.EndDataUpdate();
        }
    }

    /// <summary>
    /// String and byte[] columns get the shared memo editor, and byte[] cells are also made
    /// read-only. Every column is then best-fitted and widened by 20 px.
    /// </summary>
    private void InitColumn(GridColumn c)
    {
        // Fixed row height keeps the grid from growing rows to fit the memo text; CalcRowHeight
        // controls the height instead.
        gridView.OptionsView.RowAutoHeight = false;
        
        c.Caption = c.FieldName;

        if (c.ColumnType == typeof (string))
        {
            c.ColumnEdit = repositoryMemoEdit;
        }
        else if (c.ColumnType == typeof(byte[]))
        {
            c.ColumnEdit = repositoryMemoEdit;
            c.OptionsColumn.ReadOnly = true;
            c.OptionsColumn.AllowEdit = false;
        }
        
        c.BestFit();
        c.Width += 20;
    }

    /// <summary>
    /// Builds the lines view at most once per table. SetDataTable resets the flag.
    /// </summary>
    private void UpdateLines()
    {
        if (linesCreated)
        {
            return;
        }

        ++updateCounter;
        try
        {
            using ControlLock controlLock = new(panelLines);
            
            DestroyLinesEditors();
            if (table is null)
            {
                return;
            }

            // Fills editorRows and returns the widest caption-plus-type label pair.
            int maxWidth = CreateLineControls();
            // The caption column is capped at 300 px: a widest pair of 420 gives 300, one of 180
            // stays 180.
            int minWidth = Math.Min(maxWidth, 300);
            int top = 12;
            foreach (ColumnEditorRow si in editorRows)
            {
                // With minWidth 300 the null checkbox sits at x = 12 + 300 + 16 = 328; the editor
                // follows 8 px to its right.
                CheckEdit ced = CreateLinesCheckBox(top, 12 + minWidth + 16);
                si.SetCheckBox(ced);

                BaseEdit be = CreateBaseEdit(si, top, ced.Left + ced.Width + 8);
                si.SetEditor(be);

                LabelControl lab = si.GetCaptionLabel();
                lab.AutoSize = false;
                lab.Width = minWidth;
                
                // Exact type test: only plain MemoEdit rows, which are 80 px tall, pin the label
                // near the top; other editors get a vertically centered label.
                if (be.GetType() == typeof (MemoEdit))
                {
                    lab.Top = top + 2;
                    ced.Top = top + 2;
                }
                else
                {
                    // Centering example: a 24 px editor with a 16 px label puts the label at top +
                    // 4.
                    lab.Top = top + (be.Height - lab.Height) / 2;
                    ced.Top = top + (be.Height - ced.Height) / 2;
                }

                si.GetHintLabel().Top = lab.Top;
                
                // Each row starts 8 px below the previous editor, so memo rows push later rows
                // further down.
                top += be.Height + 8;
            }

            // Controls are added to the panel only after all positions are computed.
            foreach (Control control in lineControls)
            {
                panelLines.Controls.Add(control);
            }
        }
        finally
        {
            --updateCounter;
            // Set in finally, so a null table also counts as built. No rebuild is tried until
            // SetDataTable resets the flag.
            linesCreated = true;
        }
    }

    /// <summary>
    /// a is the top and b the left. The checkbox marks the column as null: checked means
    /// ReapplyLinesEdited writes DBNull.
    /// </summary>
    private CheckEdit CreateLinesCheckBox(int a, int b)
    {
        CheckEdit cb = new()
        {
            Font = panelLines.Font,
            Left = b,
            Top = a,
            Text = EmbeddedStringTable.GetString(1324678848),
            Properties =
            {
                ReadOnly = !editable
            }
        };
        cb.EditValueChanged += OnLinesCheckEditValueChanged;

        lineControls.Add(cb);
        
        return cb;
    }

    /// <summary>
    /// For each data column, builds a bold caption label at x = 12 and a disabled label holding the
    /// CQL type name between two fixed strings, placed 8 px to its right; returns the largest
    /// caption width + 8 + type width.
    /// </summary>
    private int CreateLineControls()
    {
        int maxWidth = 0;

        for (int c = 1; c < table.Columns.Count; ++c)
        {
            DataColumn column = table.Columns[c];
            LabelControl labCaption = new()
            {
                Font = new Font(panelLines.Font, FontStyle.Bold),
                Left = 12, 
                Text = column.Caption,
                AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None
            };
            lineControls.Add(labCaption);
            
            CqlType type = RowSetConverter.GetColumnType(column);
            LabelControl labType = new()
            {
                Font = panelLines.Font,
                Left = labCaption.Left + labCaption.Width + 8,
                Text = EmbeddedStringTable.GetString(1324673722) + CqlTypeMapper.ToTypeName(type) + EmbeddedStringTable.GetString(1324673698),
                AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None,
                Enabled = false
            };
            lineControls.Add(labType);

            maxWidth = Math.Max(maxWidth, labCaption.Width + 8 + labType.Width);
            
            // The checkbox, editor and file buttons are attached later by UpdateLines and
            // CreateBaseEdit.
            editorRows.Add(new ColumnEditorRow(column, labCaption, labType));
        }

        return maxWidth;
    }

    /// <summary>
    /// Detaches every handler before the controls are dropped, so old controls cannot reach
    /// OnLines… handlers that would search the new editorRows.
    /// </summary>
    private void DestroyLinesEditors()
    {
        foreach (ColumnEditorRow si in editorRows)
        {
            si.GetCheckBox().EditValueChanged -= OnLinesCheckEditValueChanged;
            si.GetEditor().EditValueChanged -= OnLinesBaseEditValueChanged;
            if (si.GetResetButton() is not null)
            {
                si.GetResetButton().Click -= OnLinesGetButtonClick;
            }
            if (si.GetClearButton() is not null)
            {
                si.GetClearButton().Click -= OnLinesOpenButtonClick;
            }
        }
        
        // Clearing editorRows here, before CreateLineControls refills it, keeps the index pairing
        // with table columns.
        editorRows.Clear();
        
        foreach (Control control in lineControls)
        {
            panelLines.Controls.Remove(control);
        }
        
        lineControls.Clear();
    }

    /// <summary>
    /// a is the row, b the top and c the left. The editor is chosen by the column's .NET type:
    /// integer types get a SpinEdit, bool a CheckEdit, float, double and decimal a right-aligned
    /// tagged TextEdit, and byte[] a MemoEdit. String columns are refined by their CQL type.
    /// </summary>
    private BaseEdit CreateBaseEdit(ColumnEditorRow a, int b, int c)
    {
        BaseEdit? be = null;
        Type t = a.GetColumn().DataType;
        
        if (t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(sbyte))
        {
            be = new SpinEdit()
            {
                Properties =
                {
                    IsFloatValue = false,
                    EditMask = EmbeddedStringTable.GetString(1324697067)
                }
            };
        }
        else if (t == typeof(bool))
        {
            be = new CheckEdit
            {
                Text = string.Empty,
            };
        }
        else if (t == typeof(decimal) || t == typeof(double) || t == typeof(float))
        {
            be = new TextEdit();
            be.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            be.Tag = decimalEditorTag;
        }
        else if (t == typeof(string))
        {
            switch (RowSetConverter.GetColumnType(a.GetColumn()))
            {
                case CqlType.Bigint:
                case CqlType.Blob:
                case CqlType.Boolean:
                case CqlType.Counter:
                case CqlType.Decimal:
                case CqlType.Double:
                case CqlType.Float:
                case CqlType.Int:
                case CqlType.Smallint:
                case CqlType.Tinyint:
                    // These CQL types leave be null here, so the fallback below gives them a plain
                    // TextEdit.
                    break;
                case CqlType.Ascii:
                case CqlType.Text:
                case CqlType.Varchar:
                case CqlType.List:
                case CqlType.Map:
                case CqlType.Set:
                case CqlType.UserType:
                case CqlType.Tuple:
                case CqlType.Custom:
                case CqlType.LineString:
                case CqlType.Polygon:
                case CqlType.Vector:
                    be = new DevExpress.XtraEditors.MemoEdit();
                    break;
                case CqlType.Timestamp:
                case CqlType.Uuid:
                case CqlType.Varint:
                case CqlType.Timeuuid:
                case CqlType.Inet:
                case CqlType.Date:
                case CqlType.Time:
                case CqlType.Duration:
                case CqlType.Point:
                    be = new TextEdit();
                    break;
                default:
                    // A CQL type not listed throws, and the exception leaves UpdateLines as well.
                    throw new ArgumentOutOfRangeException();
            }
        }
        else if (t == typeof(byte[]))
        {
            be = new MemoEdit();
        }
        
        // Any other .NET type also falls back to a plain TextEdit.
        be ??= new TextEdit();
        be.Top = b;
        be.Left = c;
        be.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
        be.Font = panelLines.Font;
        be.Properties.ReadOnly = !editable;
        be.EditValueChanged += OnLinesBaseEditValueChanged;
        lineControls.Add(be);

        // Exact type test again: plain MemoEdits are 80 px tall and stretch to the panel width
        // minus margins of 8 and 12.
        if (be.GetType() == typeof(MemoEdit))
        {
            be.Height = 80;
            be.Width = panelLines.ClientSize.Width - be.Left - 8 - 12;
            be.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
        }
        else
        {
            be.Width = 300;
        }

        // Blob editors shrink by 23 + 8 = 31 px to make room for two 23 px buttons stacked at b
        // and b + 31. The reset slot loads a file and the clear slot saves one; only the load
        // button follows editable.
        if (t == typeof(byte[]))
        {
            be.Width = be.Width - 23 - 8;
            SimpleButton getButton = CreateStandardButton(be, 23);
            a.SetResetButton(getButton);
            getButton.Top = b;
            getButton.ImageIndex = 17;
            getButton.Enabled = editable;
            getButton.Click += OnLinesGetButtonClick;
            SimpleButton openButton = CreateStandardButton(be, 23);
            a.SetClearButton(openButton);
            openButton.Top = b + 23 + 8;
            openButton.ImageIndex = 18;
            openButton.Click += OnLinesOpenButtonClick;
        }
        
        return be;
    }

    /// <summary>
    /// Saves the blob of the row whose clear-slot button was clicked. If the editor still shows the
    /// length placeholder for the cached bytes, those bytes are written; otherwise the text is
    /// parsed with ValueParser.ParseBlob. FileMode.Create overwrites an existing file, and any
    /// error is shown in a dialog.
    /// </summary>
    private void OnLinesOpenButtonClick(object a, EventArgs @as)
    {
        if (saveFileDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        try
        {
            using FileStream f = new(saveFileDialog.FileName, FileMode.Create);
            // First throws when no row owns the sender; the catch below turns that into the error
            // dialog.
            ColumnEditorRow si = editorRows.Where(item => item.GetClearButton() == a).First();
            string text = ((MemoEdit)si.GetEditor()).Text;
            byte[] data = si.GetBytes() is not null && text == GetBlobLength(si.GetBytes().Length)
                ? si.GetBytes()
                : ValueParser.ParseBlob(text);
            f.Write(data, 0, data.Length);
        }
        catch (Exception e)
        {
            MessageDialog f = new(this.ParentForm);
            f.ShowError(e.Message);
        }
    }

    /// <summary>
    /// Loads the whole chosen file as the blob value of the row whose reset-slot button was
    /// clicked, clears its null checkbox and marks the lines view modified so Accept and Cancel
    /// become enabled.
    /// </summary>
    private void OnLinesGetButtonClick(object a, EventArgs @as)
    {
        if (openFileDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        try
        {
            using FileStream f = new(openFileDialog.FileName, FileMode.Open, FileAccess.Read);
            byte[] data = new byte[f.Length];
            // The file length is cast to int, so the whole file must fit in one array.
            f.Read(data, 0, (int) f.Length);
            ColumnEditorRow si = editorRows.Where(item => item.GetResetButton() == a).First();
            SetLinesCheckEdit(si, false);
            SetLinesBlobBE(si, data);
            linesModified = true;
            UpdateEnable();
        }
        catch (Exception e)
        {
            MessageDialog f = new(this.ParentForm);
            f.ShowError(e.Message);
        }
    }

    /// <summary>
    /// a is the editor and b the side length. The square button sits 8 px right of the editor, is
    /// anchored right so it follows a stretching memo, and is registered for removal with the other
    /// line controls.
    /// </summary>
    private SimpleButton CreateStandardButton(BaseEdit a, int b)
    {
        SimpleButton sb = new()
        {
            Font = panelLines.Font,
            Left = a.Left + a.Width + 8, 
            Width = b, 
            Height = b,
            Anchor = AnchorStyles.Right | AnchorStyles.Top,
            Text = string.Empty,
            ImageList = imageCollection
        };
        
        lineControls.Add(sb);
        
        return sb;
    }

    /// <summary>
    /// Runs only for user edits. Typing a value into a column marked null unchecks its null box, so
    /// the typed value is kept on Accept.
    /// </summary>
    private void OnLinesBaseEditValueChanged(object a, EventArgs @as)
    {
        if (updateCounter != 0)
        {
            return;
        }
        
        ColumnEditorRow si = editorRows.Find(item => item.GetEditor() == a);

        if (si.GetCheckBox().Checked)
        {
            SetLinesCheckEdit(si, false);
        }

        linesModified = true;
        UpdateEnable();
    }

    /// <summary>
    /// A user toggle of the null box: checking it resets the editor to its empty default, and
    /// unchecking it only re-enables the save button.
    /// </summary>
    private void OnLinesCheckEditValueChanged(object a, EventArgs @as)
    {
        if (updateCounter != 0)
        {
            return;
        }
        
        ColumnEditorRow si = editorRows.Find(item => item.GetCheckBox() == a);

        SetLinesCheckEdit(si, si.GetCheckBox().Checked);
        
        linesModified = true;
        UpdateEnable();
    }

    /// <summary>
    /// Raises the counter so the Checked assignment below does not re-enter
    /// OnLinesCheckEditValueChanged. While a column is null its save-to-file button is disabled.
    /// </summary>
    private void SetLinesCheckEdit(ColumnEditorRow si, bool val)
    {
        ++updateCounter;
        
        try
        {
            if (si.GetCheckBox().Checked != val)
            {
                si.GetCheckBox().Checked = val;
            }

            if (val)
            {
                SetLinesBaseEdit(si);
            }

            if (si.GetClearButton() is not null)
            {
                si.GetClearButton().Enabled = !val;
            }
        }
        finally
        {
            --updateCounter;
        }
    }

    /// <summary>
    /// Copies the focused row into the lines editors. It needs editorRows built for the current
    /// table, which the callers ensure by running UpdateLines first. With no focused row every
    /// editor is reset to null and disabled.
    /// </summary>
    private void UpdateLinesEditors()
    {
        ++updateCounter;
        try
        {
            DataRow? row = GetCurrentRow();
            if (row is not null)
            {
                int i;
                
                for (i = 1; i < table.Columns.Count; i++)
                {
                    object? value = row[i];
                    bool isNull = value is DBNull;
                    
                    ColumnEditorRow si = editorRows[i - 1];
                    SetLinesCheckEdit(si, isNull);
                    si.GetCheckBox().Enabled = true;
                    si.GetEditor().Enabled = true;
                    if (si.GetResetButton() is not null)
                    {
                        si.GetResetButton().Enabled = editable;
                    }

                    // Null columns keep the reset value set by SetLinesCheckEdit.
                    if (isNull) continue;

                    if (value.GetType() == typeof(byte[]))
                    {
                        SetLinesBlobBE(si, (byte[])value);
                    }
                    else if (value.GetType() == typeof (double))
                    {
                        // Floating and decimal values are shown as CQL literal text, which
                        // ReapplyLinesEdited parses back with the matching ValueParser method.
                        si.GetEditor().EditValue = CqlLiteralFormatter.FormatDouble((double)value);
                    }
                    else if (value.GetType() == typeof (float))
                    {
                        si.GetEditor().EditValue = CqlLiteralFormatter.FormatFloat((float)value);
                    }
                    else if (value.GetType() == typeof (decimal))
                    {
                        si.GetEditor().EditValue = CqlLiteralFormatter.FormatDecimal((decimal)value);
                    }
                    else
                    {
                        si.GetEditor().EditValue = value;
                    }
                }
            }
            else
            {
                SetLinesEnableEdit(false);
            }
        }
        finally
        {
            --updateCounter;
        }

        // Loading a row discards any pending lines edit or add.
        linesModified = false;
        linesAdding = false;
    }

    /// <summary>
    /// Caches the bytes and shows them as a CQL blob literal, or, above 10240 bytes, as a length
    /// placeholder: 100 bytes show in full, 20000 bytes show GetBlobLength(20000). The cache lets
    /// save and apply reuse the bytes while the placeholder is untouched.
    /// </summary>
    private static void SetLinesBlobBE(ColumnEditorRow si, byte[] a)
    {
        si.SetBytes(a);
        si.GetEditor().EditValue = a.Length > 10240 
            ? GetBlobLength(a.Length) 
            : CqlLiteralFormatter.FormatBlob(a);
    }

    /// <summary>
    /// Callers compare editor text with this string to detect an untouched placeholder, so it must
    /// stay deterministic for a given length.
    /// </summary>
    private static string GetBlobLength(int val) => $"{EmbeddedStringTable.GetString(1324697043)}{val}{EmbeddedStringTable.GetString(1324697035)}";

    /// <summary>
    /// Marks every column null, resets its editor and sets the enabled state of all lines controls.
    /// It is used with false when there is no row and with true to start a new row with all columns
    /// null.
    /// </summary>
    private void SetLinesEnableEdit(bool v)
    {
        ++updateCounter;
        
        try
        {
            foreach (ColumnEditorRow si in editorRows)
            {
                SetLinesCheckEdit(si, true);
                SetLinesBaseEdit(si);
                
                si.GetEditor().Enabled = v;
                si.GetCheckBox().Enabled = v;
                if (si.GetResetButton() is not null)
                {
                    si.GetResetButton().Enabled = v;
                }
                if (si.GetClearButton() is not null)
                {
                    si.GetClearButton().Enabled = v;
                }
            }
        }
        finally
        {
            --updateCounter;
        }
    }

    /// <summary>
    /// Clears cached blob bytes and resets the editor by type. SpinEdit and MemoEdit are TextEdit
    /// subclasses in DevExpress, so they are tested before the TextEdit branch. A tagged numeric
    /// TextEdit gets a fixed default text; other TextEdits become empty.
    /// </summary>
    private static void SetLinesBaseEdit(ColumnEditorRow a)
    {
        a.SetBytes(null);
        
        BaseEdit be = a.GetEditor();
        
        if (be is SpinEdit)
        {
            ((SpinEdit) be).Value = 0M;
        }
        else if (be is CheckEdit)
        {
            ((CheckEdit) be).CheckState = CheckState.Indeterminate;
        }
        else if (be is MemoEdit)
        {
            ((MemoEdit) be).Lines = new string[]{};
        }
        else if (be is TextEdit)
        {
            ((TextEdit) be).Text = be.Tag == decimalEditorTag ? EmbeddedStringTable.GetString(1324672438) : string.Empty;
        }
    }

    /// <summary>
    /// Writes the lines editors into a new row when adding, or into the focused row otherwise.
    /// Column 0 is never written. Parse errors propagate to AcceptUpdates, which shows them.
    /// </summary>
    private void ReapplyLinesEdited()
    {
        DataRow row = linesAdding ? table.NewRow() : GetCurrentRow();
        row.BeginEdit();

        for (int i = 1; i < table.Columns.Count; i++)
        {
            ColumnEditorRow si = editorRows[i - 1];

            if (si.GetCheckBox().Checked)
            {
                row[i] = DBNull.Value;
            }
            else if (table.Columns[i].DataType == typeof (byte[]))
            {
                // An untouched length placeholder keeps the cached bytes; edited text is parsed as
                // a blob literal.
                string str = (string)si.GetEditor().EditValue;
                row[i] = si.GetBytes() is not null && str == GetBlobLength(si.GetBytes().Length)
                    ? si.GetBytes() : ValueParser.ParseBlob(str);
            }
            else if (table.Columns[i].DataType == typeof (double))
            {
                row[i] = ValueParser.ParseDouble((string)si.GetEditor().EditValue);
            }
            else if (table.Columns[i].DataType == typeof (float))
            {
                row[i] = ValueParser.ParseFloat((string)si.GetEditor().EditValue);
            }
            else if (table.Columns[i].DataType == typeof (decimal))
            {
                row[i] = ValueParser.ParseDecimal((string)si.GetEditor().EditValue);
            }
            else
            {
                row[i] = si.GetEditor().EditValue;
            }
        }

        // A rejected row is rolled back and the flags stay set, so Accept and Cancel remain
        // available for another try.
        if (!rowEditHandler(row, linesAdding))
        {
            row.CancelEdit();
            row.RejectChanges();
            return;
        }
        
        row.EndEdit();

        // A new row joins the table only after the handler accepted it.
        if (linesAdding)
        {
            table.Rows.Add(row);
        }
        
        // Marks the row unchanged in the DataTable once the handler has accepted it.
        row.AcceptChanges();
        
        linesModified = false;
        linesAdding = false;
    }

    /// <summary>
    /// When not editable, the add, remove, accept and cancel buttons are hidden, not just disabled.
    /// </summary>
    private void SetConnector()
    {
        BarItemVisibility v = editable ? BarItemVisibility.Always : BarItemVisibility.Never;
        buttonAdd.Visibility = v;
        buttonRemove.Visibility = v;
        buttonAccept.Visibility = v;
        buttonCancel.Visibility = v;
    }

    /// <summary>
    /// Recomputes the toolbar. int.MinValue is the grid's invalid row handle, meaning no focused
    /// row. While a row is being edited, navigation, add, remove and view switching are disabled
    /// and only Accept and Cancel are enabled. For example, with 5 rows and handle 0, First and
    /// Prev are off and Next and Last are on; at handle 4 it is the reverse.
    /// </summary>
    private void UpdateEnable()
    {
        int ri = gridView.FocusedRowHandle;
        bool ct = table is not null && ri != int.MinValue;
        
        bool inEdit;
        switch (viewMode)
        {
            case ViewMode.Grid:
                inEdit = ct && (gridView.IsNewItemRow(ri) || gridView.IsEditing);
                break;
            case ViewMode.Lines:
                inEdit = linesModified || linesAdding;
                break;
            default:
                inEdit = false;
                break;
        }

        bool en = !inEdit;
        
        buttonFirst.Enabled = buttonPrev.Enabled = ct && ri != 0 && en;
        buttonNext.Enabled = buttonLast.Enabled = ct && ri < table.Rows.Count - 1 && en;
        buttonAdd.Enabled = table is not null && en;
        buttonRemove.Enabled = ct && en;
        buttonAccept.Enabled = buttonCancel.Enabled = inEdit;
        buttonGridMode.Enabled = buttonLinesMode.Enabled = !inEdit;
    }

    /// <summary>
    /// Maps the focused grid handle to its DataRow through the DataRowView, or returns null when
    /// there is no table or no focused row.
    /// </summary>
    private DataRow? GetCurrentRow()
    {
        int row = gridView.FocusedRowHandle;
        if (table is null || row == int.MinValue)
        {
            return null;
        }
        
        return (gridView.GetRow(row) as DataRowView).Row;
    }

    /// <summary>
    /// Collects the DataRows for the selected handles, skipping handles that give no DataRow. When
    /// nothing usable is selected it falls back to the focused row, so menu actions work on a
    /// single unselected row.
    /// </summary>
    private IList<DataRow> GetSelectedRows()
    {
        List<DataRow> rowsList = new();

        foreach (int i in gridView.GetSelectedRows())
        {
            if (gridView.GetDataRow(i) is { } row)
            {
                rowsList.Add(row);
            }
        }

        if (rowsList.Count == 0 && GetCurrentRow() is { } row2)
        {
            rowsList.Add(row2);
        }

        return rowsList;
    }

    /// <summary>
    /// Switching to Lines builds the panel if it was not built for the current table; the editors
    /// are filled by the caller.
    /// </summary>
    private void UpdateEditMode()
    {
        switch (viewMode)
        {
            case ViewMode.Grid:
                gridControl.Visible = true;
                panelLines.Visible = false;
                break;
            case ViewMode.Lines:
                UpdateLines();
                panelLines.Visible = true;
                gridControl.Visible = false;
                break;
        }
    }

    /// <summary>
    /// Moving focus fires FocusedRowChanged, which refreshes the lines editors and the button
    /// states.
    /// </summary>
    private void ViewFirst(object a, ItemClickEventArgs @as)
    {
        gridView.MoveFirst();
    }

    private void ViewPrev(object a, ItemClickEventArgs @as)
    {
        gridView.MovePrev();
    }

    private void ViewNext(object a, ItemClickEventArgs @as)
    {
        gridView.MoveNext();
    }

    private void ViewLast(object a, ItemClickEventArgs @as)
    {
        gridView.MoveLast();
    }

    /// <summary>
    /// Grid mode removes the whole selection, lines mode only the focused row. After a yes/no
    /// confirmation that reads differently for one row and for a count, the rows go to the remove
    /// handler; this control does not delete them from the table itself.
    /// </summary>
    private void Remove(object a, ItemClickEventArgs @as)
    {
        IList<DataRow> rows;
        
        if (viewMode == ViewMode.Grid)
        {
            rows = GetSelectedRows();
        }
        else
        {
            rows = new List<DataRow>();
            
            DataRow row = GetCurrentRow();
            if (row is not null)
            {
                rows.Add(row);
            }
        }

        if (rows.Count == 0)
        {
            return;
        }

        string s = rows.Count == 1 ? EmbeddedStringTable.GetString(1324696964) : $"{EmbeddedStringTable.GetString(1324735126)}{rows.Count}{EmbeddedStringTable.GetString(1324697006)}";
        
        MessageDialog4 f = new(Form.ActiveForm);
        if (!f.ConfirmYesNo(s))
        {
            return;
        }
        
        rowsRemoveHandler(rows);
        UpdateEnable();
    }

    /// <summary>
    /// In grid mode a new-item row is started. In lines mode every column is reset to null and
    /// enabled, and the flags make Accept create a new row; focusing editorRows[0] requires at
    /// least one data column.
    /// </summary>
    private void AddRowToCurrentMode(object a, ItemClickEventArgs @as)
    {
        switch (viewMode)
        {
            case ViewMode.Grid:
                gridView.AddNewRow();
                break;
            case ViewMode.Lines:
                SetLinesEnableEdit(true);
                linesAdding = true;
                linesModified = true;
                editorRows[0].GetEditor().Focus();
                break;
        }
        
        UpdateEnable();
    }

    /// <summary>
    /// Commits the current edit.
    /// </summary>
    private void AcceptUpdates(object a, ItemClickEventArgs @as)
    {
        switch (viewMode)
        {
            case ViewMode.Grid:
                invalidValue = false;
                // PostEditor can raise InvalidValueException; OnInvalidDataValue then sets
                // invalidValue so the row update below is skipped. UpdateCurrentRow raises
                // ValidateRow, handled by OnValidateRow.
                gridView.PostEditor();
                if (!invalidValue)
                {
                    gridView.UpdateCurrentRow();
                }
                break;
            case ViewMode.Lines:
                try
                {
                    ReapplyLinesEdited();
                }
                catch (Exception e)
                {
                    MessageDialog f = new(null);
                    f.ShowError(e.Message);
                }
                break;
        }
        
        UpdateEnable();
    }

    /// <summary>
    /// Grid mode rolls back the DataRow, closes the editor and cancels the grid row edit. Lines
    /// mode reloads the editors from the focused row, which also clears the lines edit flags.
    /// </summary>
    private void CancelUpdates(object a, ItemClickEventArgs @as)
    {
        switch (viewMode)
        {
            case ViewMode.Grid:
                GetCurrentRow().RejectChanges();
                gridView.HideEditor();
                gridView.CancelUpdateCurrentRow();
                break;
            case ViewMode.Lines:
                UpdateLinesEditors();
                break;
        }
        
        UpdateEnable();
    }

    private void OnEditorHidden(object a, EventArgs @as) => UpdateEnable();

    /// <summary>
    /// Both mode buttons share GroupIndex 10, so DownChanged fires for each of them; only the one
    /// now down acts. Lines mode must be built by UpdateEditMode before UpdateLinesEditors indexes
    /// editorRows.
    /// </summary>
    private void OnEditFormModeChanged(object a, ItemClickEventArgs @as)
    {
        if (buttonGridMode.Down)
        {
            viewMode = ViewMode.Grid;
            UpdateEditMode();
        }
        else if (buttonLinesMode.Down)
        {
            viewMode = ViewMode.Lines;
            UpdateEditMode();
            UpdateLinesEditors();
        }
    }
    
    /// <summary>
    /// Grid row validation is decided by rowEditHandler, with the new-row flag taken from the
    /// focused handle; a valid row closes its editor.
    /// </summary>
    private void OnValidateRow(object? _, ValidateRowEventArgs @as)
    {
        DataRow? row = (@as.Row as DataRowView)?.Row;
        @as.Valid = rowEditHandler(row, gridView.IsNewItemRow(gridView.FocusedRowHandle));
        if (@as.Valid)
        {
            gridView.CloseEditor();
        }
    }

    /// <summary>
    /// NoAction suppresses the grid's built-in invalid-row handling.
    /// </summary>
    private void OnInvalidRow(object a, InvalidRowExceptionEventArgs @as)
    {
        ((ExceptionEventArgs)@as).ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// Shows the grid's error text followed by the rejected value, and suppresses the grid's own
    /// handling so only this message appears.
    /// </summary>
    private void OnInvalidDataValue(object a, InvalidValueExceptionEventArgs @as)
    {
        invalidValue = true;
        MessageDialog f = new(ParentForm);
        f.ShowError($"{((ExceptionEventArgs)@as).ErrorText}{EmbeddedStringTable.GetString(1324696940)}{@as.Value}");
        ((ExceptionEventArgs)@as).ExceptionMode = ExceptionMode.NoAction;
    }

    /// <summary>
    /// Null cells show a fixed text, and byte[] cells show their length between two fixed strings
    /// instead of the bytes, for example the length 16 for a 16-byte value; other values keep the
    /// default text.
    /// </summary>
    private void OnCustomColumnDisplayText(object a, CustomColumnDisplayTextEventArgs @as)
    {
        if (@as.Value is DBNull)
        {
            @as.DisplayText = EmbeddedStringTable.GetString(1324663758);
        }
        else if (@as.Value is byte[])
        {
            @as.DisplayText = $"{EmbeddedStringTable.GetString(1324696898)}{((byte[])@as.Value).Length}{EmbeddedStringTable.GetString(1324673698)}";
        }
    }

    /// <summary>
    /// After the grid commits a row it is marked unchanged in the DataTable.
    /// </summary>
    private void OnRowUpdated(object _, RowObjectEventArgs @as)
    {
        ((@as.Row as DataRowView)?.Row).AcceptChanges();
    }

    /// <summary>
    /// Runs before the context menu opens. It enables and shows items for what lies under the mouse
    /// and the current selection. Paste and the row submenu need SetReadOnly(true). Paste also
    /// needs rows in the shared copy buffer.
    /// </summary>
    private void OnChangeRecord(object a, CancelEventArgs @as)
    {
        // Saved for MenuCopyCellValue, which runs later when the mouse may have moved.
        popupPosition = MousePosition;
        GridHitInfo hitInfo = gridView.CalcHitInfo(gridControl.PointToClient(popupPosition));
        // Copy Cell appears only over a data cell.
        menuCopyCell.Enabled = hitInfo.InRowCell && hitInfo.Column is not null && hitInfo.RowHandle != int.MinValue;
        menuCopyCell.Visibility = VisibilityHelper.ToVisibility(menuCopyCell.Enabled);
        
        int selRowCount = GetSelectedRows().Count;
        menuCopyRows.Enabled = selRowCount > 0;
        menuCopyRows.Visibility = VisibilityHelper.ToVisibility(menuCopyRows.Enabled);
        // Captions switch to a count form for more than one row, for example for 3 selected rows.
        menuCopyRows.Caption = selRowCount > 1
            ? $"{EmbeddedStringTable.GetString(1324696894)}{selRowCount}{EmbeddedStringTable.GetString(1324696874)}" 
            : EmbeddedStringTable.GetString(1324696881);
        
        menuCopyRowsWithHeader.Enabled = selRowCount > 0;
        menuCopyRowsWithHeader.Visibility = VisibilityHelper.ToVisibility(menuCopyRowsWithHeader.Enabled);
        menuCopyRowsWithHeader.Caption = selRowCount > 1
            ? $"{EmbeddedStringTable.GetString(1324696894)}{selRowCount}{EmbeddedStringTable.GetString(1324697341)}"
            : EmbeddedStringTable.GetString(1324696833);
        
        // The buffer is static, so rows copied in another editor instance can be pasted here.
        menuPasteRows.Enabled = enableAdd && copiedRows.Count > 0;
        menuPasteRows.Visibility = VisibilityHelper.ToVisibility(menuPasteRows.Enabled);
        menuPasteRows.Caption = copiedRows.Count > 1 
            ? $"{EmbeddedStringTable.GetString(1324697295)}{copiedRows.Count}{EmbeddedStringTable.GetString(1324697274)}" 
            : EmbeddedStringTable.GetString(1324697311);

        menuSaveRows.Visibility = VisibilityHelper.ToVisibility(enableAdd);
        menuSaveRows.Enabled = enableAdd && selRowCount > 0;
        menuPasteSelectedRows.Enabled = enableAdd && selRowCount > 0;
        menuPasteSelectedRows.Visibility = VisibilityHelper.ToVisibility(enableAdd);
        menuReplaceData.Enabled = enableAdd && selRowCount > 0;
        menuReplaceData.Visibility = VisibilityHelper.ToVisibility(enableAdd);
        subMenuRows.Visibility = VisibilityHelper.ToVisibility(enableAdd);
    }

    /// <summary>
    /// Puts the formatted value of the cell that was under the mouse when the menu opened on the
    /// clipboard. ClearCopy runs first, so copying a cell also empties the row paste buffer.
    /// </summary>
    private void MenuCopyCellValue(object a, ItemClickEventArgs @as)
    {
        ClearCopy();
        
        if (popupPosition == Point.Empty)
        {
            return;
        }
        
        GridHitInfo hitInfo = gridView.CalcHitInfo(gridControl.PointToClient(popupPosition));
        if (!hitInfo.InRowCell || hitInfo.Column is null || hitInfo.RowHandle == int.MinValue)
        {
            return;
        }

        object value = gridView.GetRowCellValue(hitInfo.RowHandle, hitInfo.Column);
        if (value is null)
        {
            return;
        }

        // AbsoluteIndex matches the table column index because the grid columns were created from
        // the table in order.
        DataColumn col = table.Columns[hitInfo.Column.AbsoluteIndex];
        Clipboard.SetText(RowSetConverter.FormatValue(value, col));
    }

    private void MenuCopyRow(object a, ItemClickEventArgs @as)
    {
        CopyOneRow(false);
    }

    private void MenuCopyRow2(object a, ItemClickEventArgs @as)
    {
        CopyOneRow(true);
    }
    
    /// <summary>
    /// Fills both the clipboard, as tab-separated text, and the static typed buffer used by paste.
    /// Column 0 is skipped. For columns id, a, b with the header option and a row (1, x, y) the
    /// text is "a\tb", a newline, then "x\ty".
    /// </summary>
    private void CopyOneRow(bool withHeader)
    {
        ClearCopy();
        
        IList<DataRow> sel = GetSelectedRows();
        if (sel.Count == 0)
        {
            return;
        }
        
        StringBuilder sb = new();

        for (int i = 1; i < table.Columns.Count; ++i)
        {
            copiedColumns.Add(table.Columns[i].ColumnName);
            if (withHeader)
            {
                sb.Append(table.Columns[i].ColumnName);
                if (i != table.Columns.Count - 1)
                {
                    sb.Append('\t');
                }
            }
        }

        foreach (DataRow sr in sel)
        {
            // Separates each row from the header or from the previous row; without a header the
            // first row gets no leading newline.
            if (sb.Length > 0)
            {
                sb.AppendLine();
            }

            List<object> row = new();
            copiedRows.Add(row);

            for (int i = 1; i < table.Columns.Count; ++i)
            {
                row.Add(sr[i]);
                
                sb.Append(RowSetConverter.FormatValue(sr[i], table.Columns[i]));
                if (i != table.Columns.Count - 1)
                {
                    sb.Append('\t');
                }
            }
        }

        Clipboard.SetText(sb.ToString());
    }

    /// <summary>
    /// Hands the selection, or the focused row, to the save handler.
    /// </summary>
    private void SaveRows(object _, ItemClickEventArgs @as)
    {
        IList<DataRow> sel = GetSelectedRows();
        if (sel.Count == 0)
        {
            return;
        }

        rowsSaveHandler(sel);
    }

    /// <summary>
    /// Hands the selection to the paste handler; this is separate from the Paste Rows item, which
    /// inserts from the copy buffer.
    /// </summary>
    private void PasteRows(object _, ItemClickEventArgs @as)
    {
        IList<DataRow> sel = GetSelectedRows();
        if (sel.Count == 0)
        {
            return;
        }
        
        rowsPasteHandler(sel);
    }

    /// <summary>
    /// Hands the selection to the replace handler.
    /// </summary>
    private void ReplaceData(object _, ItemClickEventArgs @as)
    {
        IList<DataRow> sel = GetSelectedRows();
        if (sel.Count == 0)
        {
            return;
        }

        rowsReplaceHandler(sel);
    }

    /// <summary>
    /// Empties the buffers shared by every instance.
    /// </summary>
    private static void ClearCopy()
    {
        copiedColumns.Clear();
        copiedRows.Clear();
    }

    /// <summary>
    /// Sets only enableAdd, which gates the paste and row-submenu items in OnChangeRecord.
    /// </summary>
    public void SetReadOnly(bool a)
    {
        enableAdd = a;
    }

    /// <summary>
    /// The even-row color comes from the accent color under the black theme and is light cyan
    /// otherwise.
    /// </summary>
    public void Initialize()
    {
        var c = ThemedForm.GetCurrentSkin() == ThemeKind.Black
            ? ThemedForm.GetAccentColor()
            : Color.LightCyan;
        gridView.Appearance.EvenRow.BackColor = c;
        gridView.Appearance.EvenRow.BackColor2 = c;
    }

    /// <summary>
    /// Returns the editable flag unchanged.
    /// </summary>
    public bool IsReadOnly() => editable;

    /// <summary>
    /// Stores the editable flag and applies it to the grid options and to the existing lines
    /// editors; editors created later read it at creation.
    /// </summary>
    public void SetMultiSelect(bool value)
    {
        editable = value;
        
        gridView.OptionsBehavior.AllowAddRows = editable ? DefaultBoolean.True : DefaultBoolean.False;
        gridView.OptionsBehavior.AllowDeleteRows = editable ? DefaultBoolean.True : DefaultBoolean.False;
        gridView.OptionsBehavior.Editable = editable;
        gridView.OptionsBehavior.ReadOnly = !editable;

        foreach (ColumnEditorRow si in editorRows)
        {
            si.GetEditor().Properties.ReadOnly = !editable;
            si.GetCheckBox().Properties.ReadOnly = !editable;
            if (si.GetResetButton() is not null)
            {
                si.GetResetButton().Enabled = editable;
            }
        }
        
        SetConnector();
    }

    /// <summary>
    /// Editing is possible only while a table is loaded.
    /// </summary>
    public bool CanEdit() => table != null;

    public INodeSource GetColumns() => columnsSource;

    private void SetColumns(INodeSource value) => columnsSource = value;

    public INodeSource GetRows() => rowsSource;

    private void SetRows(INodeSource value) => rowsSource = value;

    public INodeSource GetGroups() => groupsSource;

    private void SetGroups(INodeSource value) => groupsSource = value;

    /// <summary>
    /// Adds to rowsRemoveHandler, the delegate Remove calls with the confirmed rows.
    /// </summary>
    public void AddCellClickHandler(RowsHandler value) => rowsRemoveHandler = (RowsHandler)Delegate.Combine(rowsRemoveHandler, value);

    public void RemoveCellClickHandler(RowsHandler value) => rowsRemoveHandler = (RowsHandler)Delegate.Remove(rowsRemoveHandler, value);

    /// <summary>
    /// Adds to rowEditHandler, which accepts or rejects edited, new and pasted rows.
    /// </summary>
    public void AddKeyHandler(RowPredicate value) => rowEditHandler = (RowPredicate)Delegate.Combine(rowEditHandler, value);

    public void RemoveKeyHandler(RowPredicate value) => rowEditHandler = (RowPredicate)Delegate.Remove(rowEditHandler, value);

    /// <summary>
    /// Adds to rowsSaveHandler, called by SaveRows.
    /// </summary>
    public void AddRowAddedHandler(RowsHandler value) => rowsSaveHandler = (RowsHandler)Delegate.Combine(rowsSaveHandler, value);

    public void RemoveRowAddedHandler(RowsHandler value) => rowsSaveHandler = (RowsHandler)Delegate.Remove(rowsSaveHandler, value);

    /// <summary>
    /// Adds to rowsPasteHandler, called by PasteRows.
    /// </summary>
    public void AddRowDeletedHandler(RowsHandler value) => rowsPasteHandler = (RowsHandler)Delegate.Combine(rowsPasteHandler, value);

    public void RemoveRowDeletedHandler(RowsHandler value) => rowsPasteHandler = (RowsHandler)Delegate.Remove(rowsPasteHandler, value);

    /// <summary>
    /// Adds to rowsReplaceHandler, called by ReplaceData.
    /// </summary>
    public void AddSelectionChangedHandler(RowsHandler value) => rowsReplaceHandler = (RowsHandler)Delegate.Combine(rowsReplaceHandler, value);

    public void RemoveSelectionChangedHandler(RowsHandler value) => rowsReplaceHandler = (RowsHandler)Delegate.Remove(rowsReplaceHandler, value);

    /// <summary>
    /// Exposes the bar manager that owns this control's bars and popup menu.
    /// </summary>
    internal BarManager GetBarManager() => barManager;

    protected override void Dispose(bool disposing)
    {
        // Disposes the designer components container along with the control.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    
    /// <summary>
    /// Builds the bars, menus, grid and lines panel. Inline handlers: Paste Rows adds one new row
    /// per buffered row, matching columns by name; it stops with an error if no name matches and
    /// stops at the first row rowEditHandler rejects. CalcRowHeight multiplies the base height by
    /// the level of the StateHolder in column 0, capped at 7, so 20 px at level 3 gives 60.
    /// FocusedRowChanged refills the lines editors unless updateCounter is raised.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataTableEditor));
        this.barManager = new DevExpress.XtraBars.BarManager();
        this.barTools = new DevExpress.XtraBars.Bar();
        this.buttonFirst = new DevExpress.XtraBars.BarButtonItem();
        this.buttonPrev = new DevExpress.XtraBars.BarButtonItem();
        this.buttonNext = new DevExpress.XtraBars.BarButtonItem();
        this.buttonLast = new DevExpress.XtraBars.BarButtonItem();
        this.buttonAdd = new DevExpress.XtraBars.BarButtonItem();
        this.buttonRemove = new DevExpress.XtraBars.BarButtonItem();
        this.buttonAccept = new DevExpress.XtraBars.BarButtonItem();
        this.buttonCancel = new DevExpress.XtraBars.BarButtonItem();
        this.buttonCommand = new DevExpress.XtraBars.BarButtonItem();
        this.buttonGridMode = new DevExpress.XtraBars.BarButtonItem();
        this.buttonLinesMode = new DevExpress.XtraBars.BarButtonItem();
        this.barStatus = new DevExpress.XtraBars.Bar();
        this.staticRowCount = new DevExpress.XtraBars.BarStaticItem();
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.imageCollection = new DevExpress.Utils.ImageCollection();
        this.staticInfo = new DevExpress.XtraBars.BarStaticItem();
        this.menuCopyCell = new DevExpress.XtraBars.BarButtonItem();
        this.menuCopyRows = new DevExpress.XtraBars.BarButtonItem();
        this.menuCopyRowsWithHeader = new DevExpress.XtraBars.BarButtonItem();
        this.menuPasteRows = new DevExpress.XtraBars.BarButtonItem();
        this.subMenuRows = new DevExpress.XtraBars.BarSubItem();
        this.menuSaveRows = new DevExpress.XtraBars.BarButtonItem();
        this.menuPasteSelectedRows = new DevExpress.XtraBars.BarButtonItem();
        this.menuReplaceData = new DevExpress.XtraBars.BarButtonItem();
        this.repositoryComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.repositorySpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
        this.repositoryTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.panelMain = new DevExpress.XtraEditors.PanelControl();
        this.gridControl = new DevExpress.XtraGrid.GridControl();
        this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.repositoryMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
        this.repositoryButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        this.panelLines = new System.Windows.Forms.Panel();
        this.popupMenu = new DevExpress.XtraBars.PopupMenu();
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryComboBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositorySpinEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryTextEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
        this.panelMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryMemoEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryButtonEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
        this.SuspendLayout();
        // 
        // barManager
        // 
        this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
        this.barTools,
        this.barStatus});
        this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
        new DevExpress.XtraBars.BarManagerCategory(EmbeddedStringTable.GetString(1324697173), HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157))),
        new DevExpress.XtraBars.BarManagerCategory(EmbeddedStringTable.GetString(1324638480), HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697134))),
        new DevExpress.XtraBars.BarManagerCategory(EmbeddedStringTable.GetString(1324697595), HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697575)))});
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.Form = this;
        this.barManager.Images = this.imageCollection;
        this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
        this.buttonNext,
        this.buttonLast,
        this.buttonPrev,
        this.buttonFirst,
        this.buttonAdd,
        this.buttonRemove,
        this.staticRowCount,
        this.staticInfo,
        this.buttonAccept,
        this.buttonCancel,
        this.buttonCommand,
        this.buttonGridMode,
        this.buttonLinesMode,
        this.menuCopyCell,
        this.menuCopyRows,
        this.menuCopyRowsWithHeader,
        this.menuPasteRows,
        this.subMenuRows,
        this.menuSaveRows,
        this.menuPasteSelectedRows,
        this.menuReplaceData});
        this.barManager.MaxItemId = 32;
        this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
        this.repositoryComboBox,
        this.repositorySpinEdit,
        this.repositoryTextEdit});
        this.barManager.StatusBar = this.barStatus;
        // 
        // barTools
        // 
        this.barTools.BarName = EmbeddedStringTable.GetString(1324697520);
        this.barTools.DockCol = 0;
        this.barTools.DockRow = 0;
        this.barTools.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        this.barTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonFirst),
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonPrev),
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonNext),
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonLast),
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonAdd, true),
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonRemove),
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonAccept, true),
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonCancel),
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonCommand, true),
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonGridMode, true),
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonLinesMode)});
        this.barTools.OptionsBar.AllowQuickCustomization = false;
        this.barTools.OptionsBar.DisableClose = true;
        this.barTools.OptionsBar.DisableCustomization = true;
        this.barTools.OptionsBar.DrawDragBorder = false;
        this.barTools.Text = EmbeddedStringTable.GetString(1324697520);
        // 
        // buttonFirst
        // 
        this.buttonFirst.Caption = EmbeddedStringTable.GetString(1324697506);
        this.buttonFirst.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157));
        this.buttonFirst.Id = 3;
        this.buttonFirst.ImageIndex = 0;
        this.buttonFirst.Name = EmbeddedStringTable.GetString(1324697496);
        this.buttonFirst.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewFirst);
        // 
        // buttonPrev
        // 
        this.buttonPrev.Caption = EmbeddedStringTable.GetString(1324697478);
        this.buttonPrev.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157));
        this.buttonPrev.Id = 2;
        this.buttonPrev.ImageIndex = 1;
        this.buttonPrev.Name = EmbeddedStringTable.GetString(1324653487);
        this.buttonPrev.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewPrev);
        // 
        // buttonNext
        // 
        this.buttonNext.Caption = EmbeddedStringTable.GetString(1324697441);
        this.buttonNext.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157));
        this.buttonNext.Id = 0;
        this.buttonNext.ImageIndex = 2;
        this.buttonNext.Name = EmbeddedStringTable.GetString(1324653450);
        this.buttonNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewNext);
        // 
        // buttonLast
        // 
        this.buttonLast.Caption = EmbeddedStringTable.GetString(1324697428);
        this.buttonLast.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157));
        this.buttonLast.Id = 1;
        this.buttonLast.ImageIndex = 3;
        this.buttonLast.Name = EmbeddedStringTable.GetString(1324697419);
        this.buttonLast.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewLast);
        // 
        // buttonAdd
        // 
        this.buttonAdd.Caption = EmbeddedStringTable.GetString(1324697398);
        this.buttonAdd.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157));
        this.buttonAdd.Id = 6;
        this.buttonAdd.ImageIndex = 4;
        this.buttonAdd.Name = EmbeddedStringTable.GetString(1324697384);
        this.buttonAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddRowToCurrentMode);
        // 
        // buttonRemove
        // 
        this.buttonRemove.Caption = EmbeddedStringTable.GetString(1324697364);
        this.buttonRemove.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157));
        this.buttonRemove.Id = 7;
        this.buttonRemove.ImageIndex = 5;
        this.buttonRemove.Name = EmbeddedStringTable.GetString(1324701939);
        this.buttonRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Remove);
        // 
        // buttonAccept
        // 
        this.buttonAccept.Caption = EmbeddedStringTable.GetString(1324701920);
        this.buttonAccept.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157));
        this.buttonAccept.Id = 19;
        this.buttonAccept.ImageIndex = 8;
        this.buttonAccept.Name = EmbeddedStringTable.GetString(1324704873);
        this.buttonAccept.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AcceptUpdates);
        // 
        // buttonCancel
        // 
        this.buttonCancel.Caption = EmbeddedStringTable.GetString(1324671563);
        this.buttonCancel.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157));
        this.buttonCancel.Id = 20;
        this.buttonCancel.ImageIndex = 9;
        this.buttonCancel.Name = EmbeddedStringTable.GetString(1324701908);
        this.buttonCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CancelUpdates);
        // 
        // buttonCommand
        // 
        this.buttonCommand.Caption = EmbeddedStringTable.GetString(1324726608);
        this.buttonCommand.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157));
        this.buttonCommand.Id = 21;
        this.buttonCommand.ImageIndex = 14;
        this.buttonCommand.Name = EmbeddedStringTable.GetString(1324701893);
        // 
        // buttonGridMode
        // 
        this.buttonGridMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
        this.buttonGridMode.Caption = EmbeddedStringTable.GetString(1324701878);
        this.buttonGridMode.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157));
        this.buttonGridMode.Down = true;
        this.buttonGridMode.GroupIndex = 10;
        this.buttonGridMode.Id = 22;
        this.buttonGridMode.ImageIndex = 16;
        this.buttonGridMode.Name = EmbeddedStringTable.GetString(1324701865);
        this.buttonGridMode.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditFormModeChanged);
        // 
        // buttonLinesMode
        // 
        this.buttonLinesMode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
        this.buttonLinesMode.Caption = EmbeddedStringTable.GetString(1324701851);
        this.buttonLinesMode.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697157));
        this.buttonLinesMode.GroupIndex = 10;
        this.buttonLinesMode.Id = 23;
        this.buttonLinesMode.ImageIndex = 15;
        this.buttonLinesMode.Name = EmbeddedStringTable.GetString(1324701835);
        this.buttonLinesMode.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditFormModeChanged);
        // 
        // barStatus
        // 
        this.barStatus.BarName = EmbeddedStringTable.GetString(1324638480);
        this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
        this.barStatus.DockCol = 0;
        this.barStatus.DockRow = 0;
        this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
        this.barStatus.FloatLocation = new System.Drawing.Point(43, 459);
        this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.staticRowCount)});
        this.barStatus.OptionsBar.AllowQuickCustomization = false;
        this.barStatus.OptionsBar.DisableClose = true;
        this.barStatus.OptionsBar.DisableCustomization = true;
        this.barStatus.OptionsBar.DrawDragBorder = false;
        this.barStatus.OptionsBar.UseWholeRow = true;
        this.barStatus.Text = EmbeddedStringTable.GetString(1324638480);
        // 
        // staticRowCount
        // 
        this.staticRowCount.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
        this.staticRowCount.Caption = EmbeddedStringTable.GetString(1324701818);
        this.staticRowCount.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697134));
        this.staticRowCount.Id = 14;
        this.staticRowCount.Name = EmbeddedStringTable.GetString(1324701776);
        this.staticRowCount.TextAlignment = System.Drawing.StringAlignment.Near;
        this.staticRowCount.Width = 200;
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
        this.barDockControlTop.Size = new System.Drawing.Size(668, 31);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControlBottom.Location = new System.Drawing.Point(0, 311);
        this.barDockControlBottom.Size = new System.Drawing.Size(668, 25);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
        this.barDockControlLeft.Size = new System.Drawing.Size(0, 280);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControlRight.Location = new System.Drawing.Point(668, 31);
        this.barDockControlRight.Size = new System.Drawing.Size(0, 280);
        // 
        // imageCollection
        // 
        this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(EmbeddedStringTable.GetString(1324643287))));
        this.imageCollection.Images.SetKeyName(0, EmbeddedStringTable.GetString(1324701764));
        this.imageCollection.Images.SetKeyName(1, EmbeddedStringTable.GetString(1324701758));
        this.imageCollection.Images.SetKeyName(2, EmbeddedStringTable.GetString(1324701723));
        this.imageCollection.Images.SetKeyName(3, EmbeddedStringTable.GetString(1324702193));
        this.imageCollection.Images.SetKeyName(4, EmbeddedStringTable.GetString(1324702183));
        this.imageCollection.Images.SetKeyName(5, EmbeddedStringTable.GetString(1324702170));
        this.imageCollection.Images.SetKeyName(6, EmbeddedStringTable.GetString(1324702130));
        this.imageCollection.Images.SetKeyName(7, EmbeddedStringTable.GetString(1324640225));
        this.imageCollection.Images.SetKeyName(8, EmbeddedStringTable.GetString(1324640203));
        this.imageCollection.Images.SetKeyName(9, EmbeddedStringTable.GetString(1324640211));
        this.imageCollection.Images.SetKeyName(10, EmbeddedStringTable.GetString(1324702119));
        this.imageCollection.Images.SetKeyName(11, EmbeddedStringTable.GetString(1324702110));
        this.imageCollection.Images.SetKeyName(12, EmbeddedStringTable.GetString(1324702069));
        this.imageCollection.Images.SetKeyName(13, EmbeddedStringTable.GetString(1324702055));
        this.imageCollection.Images.SetKeyName(14, EmbeddedStringTable.GetString(1324702043));
        this.imageCollection.Images.SetKeyName(15, EmbeddedStringTable.GetString(1324702007));
        this.imageCollection.Images.SetKeyName(16, EmbeddedStringTable.GetString(1324701995));
        this.imageCollection.Images.SetKeyName(17, EmbeddedStringTable.GetString(1324640191));
        this.imageCollection.Images.SetKeyName(18, EmbeddedStringTable.GetString(1324640147));
        this.imageCollection.Images.SetKeyName(19, EmbeddedStringTable.GetString(1324643260));
        this.imageCollection.Images.SetKeyName(20, EmbeddedStringTable.GetString(1324701982));
        this.imageCollection.Images.SetKeyName(21, EmbeddedStringTable.GetString(1324702454));
        // 
        // staticInfo
        // 
        this.staticInfo.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
        this.staticInfo.Caption = EmbeddedStringTable.GetString(1324702444);
        this.staticInfo.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697134));
        this.staticInfo.Id = 15;
        this.staticInfo.Name = EmbeddedStringTable.GetString(1324702429);
        this.staticInfo.TextAlignment = System.Drawing.StringAlignment.Near;
        this.staticInfo.Width = 60;
        // 
        // menuCopyCell
        // 
        this.menuCopyCell.Caption = EmbeddedStringTable.GetString(1324702412);
        this.menuCopyCell.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697575));
        this.menuCopyCell.Id = 24;
        this.menuCopyCell.ImageIndex = 19;
        this.menuCopyCell.Name = EmbeddedStringTable.GetString(1324702378);
        this.menuCopyCell.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuCopyCellValue);
        // 
        // menuCopyRows
        // 
        this.menuCopyRows.Caption = EmbeddedStringTable.GetString(1324702345);
        this.menuCopyRows.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697575));
        this.menuCopyRows.Id = 25;
        this.menuCopyRows.ImageIndex = 19;
        this.menuCopyRows.Name = EmbeddedStringTable.GetString(1324702306);
        this.menuCopyRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuCopyRow);
        // 
        // menuCopyRowsWithHeader
        // 
        this.menuCopyRowsWithHeader.Caption = EmbeddedStringTable.GetString(1324702293);
        this.menuCopyRowsWithHeader.CategoryGuid = HiddenText.ToGuid(EmbeddedStringTable.GetString(1324697575));
        this.menuCopyRowsWithHeader.Id = 26;
        this.menuCopyRowsWithHeader.ImageIndex = 19;
        this.menuCopyRowsWithHeader.Name = EmbeddedStringTable.GetString(1324702266);
        this.menuCopyRowsWithHeader.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuCopyRow2);
        // 
        // menuPasteRows
        // 
        this.menuPasteRows.Caption = EmbeddedStringTable.GetString(1324702231);
        this.menuPasteRows.Id = 27;
        this.menuPasteRows.ImageIndex = 21;
        this.menuPasteRows.Name = EmbeddedStringTable.GetString(1324702216);
        this.menuPasteRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler((object a, DevExpress.XtraBars.ItemClickEventArgs @as) =>
        {
            if (copiedColumns.Count == 0 || copiedRows.Count == 0 || rowEditHandler == null)
            {
                return;
            }

            foreach (List<object> or in copiedRows)
            {
                DataRow row = table.NewRow();
                row.BeginEdit();
                
                bool res = false;
                
                for (int i = 0; i < copiedColumns.Count; i++)
                {
                    string name = copiedColumns[i];
                    int n = table.Columns.IndexOf(name);
                    if (n == -1) continue;
                    row[n] = or[i];
                    res = true;
                }

                if (!res)
                {
                    MessageDialog ef = new(this.ParentForm);
                    ef.ShowError(EmbeddedStringTable.GetString(1324697254));
                    return;
                }

                if (!rowEditHandler(row, true))
                {
                    break;
                }
                
                table.Rows.Add(row);
                row.AcceptChanges();
                row.EndEdit();
            }
        });
        // 
        // subMenuRows
        // 
        this.subMenuRows.Caption = EmbeddedStringTable.GetString(1324702714);
        this.subMenuRows.Id = 28;
        this.subMenuRows.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.menuSaveRows),
        new DevExpress.XtraBars.LinkPersistInfo(this.menuPasteSelectedRows),
        new DevExpress.XtraBars.LinkPersistInfo(this.menuReplaceData)});
        this.subMenuRows.Name = EmbeddedStringTable.GetString(1324702703);
        // 
        // menuSaveRows
        // 
        this.menuSaveRows.Caption = EmbeddedStringTable.GetString(1324702686);
        this.menuSaveRows.Id = 29;
        this.menuSaveRows.Name = EmbeddedStringTable.GetString(1324702651);
        this.menuSaveRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveRows);
        // 
        // menuPasteSelectedRows
        // 
        this.menuPasteSelectedRows.Caption = EmbeddedStringTable.GetString(1324702612);
        this.menuPasteSelectedRows.Id = 30;
        this.menuPasteSelectedRows.Name = EmbeddedStringTable.GetString(1324702577);
        this.menuPasteSelectedRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PasteRows);
        // 
        // menuReplaceData
        // 
        this.menuReplaceData.Caption = EmbeddedStringTable.GetString(1324702570);
        this.menuReplaceData.Id = 31;
        this.menuReplaceData.Name = EmbeddedStringTable.GetString(1324702535);
        this.menuReplaceData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ReplaceData);
        // 
        // repositoryComboBox
        // 
        this.repositoryComboBox.AutoHeight = false;
        this.repositoryComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryComboBox.Name = EmbeddedStringTable.GetString(1324653760);
        // 
        // repositorySpinEdit
        // 
        this.repositorySpinEdit.AutoHeight = false;
        this.repositorySpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
        this.repositorySpinEdit.MaxValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.repositorySpinEdit.MinValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.repositorySpinEdit.Name = EmbeddedStringTable.GetString(1324704818);
        // 
        // repositoryTextEdit
        // 
        this.repositoryTextEdit.AutoHeight = false;
        this.repositoryTextEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.repositoryTextEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        this.repositoryTextEdit.Name = EmbeddedStringTable.GetString(1324696288);
        // 
        // panelMain
        // 
        this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.panelMain.Controls.Add(this.gridControl);
        this.panelMain.Controls.Add(this.panelLines);
        this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelMain.Location = new System.Drawing.Point(0, 31);
        this.panelMain.Name = EmbeddedStringTable.GetString(1324702496);
        this.panelMain.Size = new System.Drawing.Size(668, 280);
        this.panelMain.TabIndex = 4;
        // 
        // gridControl
        // 
        this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridControl.Location = new System.Drawing.Point(0, 0);
        this.gridControl.MainView = this.gridView;
        this.gridControl.MenuManager = this.barManager;
        this.gridControl.Name = EmbeddedStringTable.GetString(1324702483);
        this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
        this.repositoryMemoEdit,
        this.repositoryButtonEdit});
        this.gridControl.Size = new System.Drawing.Size(668, 280);
        this.gridControl.TabIndex = 2;
        this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.gridView});
        // 
        // gridView
        // 
        this.gridView.Appearance.EvenRow.BackColor = System.Drawing.Color.LightCyan;
        this.gridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.LightCyan;
        this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
        this.gridView.Appearance.HeaderPanel.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.gridView.Appearance.HeaderPanel.Options.UseFont = true;
        this.gridView.Appearance.Row.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.gridView.Appearance.Row.Options.UseFont = true;
        this.gridView.Appearance.ViewCaption.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324671654), 10F);
        this.gridView.Appearance.ViewCaption.Options.UseFont = true;
        this.gridView.GridControl = this.gridControl;
        this.gridView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleIfExpanded;
        this.gridView.Name = EmbeddedStringTable.GetString(1324702494);
        this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
        this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
        this.gridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
        this.gridView.OptionsBehavior.AutoSelectAllInEditor = false;
        this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
        this.gridView.OptionsBehavior.ReadOnly = true;
        this.gridView.OptionsCustomization.AllowColumnMoving = false;
        this.gridView.OptionsCustomization.AllowFilter = false;
        this.gridView.OptionsCustomization.AllowGroup = false;
        this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
        this.gridView.OptionsCustomization.AllowSort = false;
        this.gridView.OptionsDetail.ShowDetailTabs = false;
        this.gridView.OptionsDetail.SmartDetailExpand = false;
        this.gridView.OptionsFilter.AllowColumnMRUFilterList = false;
        this.gridView.OptionsFilter.AllowFilterEditor = false;
        this.gridView.OptionsFilter.AllowFilterIncrementalSearch = false;
        this.gridView.OptionsFilter.AllowMRUFilterList = false;
        this.gridView.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
        this.gridView.OptionsFind.AllowFindPanel = false;
        this.gridView.OptionsMenu.EnableColumnMenu = false;
        this.gridView.OptionsMenu.EnableFooterMenu = false;
        this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
        this.gridView.OptionsNavigation.AutoFocusNewRow = true;
        this.gridView.OptionsSelection.MultiSelect = true;
        this.gridView.OptionsView.ColumnAutoWidth = false;
        this.gridView.OptionsView.EnableAppearanceEvenRow = true;
        this.gridView.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office;
        this.gridView.OptionsView.ShowDetailButtons = false;
        this.gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
        this.gridView.OptionsView.ShowGroupPanel = false;
        this.gridView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.Default;
        this.gridView.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler((object a, DevExpress.XtraGrid.Views.Grid.RowHeightEventArgs @as) =>
        {
            if (@as.RowHandle == int.MinValue)
            {
                return;
            }
            
            StateHolder tbc = gridView.GetRowCellValue(@as.RowHandle, gridView.Columns[0].FieldName) as StateHolder;
            if (tbc is null)
            {
                return;
            }
            
            if (baseRowHeight <= 0)
            {
                baseRowHeight = Math.Max(@as.RowHeight, 20);
            }
            
            int cnt = tbc.GetLevel();
            cnt = Math.Min(cnt, 7);
            @as.RowHeight = baseRowHeight * cnt;
        });
        this.gridView.HiddenEditor += new System.EventHandler(this.OnEditorHidden);
        this.gridView.ShownEditor += new System.EventHandler((object _, EventArgs _) => UpdateEnable());
        this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler((object a, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs @as) =>
        {
            if (viewMode == ViewMode.Lines && updateCounter == 0)
            {
                UpdateLinesEditors();
            }
            
            UpdateEnable();
        });
        this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.OnInvalidRow);
        this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.OnValidateRow);
        this.gridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnRowUpdated);
        this.gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnCustomColumnDisplayText);
        this.gridView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.OnInvalidDataValue);
        // 
        // repositoryMemoEdit
        // 
        this.repositoryMemoEdit.Name = EmbeddedStringTable.GetString(1324702477);
        this.repositoryMemoEdit.WordWrap = false;
        // 
        // repositoryButtonEdit
        // 
        this.repositoryButtonEdit.AutoHeight = false;
        this.repositoryButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton()});
        this.repositoryButtonEdit.Name = EmbeddedStringTable.GetString(1324702952);
        // 
        // panelLines
        // 
        this.panelLines.AutoScroll = true;
        this.panelLines.BackColor = System.Drawing.SystemColors.Control;
        this.panelLines.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelLines.Location = new System.Drawing.Point(0, 0);
        this.panelLines.Name = EmbeddedStringTable.GetString(1324702915);
        this.panelLines.Size = new System.Drawing.Size(668, 280);
        this.panelLines.TabIndex = 3;
        // 
        // popupMenu
        // 
        this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonAdd),
        new DevExpress.XtraBars.LinkPersistInfo(this.buttonRemove),
        new DevExpress.XtraBars.LinkPersistInfo(this.menuCopyCell, true),
        new DevExpress.XtraBars.LinkPersistInfo(this.menuCopyRows),
        new DevExpress.XtraBars.LinkPersistInfo(this.menuCopyRowsWithHeader),
        new DevExpress.XtraBars.LinkPersistInfo(this.menuPasteRows),
        new DevExpress.XtraBars.LinkPersistInfo(this.subMenuRows, true)});
        this.popupMenu.Manager = this.barManager;
        this.popupMenu.Name = EmbeddedStringTable.GetString(1324702898);
        this.popupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.OnChangeRecord);
        // 
        // saveFileDialog
        // 
        this.saveFileDialog.FileName = EmbeddedStringTable.GetString(1324674842);
        this.saveFileDialog.Filter = HiddenText.ToFilter(EmbeddedStringTable.GetString(1324702881));
        // 
        // openFileDialog
        // 
        this.openFileDialog.FileName = EmbeddedStringTable.GetString(1324702875);
        this.openFileDialog.Filter = HiddenText.ToFilter(EmbeddedStringTable.GetString(1324702881));
        // 
        // DataTableEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panelMain);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324672742), 10F);
        this.Name = EmbeddedStringTable.GetString(1324702833);
        this.Size = new System.Drawing.Size(668, 336);
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryComboBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositorySpinEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryTextEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
        this.panelMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryMemoEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryButtonEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
        this.ResumeLayout(false);

    }
}
