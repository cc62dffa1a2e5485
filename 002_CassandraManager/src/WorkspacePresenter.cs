/*
 * Presenter that pairs a file batch controller with an export view. The constructor binds
 * controller rows, columns, cells and combos to view panels, labels, edits and combos. It also
 * subscribes to controller change events and to the view's filter and sort events, and Detach
 * undoes that same set when the base tears down. Controller changes reach the view as a page
 * index, headers, columns and row descriptors. Filter and sort text from the view flows back to
 * the controller.
 */
using System;
using System.Collections.Generic;

internal sealed class WorkspacePresenter : PresenterBase<IFileBatchController, IExportView>, IWorkspacePresenter, IPresenter<IFileBatchController, IExportView>, IResultPair<IFileBatchController, IExportView>
{
    public WorkspacePresenter(IFileBatchController model, IExportView view, IAcceptor acceptor) : base(model, view, acceptor)
    {
        // Pairings are not in matching order: RowD goes to the first panel and RowC to the second,
        // and later CellD and CellC cross over to EditC and EditD.
        BindingExtensions2.BindTo(GetFirst().GetRowA(), GetSecond().GetThirdPanel());
        BindingExtensions2.BindTo(GetFirst().GetRowB(), GetSecond().GetFourthPanel());
        BindingExtensions2.BindTo(GetFirst().GetRowD(), GetSecond().GetFirstPanel());
        BindingExtensions2.BindTo(GetFirst().GetRowC(), GetSecond().GetSecondPanel());
        BindingExtensions.Bind(GetFirst().GetColumnA(), GetSecond().GetLabelA());
        BindingExtensions.Bind(GetFirst().GetColumnB(), GetSecond().GetLabelB());
        BindingExtensions.Bind(GetFirst().GetColumnC(), GetSecond().GetLabelC());
        BindingExtensions.Bind(GetFirst().GetColumnD(), GetSecond().GetLabelD());
        BindingExtensions.Bind(GetFirst().GetCellG(), GetSecond().GetEditG());
        BindingExtensions.Bind(GetFirst().GetComboB(), GetSecond().GetComboB());
        BindingExtensions.Bind(GetFirst().GetColumnJ(), GetSecond().GetLabelJ());
        BindingExtensions.Bind(GetFirst().GetCellA(), GetSecond().GetEditA());
        BindingExtensions.Bind(GetFirst().GetCellB(), GetSecond().GetEditB());
        BindingExtensions.Bind(GetFirst().GetCellD(), GetSecond().GetEditC());
        BindingExtensions.Bind(GetFirst().GetCellC(), GetSecond().GetEditD());
        BindingExtensions.Bind(GetFirst().GetColumnE(), GetSecond().GetLabelE());
        BindingExtensions.Bind(GetFirst().GetColumnF(), GetSecond().GetLabelF());
        BindingExtensions.Bind(GetFirst().GetCellE(), GetSecond().GetEditE());
        BindingExtensions.Bind(GetFirst().GetColumnG(), GetSecond().GetLabelG());
        BindingExtensions.Bind(GetFirst().GetColumnH(), GetSecond().GetLabelH());
        BindingExtensions.Bind(GetFirst().GetCellF(), GetSecond().GetEditF());
        BindingExtensions.Bind(GetFirst().GetColumnI(), GetSecond().GetLabelI());
        BindingExtensions.Bind(GetFirst().GetComboA(), GetSecond().GetComboA());
        // Detach removes these handlers using new delegates for the same methods, which are equal
        // to these under delegate equality.
        GetFirst().AddRowAdded(new Opener(UpdatePageIndex));
        GetFirst().AddRowChanged(new Opener(UpdateHeaders));
        GetFirst().AddGroupChanged(new LogLinesHandler(OnGroupChanged));
        GetSecond().AddHandlerA(new WarningHandler2(ApplyFilter));
        GetSecond().AddHandlerB(new WarningHandler(ApplySort));
    }

    private void UpdatePageIndex()
    {
        // Maps the current batch stage to a page; a stage with no mapping throws
        // ArgumentOutOfRangeException.
        GetSecond().SetPageIndex(ToPageIndex(GetFirst().GetSummary()));
    }

    private void ApplyFilter(string filter)
    {
        GetFirst().SetFilter(filter);
    }

