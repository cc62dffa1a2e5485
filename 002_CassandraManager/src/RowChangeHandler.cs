/*
 * Keeps the controller's sessions, worksheets and ranges in step with change notices about a
 * workbook and an optional document model. Dispatch picks a handler by the notice's kind. Each
 * handler ignores an Added notice whose name already exists or has no backing definition, and on
 * Removed hides the item only once its definition is gone. Worksheet and range notices can each be
 * forwarded once to the other handler when the workbook's schema policy allows it.
 */
using System;

internal sealed class RowChangeHandler
{
    private readonly IDocumentController controller;

    private readonly IDocumentModel model;

    private readonly IWorkbook workbook;

    internal RowChangeHandler(IDocumentController controller, IWorkbook workbook, IDocumentModel model)
    {
        this.controller = controller ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324721147));
        this.workbook = workbook ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324721124));
        // The model may be null; session notices are then ignored.
        this.model = model;
    }

    internal void Dispatch(ConnectionInfo info)
    {
        // Kinds other than these three are ignored.
        switch (info.GetQueryBuilder())
        {
            case BlockKind.Session:
                this.HandleSession(info);
                break;
            case BlockKind.Worksheet:
                this.HandleWorksheet(info);
                break;
            case BlockKind.Range:
                this.HandleRange(info);
                break;
        }
    }

    private void HandleSession(ConnectionInfo info)
    {
        if (this.model == null)
        {
            return;
        }
        switch (info.GetOptions())
        {
            case BlockPosition.Added:
                if (this.model.GetSessionNodes().FindByName(info.GetName()) != null)
                {
                    return;
                }
                ClientOptions options = this.model.LookupSession(info.GetName());
                if (options == null)
                {
                    return;
                }
                this.controller.CreateCursor(this.model, options);
                return;
            case BlockPosition.Removed:
                IGridRecord record = this.model.GetSessionNodes().FindByName(info.GetName());
                if (record == null)
                {
                    return;
                }
                // A session still defined under that name keeps its cursor; only cursors without a
                // session are hidden.
                if (this.model.HasSessionNamed(info.GetName()))
                {
                    return;
                }
                this.controller.SetCursorVisible(record, false);
                return;
        }
    }

    private void HandleWorksheet(ConnectionInfo info)
    {
        // Worksheet changes apply only to a saved workbook, but the forward to ranges below is
        // checked even when the workbook is not saved.
        if (this.workbook.IsSaved())
        {
            switch (info.GetOptions())
            {
                case BlockPosition.Added:
                    if (this.workbook.GetWorksheets().FindByName(info.GetName()) != null)
                    {
                        return;
                    }
                    ItemState state = this.workbook.GetTableName(info.GetName());
                    if (state == null)
                    {
                        return;
                    }
                    this.controller.CreateRange(this.workbook, state, false);
                    break;
                case BlockPosition.Removed:
                    IScriptEditor editor = this.workbook.GetWorksheets().FindByName(info.GetName());
                    if (editor == null)
                    {
                        return;
                    }
                    if (this.workbook.GetTableName(info.GetName()) == null)
                    {
                        this.controller.SetRangeVisible(editor, false);
                    }
                    break;
            }
        }
        // Only a worksheet notice goes on to the ranges, so the two handlers never call each other
        // back.
        if (info.GetQueryBuilder() == BlockKind.Worksheet && this.workbook.GetSchema().GetPolicy().SupportsV2020Features() && this.workbook.GetSchema().GetPolicy().SupportsV3Storage())
        {
            this.HandleRange(info);
        }
    }

    private void HandleRange(ConnectionInfo info)
    {
        // Without V3 storage this returns before the forward below, so a range notice then never
        // reaches the worksheet handler.
        if (!this.workbook.GetSchema().GetPolicy().SupportsV3Storage())
        {
            return;
        }
        switch (info.GetOptions())
        {
            case BlockPosition.Added:
                if (this.workbook.GetRanges().FindByName(info.GetName()) != null)
                {
                    return;
                }
                ConfigEntry entry = this.workbook.GetColumnRef(info.GetName());
                if (entry == null)
                {
                    return;
                }
                this.controller.CreateBinding(this.workbook, entry, false);
                break;
            case BlockPosition.Removed:
                IEditorHost host = this.workbook.GetRanges().FindByName(info.GetName());
                if (host == null)
                {
                    return;
                }
                if (this.workbook.GetColumnRef(info.GetName()) == null)
                {
                    this.controller.SetBindingVisible(host, false);
                }
                break;
        }
        // Example: a saved workbook whose policy supports both features receives a Range notice.
        // The range logic runs, then HandleWorksheet, whose own forward test fails because the
        // kind is Range.
        if (info.GetQueryBuilder() == BlockKind.Range && this.workbook.IsSaved() && this.workbook.GetSchema().GetPolicy().SupportsV2020Features())
        {
            this.HandleWorksheet(info);
        }
    }
}
