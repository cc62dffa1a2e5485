/// <summary>
/// Edits a ConfigEntry, holding its name, title, read-only flag, required flag and options text, in
/// one of two modes. Attach starts a new entry with a name made unique in the workbook;
/// AttachEditor works on the result of the host's GetEditorState().Duplicate(). CanRun copies the
/// entry into the observable fields. Hide reads the fields back and either moves the existing
/// binding or creates a new one and marks it in the store. The state model calls ShowQuery, which
/// logs query text built from the current fields.
/// </summary>
internal sealed class DocumentEditor : ActionBase2, IPanelHostSink, IViewBase {
   private readonly ObservableText nameText;

   private readonly ObservableText titleText;

   private readonly ObservableText sideText;

   private readonly BooleanItem readOnlyFlag;

   private readonly BooleanItem requiredFlag;

   private readonly ObservableText optionsText;

   private readonly StateModel state;

   private readonly IDocumentController controller;

   private readonly IBlockStore store;

   private readonly ItemWriter writer;

   private readonly IErrorReporter errorReporter;

   private bool isEditing;

   private IEditorHost host;

   private ConfigEntry entry;

   private IWorkbook workbook;

   public DocumentEditor(IDocumentController controller, IBlockStore store, ItemWriter writer, IErrorReporter errorReporter) {
      this.controller = controller ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324720575));
      this.store = store ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324720552));
      this.writer = writer ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324720533));
      this.errorReporter = errorReporter ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324720542));
      nameText = new ObservableText();
      // Only the name field is subscribed; each change re-checks whether the name is editable and
      // whether the accept command is enabled.
      nameText.Subscribe(new Callback<string>(value => UpdateState()));
      titleText = new ObservableText();
      sideText = new ObservableText();
      readOnlyFlag = new BooleanItem();
      requiredFlag = new BooleanItem();
      optionsText = new ObservableText();
      state = new StateModel(new StopHandler(ShowQuery));
   }

   public void Attach(IWorkbook configuration) {
      if (configuration == null) {
         throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324720523));
      }
      // Clearing host and isEditing makes Hide take the create branch and ShowQuery build a select
      // rather than a join.
      host = null;
      isEditing = false;
      workbook = configuration;
      // The default name is passed through MakeUniqueName so the new entry does not collide with
      // an existing range name.
      entry = new ConfigEntry(workbook.GetRanges().MakeUniqueName(EmbeddedStringTable.GetString(1324648717), true));

      Show();
   }

   public void AttachEditor(IEditorHost template) {
      if (template == null) {
         throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324720500));
      }
      host = template;
      isEditing = true;
      entry = template.GetEditorState().Duplicate();
      // Edit mode clears these two fields; create mode keeps whatever they held before.
      GetBottomEdge().SetValue(string.Empty);
      GetSideEdge().SetValue(string.Empty);

      Show();
   }

   /// <summary>
   /// Pushes the entry into the fields, refreshes enablement and always returns true.
   /// </summary>
   protected override bool CanRun() {
      GetLeftEdge().SetValue(entry.GetName());
      GetLeftBorder().SetValue(entry.GetIsReadOnly());
      GetRightBorder().SetValue(entry.GetIsRequired());
      GetTopEdge().SetValue(entry.GetOptions().Serialize(true, 2));
      UpdateState();
      return true;
   }

   /// <summary>
   /// Close runs only after the commit succeeds, so on any error the editor stays open. A
   /// ScriptException is reported as a prefixed message, while any other exception is passed on
   /// whole.
   /// </summary>
   public override void Hide() {
      try {
         ReadFields();
         if (isEditing) {
            controller.MoveBinding(host, entry);
         } else {
            IEditorHost created = controller.CreateBinding(workbook, entry, true);
            store.MarkRecord(created, true);
         }
         Close();
      } catch (ScriptException exception) {
         errorReporter.ReportError(EmbeddedStringTable.GetString(1324720481) + exception.Message);
      } catch (System.Exception exception) {
         errorReporter.ReportError(exception);
      }
   }

   private void UpdateState() {
      // The name is locked in edit mode, and accept is allowed only when the name is non-empty.
      GetLeftEdge().SetEditable(!isEditing);
      GetAcceptCommand().SetEnabled(!GetLeftEdge().IsEmpty());
   }

   private void ReadFields() {
      // Builds a fresh ConfigEntry, so anything on the previous entry that these five setters do
      // not cover is dropped.
      entry = new ConfigEntry(GetLeftEdge().GetValue());
      entry.SetTitle(GetBottomEdge().GetValue());
      entry.SetIsReadOnly(GetLeftBorder().GetValue());
      entry.SetIsRequired(GetRightBorder().GetValue());
      // A parse failure propagates; Hide catches it, but ShowQuery does not catch it here.
      entry.SetOptions(NameValueList.Parse(GetTopEdge().GetValue()));
   }

   private void ShowQuery() {
      ReadFields();
      QueryTextBuilder task = new QueryTextBuilder();
      // Edit mode builds against the existing host; create mode uses the entry alone.
      string connectionString = isEditing ? task.BuildJoin(host, entry) : task.BuildSelect(entry);
      writer.Log(connectionString);
   }

   /// <summary>
   /// True only after AttachEditor; Attach sets it false.
   /// </summary>
   [System.Runtime.CompilerServices.SpecialName]
   public bool IsAttached() {
      return isEditing;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public ObservableText GetLeftEdge() {
      return nameText;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public ObservableText GetBottomEdge() {
      return titleText;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public ObservableText GetSideEdge() {
      return sideText;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public BooleanItem GetLeftBorder() {
      return readOnlyFlag;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public BooleanItem GetRightBorder() {
      return requiredFlag;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public ObservableText GetTopEdge() {
      return optionsText;
   }

   [System.Runtime.CompilerServices.SpecialName]
   public StateModel GetState() {
      return state;
   }
}
