/*
 * Presents export options as observable controls: a name text, two check items that act as one
 * either-or choice of kind, a level value, two more flags and a tag list. Attach starts fresh
 * options named uniquely among the workbook's models, while AttachModel edits options taken from
 * an existing model; one of them must run before Show, because CanRun loads the options into the
 * controls. Hide rebuilds options from the controls and passes them to the controller. The cell
 * model is built around ShowQuery, which rebuilds them the same way to log report details.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Edits the export options of a workbook or a document model.
/// </summary>
internal sealed class ExportOptionsPresenter : ActionBase2, IFileSink, IViewBase
{
    private ObservableText nameText;
    private BooleanItem primaryColumn;
    private SingleValueBase range;
    private BooleanItem secondaryColumn;
    private BooleanItem fourthColumn;
    private BooleanItem fifthColumn;
    private readonly StateModel cell;
    private readonly IDocumentController controller;
    private readonly IErrorReporter errorReporter;
    private readonly ItemWriter writer;
    /// <summary>
    /// True after AttachModel and false after Attach; it picks the apply call and the report
    /// builder call, locks the name and is what IsDirty returns.
    /// </summary>
    private bool boundToModel;
    private IDocumentModel model;
    private ExportOptions4 options;
    private IWorkbook workbook;
    /// <summary>
    /// Re-entrancy guard for SelectPrimary while it sets both kind items.
    /// </summary>
    private bool updating;
    /// <summary>
    /// Name and count pairs copied from the options in CanRun and written back by ReadOptions; with
    /// the primary kind off, accepting needs at least one.
    /// </summary>
    private readonly List<NamedCount> tags;

    public ExportOptionsPresenter(IDocumentController controller, IErrorReporter errorReporter, ItemWriter writer)
    {
        this.controller = controller ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720132));
        this.errorReporter = errorReporter ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720625));
        this.writer = writer ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720634));
        SetNameText(new ObservableText());
        // Each change to the name text re-evaluates which controls are enabled.
        GetStatusText().Subscribe(new Callback<string>((string text) =>
        {
            UpdateState();
        }));
        SetPrimaryColumn(new BooleanItem());
        GetPrimaryColumn().Subscribe(new Callback<bool>(OnPrimaryChanged));
        SetSecondaryColumn(new BooleanItem());
        // Checking the secondary item selects the non-primary kind, so the two items stay
        // opposites.
        GetSecondaryColumn().Subscribe(new Callback<bool>((bool value) =>
        {
            SelectPrimary(!value);
        }));
        SetRange(new SingleValueBase());
        SetFourthColumn(new BooleanItem());
        SetFifthColumn(new BooleanItem());
        // UpdateState enables this cell only together with the accept command.
        cell = new StateModel(new StopHandler(ShowQuery));
        tags = new List<NamedCount>();
    }

    /// <summary>
    /// Sets primary to the value and secondary to its opposite. The flag makes the nested calls
    /// from the two subscriptions return at once, so setting one item does not bounce back through
    /// the other. Example: checking secondary calls SelectPrimary(false), leaving primary false and
    /// secondary true.
    /// </summary>
    private void SelectPrimary(bool value)
    {
        if (updating)
        {
            return;
        }
        updating = true;
        try
        {
            GetPrimaryColumn().Assign(value);
            GetSecondaryColumn().Assign(!value);
            UpdateState();
        }
        finally
        {
            updating = false;
        }
    }

    public void Attach(IWorkbook workbook)
    {
        model = null;
        boundToModel = false;
        this.workbook = workbook ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720615));
        // New options get a name made unique among the workbook's existing models.
        options = new ExportOptions4(this.workbook.GetModels().MakeUniqueName(EmbeddedStringTable.GetString(1324677000), true));
        Show();
    }

    public void AttachModel(IDocumentModel model)
    {
        this.model = model ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720592));
        boundToModel = true;
        workbook = model.GetCluster();
        // The options come from GetModel().Duplicate(); Hide hands the edited result to
        // controller.ApplyStyle.
        options = model.GetModel().Duplicate();
        Show();
    }

    protected override bool CanRun()
    {
        GetStatusText().Assign(options.GetName());
        ItemKind kind = options.GetKind();
        // Only the primary and secondary kinds can be edited here; the other listed kinds throw
        // ArgumentException and any undefined value throws ArgumentOutOfRangeException.
        switch (kind)
        {
            case ItemKind.Primary:
                GetPrimaryColumn().Assign(true);
                GetSecondaryColumn().Assign(false);
                break;
            case ItemKind.Secondary:
                GetPrimaryColumn().Assign(false);
                GetSecondaryColumn().Assign(true);
                break;
            case ItemKind.None:
            case ItemKind.Third:
            case ItemKind.Fourth:
            case ItemKind.Fifth:
                throw new ArgumentException(EmbeddedStringTable.GetString(1324720605));
            default:
                throw new ArgumentOutOfRangeException();
        }
        GetRange().Assign(options.GetLevel());
        // Tags are cleared and reloaded, so showing the same presenter again starts from the
        // current options.
        tags.Clear();
        foreach (SnapshotRecord record in options.GetItems())
        {
            tags.Add(new NamedCount(record.GetName(), record.GetCount()));
        }
        GetFourthColumn().Assign(options.GetIsHidden());
        GetFifthColumn().Assign(options.GetIsLocked());
        UpdateState();
        return true;
    }

    /// <summary>
    /// Accepting rebuilds the options from the controls and applies them. On failure the error is
    /// reported and the view stays open, because Close runs only after a successful apply.
    /// </summary>
    public override void Hide()
    {
        // ReadOptions builds a new ExportOptions4 from the controls, so only the name, kind,
        // level, tags and the two flags carry over from what CanRun loaded.
        ReadOptions();
        try
        {
            if (boundToModel)
            {
                controller.ApplyStyle(model, options);
            }
            else
            {
                controller.ApplyFormat(workbook, options, false, true);
            }
            Close();
        }
        catch (Exception exception)
        {
            errorReporter.ReportError(exception);
        }
    }

    private void UpdateState()
    {
        // The name stays fixed while editing an existing model.
        GetStatusText().SetEditable(!boundToModel);
        // The level is editable only for the primary kind.
        GetRange().SetEditable(GetPrimaryColumn().Current());
        // Accept needs a non-empty name and either the primary kind or at least one tag; a named
        // secondary kind with no tags, for example, stays disabled.
        GetAcceptCommand().SetEnabled(!GetStatusText().IsEmpty() && (GetPrimaryColumn().Current() || tags.Count != 0));
        GetCell().SetEnabled(GetAcceptCommand().IsEnabled());
        // The fifth flag depends on the workbook's schema policy; with no workbook it is not
        // editable.
        GetFifthColumn().SetEditable(workbook != null && workbook.GetSchema().GetPolicy().SupportsV6080Features());
        GetFifthColumn().SetVisible(GetFifthColumn().IsEnabled());
    }

    private void ReadOptions()
    {
        options = new ExportOptions4(GetStatusText().Current());
        if (GetPrimaryColumn().Current())
        {
            options.SetKind(ItemKind.Primary);
        }
        else
        {
            options.SetKind(ItemKind.Secondary);
        }
        options.SetLevel(GetRange().Current());
        foreach (NamedCount tag in tags)
        {
            options.GetItems().Add(new SnapshotRecord(tag.GetName(), tag.GetCount()));
        }
        options.SetIsHidden(GetFourthColumn().Current());
        options.SetIsLocked(GetFifthColumn().Current());
    }

    /// <summary>
    /// Replaces the options field with a rebuild from the controls, then logs report details built
    /// from the model when bound, otherwise from the options and the workbook's schema policy.
    /// </summary>
    private void ShowQuery()
    {
        ReadOptions();
        SqlReportBuilder builder = new SqlReportBuilder(true);
        string text = boundToModel ? builder.BuildDetailsFromItem(model, options) : builder.BuildDetails(options, workbook.GetSchema().GetPolicy());
        writer.Log(text);
    }

    public bool IsDirty()
    {
        return boundToModel;
    }

    public ObservableText GetStatusText()
    {
        return nameText;
    }

    private void SetNameText(ObservableText value)
    {
        nameText = value;
    }

    public BooleanItem GetPrimaryColumn()
    {
        return primaryColumn;
    }

    private void SetPrimaryColumn(BooleanItem value)
    {
        primaryColumn = value;
    }

    public SingleValueBase GetRange()
    {
        return range;
    }

    private void SetRange(SingleValueBase value)
    {
        range = value;
    }

    public BooleanItem GetSecondaryColumn()
    {
        return secondaryColumn;
    }

    private void SetSecondaryColumn(BooleanItem value)
    {
        secondaryColumn = value;
    }

    /// <summary>
    /// Returns the internal list itself, so later changes from SetAllTags or CanRun show through
    /// it.
    /// </summary>
    public IEnumerable<NamedCount> GetAllTags()
    {
        return tags;
    }

    /// <summary>
    /// Replaces every tag and re-evaluates the accept state, which depends on the tag count.
    /// </summary>
    public void SetAllTags(IEnumerable<NamedCount> value)
    {
        tags.Clear();
        tags.AddRange(value);
        UpdateState();
    }

    public BooleanItem GetFourthColumn()
    {
        return fourthColumn;
    }

    private void SetFourthColumn(BooleanItem value)
    {
        fourthColumn = value;
    }

    public BooleanItem GetFifthColumn()
    {
        return fifthColumn;
    }

    private void SetFifthColumn(BooleanItem value)
    {
        fifthColumn = value;
    }

    public StateModel GetCell()
    {
        return cell;
    }

    private void OnPrimaryChanged(bool value)
    {
        SelectPrimary(value);
    }
}
