/*
 * Drives a dialog that edits one ItemState through a name field (the top edge), a label field (the
 * bottom edge), a side field and an active toggle. Attach or AttachEditor sets the mode and the
 * state, then shows the dialog, and CanRun copies the state's name and active flag into the
 * fields. Hide rebuilds the state from the fields and commits it through the controller. Every
 * change to the name field re-runs UpdateState, and the state model's stop action writes a
 * formatted query to the writer.
 */
using System;

/// <summary>
/// Dialog presenter with two modes. Attach creates a new worksheet range; AttachEditor edits an
/// existing script.
/// </summary>
internal sealed class EditorPresenter : ActionBase2, IPanelHost2, IViewBase
{
    private ObservableText topEdge;
    private ObservableText bottomEdge;
    private ObservableText sideEdge;
    private BooleanItem activeOption;
    private StateModel state;

    private readonly IDocumentController controller;
    private readonly IBlockStore blockStore;
    private readonly ItemWriter writer;
    private readonly IErrorReporter errorReporter;

    /// <summary>
    /// True while an existing script is being edited; false when a new range is being created in a
    /// workbook.
    /// </summary>
    private bool isAttached;
    private IScriptEditor script;
    private ItemState itemState;
    private IWorkbook workbook;

    public EditorPresenter(IDocumentController controller, IBlockStore blockStore, ItemWriter writer, IErrorReporter errorReporter)
    {
        this.controller = controller ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720444));
        this.blockStore = blockStore ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720425));
        this.writer = writer ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720402));
        this.errorReporter = errorReporter ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720415));

        this.SetTopEdge(new ObservableText());
        // Subscribed once here, so enablement follows the name field for the presenter's whole
        // life.
        this.GetTopEdge().Subscribe(delegate (string _)
        {
            this.UpdateState();
        });
        this.SetBottomEdge(new ObservableText());
        this.SetSideEdge(new ObservableText());
        this.SetToggle(new BooleanItem());
        this.SetState(new StateModel(new StopHandler(this.LogScript)));
    }

    public void Attach(IWorkbook workbook)
    {
        this.workbook = (workbook ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720392)));
        this.script = null;
        this.isAttached = false;
        // The starting name comes from the workbook's worksheet list through MakeUniqueName, given
        // a fixed base string.
        this.itemState = new ItemState(this.workbook.GetWorksheets().MakeUniqueName(EmbeddedStringTable.GetString(1324665277), true));
        this.Show();
    }

    public void AttachEditor(IScriptEditor script)
    {
        this.script = (script ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720885)));
        this.isAttached = true;
        this.itemState = script.GetScript().CreateCopy();
        // Only edit mode clears the label and side fields; Attach leaves whatever they held from
        // an earlier use.
        this.GetBottomEdge().SetValue(string.Empty);
        this.GetSideEdge().SetValue(string.Empty);
        this.Show();
    }

    protected override bool CanRun()
    {
        // Runs before the dialog shows. It copies the name and active flag out of the state, but
        // it does not copy the label back into its field.
        this.GetTopEdge().SetValue(this.itemState.GetName());
        this.GetToggle().SetValue(this.itemState.IsActive());
        this.UpdateState();
        return true;
    }

    public override void Hide()
    {
        // The fields are read first, so the commit below uses what is on screen rather than the
        // state set by Attach or AttachEditor.
        this.ReadInput();
        try
        {
            if (this.isAttached)
            {
                this.controller.MoveRange(this.script, this.itemState);
            }
            else
            {
                IScriptEditor value = this.controller.CreateRange(this.workbook, this.itemState, true);
                if (value != null)
                {
                    this.blockStore.MarkRecord(value, true);
                }
                // In create mode, a binding is added only when the schema policy reports V2020
                // features, the state's name has a column entry, and no range of that name exists
                // yet.
                if (this.workbook.GetSchema().GetPolicy().SupportsV2020Features())
                {
                    ConfigEntry entry = this.workbook.GetColumnRef(this.itemState.GetName());
                    if (entry != null && this.workbook.GetRanges().FindByName(this.itemState.GetName()) == null)
                    {
                        IEditorHost value2 = this.controller.CreateBinding(this.workbook, entry, false);
                        if (value == null)
                        {
                            this.blockStore.MarkRecord(value2, true);
                        }
                    }
                }
            }
            // Close runs only when the commit succeeds; after an exception the error is reported
            // and Close is skipped.
            this.Close();
        }
        catch (Exception ex)
        {
            this.errorReporter.ReportError(ex);
        }
    }

    private void UpdateState()
    {
        // The name is editable only in create mode; both the accept command and the state model
        // need a non-empty name.
        this.GetTopEdge().SetEditable(!this.isAttached);
        this.GetAcceptCommand().SetEnabled(!this.GetTopEdge().IsEmpty());
        this.GetState().SetEnabled(!this.GetTopEdge().IsEmpty());
    }

    private void LogScript()
    {
        // The fields are read first so that the logged query matches the current input. Edit mode
        // formats the query against the existing script.
        this.ReadInput();
        ExpressionFormatter formatter = new ExpressionFormatter();
        string query = this.isAttached ? formatter.FormatWithContext(this.script, this.itemState) : formatter.FormatSource(this.itemState);
        this.writer.Log(query);
    }

    private void ReadInput()
    {
        // The new state is built only from the name, the active flag and the label; the side field
        // is not read.
        ItemState input = new ItemState(this.GetTopEdge().GetValue());
        input.SetActive(this.GetToggle().GetValue());
        input.SetLabel(this.GetBottomEdge().GetValue());
        this.itemState = input;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool IsAttached()
    {
        return this.isAttached;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ObservableText GetTopEdge()
    {
        return this.topEdge;
    }

    private void SetTopEdge(ObservableText text)
    {
        this.topEdge = text;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ObservableText GetBottomEdge()
    {
        return this.bottomEdge;
    }

    private void SetBottomEdge(ObservableText text)
    {
        this.bottomEdge = text;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ObservableText GetSideEdge()
    {
        return this.sideEdge;
    }

    private void SetSideEdge(ObservableText text)
    {
        this.sideEdge = text;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public BooleanItem GetToggle()
    {
        return this.activeOption;
    }

    private void SetToggle(BooleanItem item)
    {
        this.activeOption = item;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public StateModel GetState()
    {
        return this.state;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SetState(StateModel model)
    {
        this.state = model;
    }
}