    private void ApplySort(string sort)
    {
        GetFirst().SetSort(sort);
    }

    protected override void Synchronize()
    {
        // Runs from the base activation before registration and Show, so the view opens on the
        // right page with current columns.
        GetSecond().SetPageIndex(ToPageIndex(GetFirst().GetSummary()));
        GetSecond().SetColumns(GetFirst().GetKeysA(), GetFirst().GetKeysB());
    }

    protected override void Detach()
    {
        // Rows are released with Refresh and the other bound items with Detach; each item bound in
        // the constructor appears here exactly once.
        GetFirst().GetRowA().Refresh();
        GetFirst().GetRowB().Refresh();
        GetFirst().GetRowD().Refresh();
        GetFirst().GetRowC().Refresh();
        GetFirst().GetColumnA().Detach();
        GetFirst().GetColumnB().Detach();
        GetFirst().GetColumnC().Detach();
        GetFirst().GetColumnD().Detach();
        GetFirst().GetCellA().Detach();
        GetFirst().GetCellB().Detach();
        GetFirst().GetCellD().Detach();
        GetFirst().GetCellC().Detach();
        GetFirst().GetColumnE().Detach();
        GetFirst().GetColumnF().Detach();
        GetFirst().GetCellE().Detach();
        GetFirst().GetColumnG().Detach();
        GetFirst().GetColumnH().Detach();
        GetFirst().GetCellF().Detach();
        GetFirst().GetColumnI().Detach();
        GetFirst().GetComboA().Detach();
        GetFirst().GetCellG().Detach();
        GetFirst().GetComboB().Detach();
        GetFirst().GetColumnJ().Detach();
        // Unsubscribes the same five handlers the constructor added.
        GetFirst().RemoveRowAdded(new Opener(UpdatePageIndex));
        GetFirst().RemoveRowChanged(new Opener(UpdateHeaders));
        GetFirst().RemoveGroupChanged(new LogLinesHandler(OnGroupChanged));
        GetSecond().RemoveHandlerA(new WarningHandler2(ApplyFilter));
        GetSecond().RemoveHandlerB(new WarningHandler(ApplySort));
    }

    private void UpdateHeaders()
    {
        // Only the second key set is passed here; SetColumns in Synchronize passes both.
        GetSecond().SetHeaders(GetFirst().GetKeysB());
    }

    private IEnumerable<ColumnDescriptor> ToColumnDescriptors(IEnumerable<SelectionInfo> selections)
    {
        // Builds a List, so the view gets a filled collection rather than the incoming sequence.
        List<ColumnDescriptor> descriptors = new List<ColumnDescriptor>();

        foreach (SelectionInfo selection in selections)
            descriptors.Add(ToColumnDescriptor(selection));

        return descriptors;
    }

    private static ColumnDescriptor ToColumnDescriptor(SelectionInfo selection)
    {
        // The checks run in a fixed order and the first true one wins. For example, a selection
        // that is both flagged and has a range becomes an enabled descriptor, and its range is
        // ignored.
        if (selection.IsFlagged())
            return ColumnDescriptor.OfEnabled(selection.GetPath());

        if (selection.HasRange())
            return ColumnDescriptor.OfRange(selection.GetName(), selection.GetLength(), selection.GetOffset());

        if (selection.IsLocked())
            return ColumnDescriptor.OfTagged(selection.GetName(), selection.GetLabel());

        if (selection.IsRecursive())
            return ColumnDescriptor.OfFlagged(selection.GetPath());

        // Fallback when none of the four checks hold: a plain descriptor built from the path
        // alone.
        return ColumnDescriptor.Of(selection.GetPath());
    }

    private static PageIndex ToPageIndex(BatchStage kind)
    {
        // Example: the Options stage selects the ToCsv page.
        switch (kind)
        {
            case BatchStage.Tables:
                return PageIndex.Import;
            case BatchStage.Target:
                return PageIndex.Export;
            case BatchStage.Options:
                return PageIndex.ToCsv;
            case BatchStage.Running:
                return PageIndex.Task;

            default:
                // Any stage without a case fails here rather than getting a default page.
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324707434));
        }
    }

    private void OnGroupChanged(IEnumerable<SelectionInfo> selections)
    {
        GetSecond().SetRows(ToColumnDescriptors(selections));
    }
}
#pragma warning restore CS1591
