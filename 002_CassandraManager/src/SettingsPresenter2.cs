/*
 * Connects an import workspace (GetFirst) with a sheet editor (GetSecond) for a step-by-step
 * wizard. The constructor binds workspace states and option values to editor pages and controls,
 * then subscribes to workspace events that push step, preview rows, columns, sheet names, status
 * and detail text to the editor. The editor's layout changes and column edits flow back into the
 * workspace. Detach releases exactly what the constructor set up, and Synchronize shows the
 * section and layout that match the current workspace state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cassandra;
using FastColoredTextBoxNS;

internal sealed class SettingsPresenter2 : PresenterBase<IWorkspace2, ISheetEditor>, ISettingsPresenter, IPresenter<IWorkspace2, ISheetEditor>, IResultPair<IWorkspace2, ISheetEditor>
{
    public SettingsPresenter2(IWorkspace2 workspace, ISheetEditor editor, IAcceptor acceptor) : base(workspace, editor, acceptor)
    {
        // The four navigation states and the progress source use BindTo and are undone with
        // Refresh in Detach; the fifteen option values use Bind and are undone with Release.
        BindingExtensions2.BindTo(GetFirst().GetCloseState(),
            GetSecond().GetHeaderPage());
        BindingExtensions2.BindTo(GetFirst().GetCancelState(),
            GetSecond().GetFooterPage());
        BindingExtensions2.BindTo(GetFirst().GetContinueState(),
            GetSecond().GetBodyPage());
        BindingExtensions2.BindTo(GetFirst().GetStepBackState(),
            GetSecond().GetSidePage());
        BindingExtensions.Bind(GetFirst().GetFilePath(),
            GetSecond().GetFirstReader());
        BindingExtensions.Bind(GetFirst().GetDelimiterChoices(),
            GetSecond().GetLeftNames());
        BindingExtensions.Bind(GetFirst().GetEncodingChoices(),
            GetSecond().GetRightNames());
        BindingExtensions.Bind(GetFirst().GetQuoteChoices(),
            GetSecond().GetTopNames());
        BindingExtensions.Bind(GetFirst().GetHeaderRowIndex(),
            GetSecond().GetPrimarySource());
        BindingExtensions.Bind(GetFirst().GetHasHeaderRow(),
            GetSecond().GetFirstColumnDef());
        BindingExtensions.Bind(GetFirst().GetSkipRows(),
            GetSecond().GetSecondarySource());
        BindingExtensions.Bind(GetFirst().GetImportEncodingChoices(),
            GetSecond().GetBottomNames());
        BindingExtensions.Bind(GetFirst().GetSourceTable(),
            GetSecond().GetSideNames());
        BindingExtensions.Bind(GetFirst().GetNullText(),
            GetSecond().GetSecondReader());
        BindingExtensions.Bind(GetFirst().GetTrimValues(),
            GetSecond().GetSecondColumnDef());
        BindingExtensions.Bind(GetFirst().GetTableName(),
            GetSecond().GetThirdReader());
        BindingExtensions.Bind(GetFirst().GetSheetName(),
            GetSecond().GetThirdNames());
        BindingExtensions2.BindTo(GetFirst().GetProgressSource(),
            GetSecond().GetDetailPage());
        BindingExtensions.Bind(GetFirst().GetColumnTypeChoices(),
            GetSecond().GetExtraNames());
        BindingExtensions.Bind(GetFirst().GetCreateTable(),
            GetSecond().GetThirdColumnDef());
        // Eight workspace events and two editor events are subscribed here; Detach removes each
        // one, so a handler added here must also be removed there.
        GetFirst().AddStarted(OnStepChanged);
        GetFirst().AddCompleted(OnCompleted);
        GetFirst().AddStatus(OnStatus);
        GetFirst().AddDetail(OnDetail);
        GetFirst().AddConfigChanged(OnSessionSelected);
        GetFirst().AddColumnsChanged(OnColumnsChanged);
        GetFirst().AddClosed(OnSheetsChanged);
        GetFirst().AddPreviewChanged(OnPreviewChanged);
        GetSecond().AddValidator(OnLayoutChanged);
        GetSecond().AddFormatter(OnColumnEdited);
    }

    /// <summary>
    /// Only the section and layout are pushed here; previews, columns and sheet names arrive later
    /// through their events. An unmapped step or file kind throws ArgumentOutOfRangeException from
    /// the converters.
    /// </summary>
    protected override void Synchronize()
    {
        GetSecond().ShowSection(ToImportSection(GetFirst().GetCurrentStep()));
        GetSecond().SetLayout(ToExportFormat2(GetFirst().GetFileKind()));
    }

    protected override void Detach()
    {
        GetFirst().GetCloseState().Refresh();
        GetFirst().GetCancelState().Refresh();
        GetFirst().GetContinueState().Refresh();
        GetFirst().GetStepBackState().Refresh();
        GetFirst().GetFilePath().Release();
        GetFirst().GetDelimiterChoices().Release();
        GetFirst().GetEncodingChoices().Release();
        GetFirst().GetQuoteChoices().Release();
        GetFirst().GetHeaderRowIndex().Release();
        GetFirst().GetHasHeaderRow().Release();
        GetFirst().GetSkipRows().Release();
        GetFirst().GetImportEncodingChoices().Release();
        GetFirst().GetSourceTable().Release();
        GetFirst().GetNullText().Release();
        GetFirst().GetTrimValues().Release();
        GetFirst().GetTableName().Release();
        GetFirst().GetSheetName().Release();
        GetFirst().GetProgressSource().Refresh();
        GetFirst().GetColumnTypeChoices().Release();
        GetFirst().GetCreateTable().Release();
        GetFirst().RemoveStarted(OnStepChanged);
        GetFirst().RemoveCompleted(OnCompleted);
        GetFirst().RemoveStatus(OnStatus);
        GetFirst().RemoveDetail(OnDetail);
        GetFirst().RemoveConfigChanged(OnSessionSelected);
        GetFirst().RemoveColumnsChanged(OnColumnsChanged);
        GetFirst().RemoveClosed(OnSheetsChanged);
        GetFirst().RemovePreviewChanged(OnPreviewChanged);
        GetSecond().RemoveValidator(OnLayoutChanged);
        GetSecond().RemoveFormatter(OnColumnEdited);
    }

    private void OnStepChanged()
    {
        // Each workspace step maps to exactly one editor section, for example FileColumns3 to
        // CollectionOptions.
        var section = ToImportSection(GetFirst().GetCurrentStep());
        GetSecond().ShowSection(section);
    }

    private void OnPreviewChanged()
    {
        GetSecond().SetRows(GetFirst().GetPreviewRows());
    }

    private void OnColumnsChanged()
    {
        GetSecond().SetColumns(ToManifests(GetFirst().GetColumns()));
    }

    private void OnSheetsChanged()
    {
        GetSecond().SetNames(GetFirst().GetSheetNames());
    }

    /// <summary>
    /// Id, context name and description go to the editor in that order; other context data is not
    /// passed.
    /// </summary>
    private void OnSessionSelected(SessionContext context)
    {
        GetSecond().SetRange(context.GetId(), context.GetContextName(), context.GetDescription());
    }

    /// <summary>
    /// Each context becomes one manifest in the same order, so an empty list yields an empty list.
    /// A null list throws from LINQ's Select.
    /// </summary>
    private static List<PackageManifest> ToManifests(IList<SessionContext> contexts)
    {
        return contexts.Select(ToManifest).ToList();

        PackageManifest ToManifest(SessionContext context)
        {
            return new PackageManifest(context.GetId(), context.GetName(), context.GetContextName(), context.GetDescription(), context.GetTags());
        }
    }

    /// <summary>
    /// When the run completes, the editor's filters are cleared.
    /// </summary>
    private void OnCompleted()
    {
        GetSecond().ClearFilters();
    }

    private void OnDetail(string title)
    {
        GetSecond().SetTitle3(title);
    }

    /// <summary>
    /// The isError flag goes to the editor together with the text, so one call sets both the
    /// message and its error state.
    /// </summary>
    private void OnStatus(string text, bool isError)
    {
        GetSecond().SetFlag(text, isError);
    }

    /// <summary>
    /// The layout goes back through ToExportFormat, while Synchronize uses ToExportFormat2 for the
    /// other direction; the two switches must stay exact inverses, or a round trip would change the
    /// format or throw.
    /// </summary>
    private void OnLayoutChanged()
    {
        GetFirst().SetFileKind(ToExportFormat(GetSecond().GetLayout()));
    }

    /// <summary>
    /// Column edits are forwarded as name and value without any check; applying them is left to the
    /// workspace.
    /// </summary>
    private void OnColumnEdited(string column, string value)
    {
        GetFirst().ApplyColumnEdit(column, value);
    }

    /// <summary>
    /// The enum member names differ between the two sides, so the mapping is by position in the
    /// wizard, not by name.
    /// </summary>
    private static ImportSection ToImportSection(ExportSection step)
    {
        switch (step)
        {
            case ExportSection.FileType1:
                return ImportSection.FileType;
            case ExportSection.FileOptions2:
                return ImportSection.FileOptions;
            case ExportSection.FileColumns3:
                return ImportSection.CollectionOptions;
            case ExportSection.ImportOptions4:
                return ImportSection.ImportOptions;
            case ExportSection.Log5:
                return ImportSection.Log;
            default:
                // The out-of-range exception carries the offending step value, so an unmapped step
                // is visible in the error.
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324707415), step, null);
        }
    }

    /// <summary>
    /// Json, Csv and Excel map one to one; any other value throws.
    /// </summary>
    private ExportFormat2 ToExportFormat2(ExportFormat format)
    {
        switch (format)
        {
            case ExportFormat.Json:
                return ExportFormat2.Json;
            case ExportFormat.Csv:
                return ExportFormat2.Csv;
            case ExportFormat.Excel:
                return ExportFormat2.Excel;
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324707392), format, null);
        }
    }

    private ExportFormat ToExportFormat(ExportFormat2 format)
    {
        switch (format)
        {
            case ExportFormat2.Json:
                return ExportFormat.Json;
            case ExportFormat2.Csv:
                return ExportFormat.Csv;
            case ExportFormat2.Excel:
                return ExportFormat.Excel;
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324707405), format, null);
        }
    }
}
