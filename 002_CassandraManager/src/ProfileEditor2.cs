/// <summary>
/// Edits a connection profile held in an ExportOptions3, either a new one created under a parent
/// path (SetQueryText) or one taken from an existing workbook (SetWorkbook). The observable fields
/// mirror the profile: LoadFromOptions fills them when CanRun runs, and SaveToOptions writes them
/// back before every apply, settings or Hide action. Almost every field's subscription calls
/// UpdateState, which turns dependent fields and the primary, secondary and accept commands on or
/// off according to the selected connection kind. Hide saves and validates, then creates or updates
/// the node through the controller and moves the profile's hosts to the front of the controller's
/// alias list.
/// </summary>
internal sealed class ProfileEditor2 : ActionBase2, IQueryEditor, IViewBase
{
	/// <summary>
	/// Its stop handler is ApplyChanges, so it runs a saved and validated apply through
	/// changeApplier; UpdateState sets whether it is enabled.
	/// </summary>
	private readonly IOptionsSet primaryResult;

	/// <summary>
	/// Its stop handler is ApplySettings, which pushes only the options block to settingsSink; it
	/// is enabled only in hosts mode with a complete locked section.
	/// </summary>
	private readonly IOptionsSet secondaryResult;

	/// <summary>
	/// Holds the connection-kind choice between two entries. The first selects ConnectionKind.Hosts
	/// and the second selects ConnectionKind.Cloud in LoadFromOptions, SaveToOptions and
	/// UpdateState.
	/// </summary>
	private readonly ValueSource parameters;

	private readonly ObservableText parameterEditor;

	private readonly SingleValueBase timings;

	private readonly BooleanItem rowItems;

	private readonly ObservableText textEditor;

	private readonly ObservableText outputEditor;

	private readonly BooleanItem snippetItems;

	private readonly BooleanItem completionItems;

	private readonly ObservableText hoverEditor;

	private readonly SingleValueBase syntaxTree;

	/// <summary>
	/// Holds orientation text produced by EnumConverter; SaveToOptions parses it back with
	/// EnumConverter.Parse.
	/// </summary>
	private readonly ValueSource orientationChoice;

	private readonly BooleanItem errorItems;

	private readonly ObservableText errorEditor;

	private readonly SingleValueBase statistics;

	private readonly ObservableText userNameEditor;

	private readonly ObservableText replaceEditor;

	private readonly BooleanItem markerItems;

	private readonly ObservableText gutterEditor;

	private readonly ObservableText scrollEditor;

	/// <summary>
	/// Holds compression codec names; SaveToOptions falls back to CompressionKind.None when the
	/// name does not parse.
	/// </summary>
	private readonly ValueSource watchList;

	private readonly BooleanItem watchItems;

	private readonly ColorControl cursor;

	/// <summary>
	/// These fields are not readonly because the constructor assigns them through private setters.
	/// </summary>
	private BooleanItem lineItems;

	private BooleanItem tokenItems;

	private ObservableText tokenEditor;

	private ObservableText indentEditor;

	private BooleanItem foldItems;

	private ObservableText foldEditor;

	private ObservableText breakpointEditor;

	private readonly IDocumentController controller;

	private readonly IErrorReporter errorReporter;

	private readonly IChangeApplier changeApplier;

	private readonly ISettingsSink settingsSink;

	/// <summary>
	/// The profile being edited; every Load, Save and Validate step reads or writes this object.
	/// </summary>
	private ExportOptions3 editedOptions;

	/// <summary>
	/// True after SetWorkbook and false after SetQueryText; it chooses between UpdateNode and
	/// CreateNode in Hide and controls the name check in ValidateInput.
	/// </summary>
	private bool isEditing;

	private IWorkbook editedBook;

	private string parentPath;

	/// <summary>
	/// Host entries of a hosts profile. Primary is enabled only when it is non-empty, and a locked
	/// profile may hold at most one entry.
	/// </summary>
	private System.Collections.Generic.List<string> history;

	/// <summary>
	/// Raised by OnOrientationChanged; while set, changing the connection kind no longer overwrites
	/// the orientation.
	/// </summary>
	private bool orientationChanged;

	public ProfileEditor2(IDocumentController controller, IErrorReporter errorReporter, IChangeApplier changeApplier, ISettingsSink settingsSink)
	{
		// Each of the four dependencies is required, and a null argument throws
		// ArgumentNullException.
		this.controller = controller ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324724804));
		this.errorReporter = errorReporter ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324724785));
		this.changeApplier = changeApplier ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324724794));
		this.settingsSink = settingsSink ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324724775));
		primaryResult = new StateModel(new StopHandler(ApplyChanges));
		secondaryResult = new StateModel(new StopHandler(ApplySettings));
		history = new System.Collections.Generic.List<string>();
		parentPath = string.Empty;
		// The initial value equals the first entry, so a fresh dialog starts in hosts mode.
		parameters = new ValueSource(EmbeddedStringTable.GetString(1324724752), (System.Collections.Generic.IEnumerable<string>)new string[2]
		{
			EmbeddedStringTable.GetString(1324724752),
			EmbeddedStringTable.GetString(1324725241)
		});
		// When a new profile's kind changes and orientation has not been touched, orientation
		// follows the kind: the second entry gives LocalQuorum and the first gives One.
		GetParameters().Subscribe(new Callback<string>(delegate(string value)
		{
			if (!isEditing && !orientationChanged)
			{
				bool isAlternate = value == EmbeddedStringTable.GetString(1324725241);
				GetResultSource().SetValue(EnumConverter.ToText(isAlternate ? OptionKind.LocalQuorum : OptionKind.One));
				// If SetValue above notifies OnOrientationChanged, that raises the flag; clearing
				// it here keeps the automatic change from counting as a user choice.
				orientationChanged = false;
			}
			UpdateState();
		}));
		parameterEditor = new ObservableText();
		GetParameterEditor().Subscribe(new Callback<string>(OnParameterEditorChanged));
		timings = new SingleValueBase();
		GetTimings().Subscribe(new Callback<int>(delegate
		{
			UpdateState();
		}));
		rowItems = new BooleanItem();
		GetRowItems().Subscribe(new Callback<bool>(OnRowItemsChanged));
		textEditor = new ObservableText();
		GetTextEditor().Subscribe(new Callback<string>(OnTextEditorChanged));
		outputEditor = new ObservableText();
		GetOutputEditor().Subscribe(new Callback<string>(OnOutputEditorChanged));
		// Starts checked and hidden, and no code here reads or changes it afterwards.
		snippetItems = new BooleanItem(true);
		GetSnippetItems().SetVisible(false);
		completionItems = new BooleanItem(false);
		hoverEditor = new ObservableText();
		GetHoverEditor().Subscribe(new Callback<string>(delegate
		{
			UpdateState();
		}));
		watchItems = new BooleanItem();
		// Starting margin value; LoadFromOptions replaces it with the profile's Margin.
		syntaxTree = new SingleValueBase(20);
		orientationChoice = new ValueSource(EnumConverter.ToText(OptionKind.One), EnumConverter.GetTexts());
		GetResultSource().Subscribe(new Callback<string>(OnOrientationChanged));
		cursor = new ColorControl(System.Drawing.SystemColors.WindowText);
		errorItems = new BooleanItem();
		GetErrorItems().Subscribe(new Callback<bool>(OnErrorItemsChanged));
		errorEditor = new ObservableText();
		GetErrorEditor().Subscribe(new Callback<string>(OnErrorEditorChanged));
		statistics = new SingleValueBase();
		GetStatistics().Subscribe(new Callback<int>(OnStatisticsChanged));
		userNameEditor = new ObservableText();
		GetFindEditor().Subscribe(new Callback<string>(delegate
		{
			UpdateState();
		}));
		replaceEditor = new ObservableText();
		GetReplaceEditor().Subscribe(new Callback<string>(OnReplaceEditorChanged));
		markerItems = new BooleanItem();
		GetMarkerItems().Subscribe(new Callback<bool>(OnMarkerItemsChanged));
		gutterEditor = new ObservableText();
		GetGutterEditor().Subscribe(new Callback<string>(OnGutterEditorChanged));
		scrollEditor = new ObservableText();
		SetLineItems(new BooleanItem());
		// Turning line items off also clears the token and fold toggles, so UpdateState then
		// disables their editors and drops their required-field checks.
		GetLineItems().Subscribe(new Callback<bool>(delegate(bool enabled)
		{
			if (!enabled)
			{
				GetTokenItems().SetValue(false);
				GetFoldItems().SetValue(false);
			}
			UpdateState();
		}));
		SetTokenItems(new BooleanItem());
		GetTokenItems().Subscribe(new Callback<bool>(OnTokenItemsChanged));
		SetTokenEditor(new ObservableText());
		GetTokenEditor().Subscribe(new Callback<string>(OnTokenEditorChanged));
		SetIndentEditor(new ObservableText());
		SetFoldItems(new BooleanItem());
		GetFoldItems().Subscribe(new Callback<bool>(OnFoldItemsChanged));
		SetFoldEditor(new ObservableText());
		GetFoldEditor().Subscribe(new Callback<string>(OnFoldEditorChanged));
		SetBreakpointEditor(new ObservableText());
		// Starts with an empty selection; LoadFromOptions sets it from the profile's Justify
		// value.
		watchList = new ValueSource(string.Empty, CompressionCodecs.GetCodecNames());
	}

	/// <summary>
	/// Fields must be loaded before UpdateState runs, or enablement would reflect stale values. The
	/// method never blocks running.
	/// </summary>
	protected override bool CanRun()
	{
		LoadFromOptions();
		UpdateState();
		return true;
	}

	/// <summary>
	/// Committing happens in a fixed order: save fields, validate, write the node, update aliases,
	/// rename, close. Any failure leaves the dialog open.
	/// </summary>
	public override void Hide()
	{
		SaveToOptions();
		// ValidateInput has already reported the problem, so returning keeps the dialog open for
		// correction.
		if (!ValidateInput())
		{
			return;
		}
		try
		{
			if (isEditing)
			{
				controller.UpdateNode(editedBook, editedOptions);
			}
			else
			{
				controller.CreateNode(editedOptions, parentPath);
			}
			// Example: aliases [a, b, c] and tags [c, d] give [c, a, b] after c is moved and [d,
			// c, a, b] after d is inserted. Each host ends up first exactly once, and the last tag
			// ends up in front.
			if (editedOptions.Kind() == ConnectionKind.Hosts)
			{
				foreach (string host in editedOptions.GetTags())
				{
					int index = GetWarnings().IndexOf(host);
					if (index != -1)
					{
						GetWarnings().RemoveAt(index);
					}
					GetWarnings().Insert(0, host);
				}
			}
			controller.RenameItem(string.Empty);
			Close();
		}
		catch (System.Exception ex)
		{
			errorReporter.ReportError(ex);
		}
	}

	/// <summary>
	/// Starts a new profile under the given path with a description made unique among the
	/// controller's nodes; CreateNode receives this path in Hide.
	/// </summary>
	public void SetQueryText(string path)
	{
		parentPath = path;
		editedBook = null;
		isEditing = false;
		ExportOptions3 options = new ExportOptions3();
		options.SetDescription(controller.GetNodes().MakeUniqueName(EmbeddedStringTable.GetString(1324725193), true));
		editedOptions = options;
		Show();
	}

	/// <summary>
	/// Switches to edit mode. editedBook is kept so ValidateInput can compare the original
	/// description and Hide can pass it to UpdateNode.
	/// </summary>
	public void SetWorkbook(IWorkbook book)
	{
		editedBook = book;
		isEditing = true;
		editedOptions = book.GetBook().Copy();
		parentPath = string.Empty;
		Show();
	}

	/// <summary>
	/// Reports edit mode, meaning an existing workbook is being changed rather than a new node
	/// created.
	/// </summary>
	public bool IsRunning()
	{
		return isEditing;
	}

	public IOptionsSet GetPrimaryResult()
	{
		return primaryResult;
	}

	public IOptionsSet GetSecondaryResult()
	{
		return secondaryResult;
	}

	public ValueSource GetParameters()
	{
		return parameters;
	}

	public ObservableText GetParameterEditor()
	{
		return parameterEditor;
	}

	public SingleValueBase GetTimings()
	{
		return timings;
	}

	public BooleanItem GetRowItems()
	{
		return rowItems;
	}

	public ObservableText GetTextEditor()
	{
		return textEditor;
	}

	public ObservableText GetOutputEditor()
	{
		return outputEditor;
	}

	public BooleanItem GetSnippetItems()
	{
		return snippetItems;
	}

	public BooleanItem GetCompletionItems()
	{
		return completionItems;
	}

	public ObservableText GetHoverEditor()
	{
		return hoverEditor;
	}

	public SingleValueBase GetSyntaxTree()
	{
		return syntaxTree;
	}

	public ValueSource GetResultSource()
	{
		return orientationChoice;
	}

	public BooleanItem GetErrorItems()
	{
		return errorItems;
	}

	public ObservableText GetErrorEditor()
	{
		return errorEditor;
	}

	public SingleValueBase GetStatistics()
	{
		return statistics;
	}

	public ObservableText GetFindEditor()
	{
		return userNameEditor;
	}

	public ObservableText GetReplaceEditor()
	{
		return replaceEditor;
	}

	public BooleanItem GetMarkerItems()
	{
		return markerItems;
	}

	public ObservableText GetGutterEditor()
	{
		return gutterEditor;
	}

	public ObservableText GetScrollEditor()
	{
		return scrollEditor;
	}

	public ValueSource GetWatchList()
	{
		return watchList;
	}

	public BooleanItem GetWatchItems()
	{
		return watchItems;
	}

	public ColorControl GetCursor()
	{
		return cursor;
	}

	/// <summary>
	/// Returns the controller's alias list itself, so the inserts and removals in Hide change that
	/// list in place.
	/// </summary>
	public System.Collections.Generic.IList<string> GetWarnings()
	{
		return controller.GetSearchOptions().Aliases();
	}

	public System.Collections.Generic.IReadOnlyList<string> GetHistory()
	{
		return history;
	}

	/// <summary>
	/// Stores a copy of the given items, so later changes to the caller's list do not affect
	/// history; primary enablement depends on its count.
	/// </summary>
	public void SetHistory(System.Collections.Generic.IReadOnlyList<string> items)
	{
		history = new System.Collections.Generic.List<string>(items);
		UpdateState();
	}

	public BooleanItem GetLineItems()
	{
		return lineItems;
	}

	private void SetLineItems(BooleanItem value)
	{
		lineItems = value;
	}

	public BooleanItem GetTokenItems()
	{
		return tokenItems;
	}

	private void SetTokenItems(BooleanItem value)
	{
		tokenItems = value;
	}

	public ObservableText GetTokenEditor()
	{
		return tokenEditor;
	}

	private void SetTokenEditor(ObservableText value)
	{
		tokenEditor = value;
	}

	public ObservableText GetIndentEditor()
	{
		return indentEditor;
	}

	private void SetIndentEditor(ObservableText value)
	{
		indentEditor = value;
	}

	public BooleanItem GetFoldItems()
	{
		return foldItems;
	}

	private void SetFoldItems(BooleanItem value)
	{
		foldItems = value;
	}

	public ObservableText GetFoldEditor()
	{
		return foldEditor;
	}

	private void SetFoldEditor(ObservableText value)
	{
		foldEditor = value;
	}

	public ObservableText GetBreakpointEditor()
	{
		return breakpointEditor;
	}

	private void SetBreakpointEditor(ObservableText value)
	{
		breakpointEditor = value;
	}

	/// <summary>
	/// Saves and validates before applying. Unlike Hide, it neither writes the node nor closes the
	/// dialog.
	/// </summary>
	private void ApplyChanges()
	{
		SaveToOptions();
		if (ValidateInput())
		{
			changeApplier.ApplyChanges(controller, editedOptions);
		}
	}

	/// <summary>
	/// No validation runs here; only the options block of the freshly saved profile is passed on.
	/// </summary>
	private void ApplySettings()
	{
		SaveToOptions();
		settingsSink.Apply(editedOptions.GetOptions());
	}

	/// <summary>
	/// Recomputes enablement from current field values. It runs after nearly every change, so it
	/// must not change any field value, only enabled flags.
	/// </summary>
	private void UpdateState()
	{
		bool isHosts = GetParameters().GetValue() == EmbeddedStringTable.GetString(1324724752);
		GetTextEditor().SetEnabled(GetRowItems().GetValue());
		GetOutputEditor().SetEnabled(GetRowItems().GetValue());
		bool canPrimary;
		bool canSecondary;
		if (isHosts)
		{
			GetErrorItems().SetEnabled(true);
			// Example: hosts mode, history [h1], timings 5, row items off gives canPrimary true;
			// turning row items on with an empty text editor makes it false.
			canPrimary = history.Count != 0 && GetTimings().GetValue() > 0 && (!GetRowItems().GetValue() || !GetTextEditor().IsEmpty());
			// The locked section is complete when label, size above zero and find text are filled,
			// plus gutter text if markers are on or replace text if they are off.
			canSecondary = GetErrorItems().GetValue() && !GetErrorEditor().IsEmpty() && GetStatistics().GetValue() > 0 && !GetFindEditor().IsEmpty() && ((GetMarkerItems().GetValue() && !GetGutterEditor().IsEmpty()) || (!GetMarkerItems().GetValue() && !GetReplaceEditor().IsEmpty()));
			// A checked but incomplete locked section also blocks the primary command, so an apply
			// cannot save half-filled locked settings.
			if (GetErrorItems().GetValue() && !canSecondary)
			{
				canPrimary = false;
			}
			GetErrorEditor().SetEnabled(GetErrorItems().GetValue());
			GetStatistics().SetEnabled(GetErrorItems().GetValue());
			GetFindEditor().SetEnabled(GetErrorItems().GetValue());
			GetReplaceEditor().SetEnabled(GetErrorItems().GetValue() && !GetMarkerItems().GetValue());
			GetMarkerItems().SetEnabled(GetErrorItems().GetValue());
			GetGutterEditor().SetEnabled(GetErrorItems().GetValue() && GetMarkerItems().GetValue());
			// Follows the gutter editor's enabled state and has no subscription of its own, so it
			// never triggers UpdateState.
			GetScrollEditor().SetEnabled(GetGutterEditor().IsEnabled());
			GetLineItems().SetEnabled(true);
			GetTokenItems().SetEnabled(GetLineItems().GetValue());
			GetTokenEditor().SetEnabled(GetTokenItems().GetValue());
			GetIndentEditor().SetEnabled(GetTokenItems().GetValue());
			// A checked token toggle with an empty token editor blocks primary; the fold check
			// below applies the same rule.
			if (GetLineItems().GetValue() && GetTokenItems().GetValue() && GetTokenEditor().IsEmpty())
			{
				canPrimary = false;
			}
			GetFoldItems().SetEnabled(GetLineItems().GetValue());
			GetFoldEditor().SetEnabled(GetFoldItems().GetValue());
			GetBreakpointEditor().SetEnabled(GetFoldItems().GetValue());
			if (GetLineItems().GetValue() && GetFoldItems().GetValue() && GetFoldEditor().IsEmpty())
			{
				canPrimary = false;
			}
		}
		else
		{
			// Locking and line options exist only for hosts, so every related field is disabled
			// here; their values stay as they are until SaveToOptions clears them.
			GetErrorItems().SetEnabled(false);
			GetErrorEditor().SetEnabled(false);
			GetStatistics().SetEnabled(false);
			GetFindEditor().SetEnabled(false);
			GetReplaceEditor().SetEnabled(false);
			GetMarkerItems().SetEnabled(false);
			GetGutterEditor().SetEnabled(false);
			GetScrollEditor().SetEnabled(false);
			GetLineItems().SetEnabled(false);
			GetTokenItems().SetEnabled(false);
			GetTokenEditor().SetEnabled(false);
			GetIndentEditor().SetEnabled(false);
			GetFoldItems().SetEnabled(false);
			GetFoldEditor().SetEnabled(false);
			GetBreakpointEditor().SetEnabled(false);
			canPrimary = !GetParameterEditor().IsEmpty();
			canSecondary = false;
		}
		GetPrimaryResult().SetEnabled(canPrimary);
		GetSecondaryResult().SetEnabled(canSecondary);
		// Accept additionally needs a non-empty description from the hover editor.
		GetAcceptCommand().SetEnabled(canPrimary && !GetHoverEditor().IsEmpty());
	}

	/// <summary>
	/// Turning row items off empties both path fields, so SaveToOptions then writes empty path and
	/// name.
	/// </summary>
	private void UpdatePathFields()
	{
		GetTextEditor().SetEnabled(GetRowItems().GetValue());
		GetOutputEditor().SetEnabled(GetRowItems().GetValue());
		if (!GetRowItems().GetValue())
		{
			GetTextEditor().SetValue(string.Empty);
			GetOutputEditor().SetValue(string.Empty);
		}
		UpdateState();
	}

	/// <summary>
	/// A kind other than Hosts or Cloud leaves the kind choice, history and timings as they were.
	/// </summary>
	private void LoadFromOptions()
	{
		bool isHosts = false;
		bool allowSecurity = false;
		switch (editedOptions.Kind())
		{
		case ConnectionKind.Hosts:
			isHosts = true;
			allowSecurity = true;
			GetParameters().SetValue(EmbeddedStringTable.GetString(1324724752));
			history = new System.Collections.Generic.List<string>(editedOptions.GetTags());
			GetTimings().SetValue(editedOptions.GetCount());
			break;
		case ConnectionKind.Cloud:
			GetParameters().SetValue(EmbeddedStringTable.GetString(1324725241));
			GetParameterEditor().SetValue(editedOptions.Title());
			history = new System.Collections.Generic.List<string>();
			break;
		}
		// Path and name are shown only for a ready profile; otherwise the editors are cleared, so
		// stale text from an earlier profile does not remain.
		GetRowItems().SetValue(editedOptions.IsReady());
		if (editedOptions.IsReady())
		{
			GetTextEditor().SetValue(editedOptions.GetPath());
			GetOutputEditor().SetValue(editedOptions.GetName());
		}
		else
		{
			GetTextEditor().SetValue(string.Empty);
			GetOutputEditor().SetValue(string.Empty);
		}
		GetHoverEditor().SetValue(editedOptions.Description());
		GetWatchItems().SetValue(editedOptions.AllowResize());
		GetCompletionItems().SetValue(editedOptions.Wrap());
		GetSyntaxTree().SetValue(editedOptions.Margin());
		GetResultSource().SetValue(EnumConverter.ToText(editedOptions.Orientation()));
		if (editedOptions.BackgroundColor().HasValue)
		{
			GetCursor().SetValue(editedOptions.BackgroundColor().Value);
		}
		else
		{
			GetCursor().SetEmpty(true);
		}
		// A locked flag counts only for hosts profiles; label and size are loaded even when it is
		// off.
		GetErrorItems().SetValue(isHosts && editedOptions.IsLocked());
		GetErrorEditor().SetValue(editedOptions.GetOptions().Label);
		GetStatistics().SetValue((int)editedOptions.GetOptions().FontSize);
		if (GetErrorItems().GetValue())
		{
			GetFindEditor().SetValue(editedOptions.GetOptions().Path);
			GetReplaceEditor().SetValue(editedOptions.GetOptions().Author);
			GetMarkerItems().SetValue(editedOptions.GetOptions().Enabled);
			GetGutterEditor().SetValue(editedOptions.GetOptions().Comment);
			GetScrollEditor().SetValue(editedOptions.GetOptions().Tag);
		}
		else
		{
			GetFindEditor().SetValue(string.Empty);
			GetReplaceEditor().SetValue(string.Empty);
			GetMarkerItems().SetValue(false);
			GetGutterEditor().SetValue(string.Empty);
			GetScrollEditor().SetValue(string.Empty);
		}
		GetWatchList().SetValue(CompressionCodecs.GetCodecName(editedOptions.Justify()));
		// Line options load only for hosts profiles with Bordered set; otherwise all six related
		// fields are reset.
		GetLineItems().SetValue(allowSecurity && editedOptions.Bordered());
		if (GetLineItems().GetValue())
		{
			GetTokenItems().SetValue(editedOptions.Style().GetIsEnabled());
			GetTokenEditor().SetValue(editedOptions.Style().GetHostName());
			GetIndentEditor().SetValue(editedOptions.Style().GetUserName());
			GetFoldItems().SetValue(editedOptions.Style().GetIsSecure());
			GetFoldEditor().SetValue(editedOptions.Style().GetCertificatePath());
			GetBreakpointEditor().SetValue(editedOptions.Style().GetKeyPassword());
		}
		else
		{
			GetTokenItems().SetValue(false);
			GetTokenEditor().SetValue(string.Empty);
			GetIndentEditor().SetValue(string.Empty);
			GetFoldItems().SetValue(false);
			GetFoldEditor().SetValue(string.Empty);
			GetBreakpointEditor().SetValue(string.Empty);
		}
	}

	/// <summary>
	/// A kind value matching neither entry leaves the stored kind, tags, count and title unchanged.
	/// </summary>
	private void SaveToOptions()
	{
		bool isHosts = false;
		bool allowSecurity = false;
		string kind = GetParameters().GetValue();
		if (kind == EmbeddedStringTable.GetString(1324724752))
		{
			isHosts = true;
			allowSecurity = true;
			editedOptions.SetKind(ConnectionKind.Hosts);
			editedOptions.SetTags(new System.Collections.Generic.List<string>(history));
			editedOptions.SetCount(GetTimings().GetValue());
		}
		else if (kind == EmbeddedStringTable.GetString(1324725241))
		{
			editedOptions.SetKind(ConnectionKind.Cloud);
			editedOptions.SetTitle(GetParameterEditor().GetValue());
		}
		editedOptions.SetReady(GetRowItems().GetValue());
		// Border display is set on for every saved profile, whatever the fields say.
		editedOptions.SetShowBorder(true);
		if (GetRowItems().GetValue())
		{
			editedOptions.SetPath(GetTextEditor().GetValue());
			editedOptions.SetName(GetOutputEditor().GetValue());
		}
		else
		{
			editedOptions.SetPath(string.Empty);
			editedOptions.SetName(string.Empty);
		}
		editedOptions.SetDescription(GetHoverEditor().GetValue());
		editedOptions.SetAllowResize(GetWatchItems().GetValue());
		editedOptions.SetWrap(GetCompletionItems().GetValue());
		editedOptions.SetMargin(GetSyntaxTree().GetValue());
		editedOptions.SetOrientation(EnumConverter.Parse(GetResultSource().GetValue()));
		System.Drawing.Color? backgroundColor = null;
		if (!GetCursor().IsEmpty())
		{
			backgroundColor = GetCursor().GetValue();
		}
		editedOptions.SetBackgroundColor(backgroundColor);
		// Example: a cloud profile with the error toggle checked still saves unlocked, because
		// isHosts is false.
		editedOptions.SetLocked(isHosts && GetErrorItems().GetValue());
		if (editedOptions.IsLocked())
		{
			editedOptions.GetOptions().Label = GetErrorEditor().GetValue();
			editedOptions.GetOptions().FontSize = (uint)GetStatistics().GetValue();
			editedOptions.GetOptions().Path = GetFindEditor().GetValue();
			editedOptions.GetOptions().Enabled = GetMarkerItems().GetValue();
			// Markers choose between author and comment: the one not in use is cleared. Tag is
			// written only with markers on, so otherwise it keeps its earlier value.
			if (!GetMarkerItems().GetValue())
			{
				editedOptions.GetOptions().Author = GetReplaceEditor().GetValue();
				editedOptions.GetOptions().Comment = string.Empty;
			}
			else
			{
				editedOptions.GetOptions().Author = string.Empty;
				editedOptions.GetOptions().Comment = GetGutterEditor().GetValue();
				editedOptions.GetOptions().Tag = GetScrollEditor().GetValue();
			}
		}
		else
		{
			// Unlocking clears path, author, enabled and comment, but keeps label, font size and
			// tag.
			editedOptions.GetOptions().Path = string.Empty;
			editedOptions.GetOptions().Author = string.Empty;
			editedOptions.GetOptions().Enabled = false;
			editedOptions.GetOptions().Comment = string.Empty;
		}
		editedOptions.SetJustify(CompressionCodecs.ParseCodec(GetWatchList().GetValue(), CompressionKind.None));
		editedOptions.SetBordered(allowSecurity && GetLineItems().GetValue());
		if (editedOptions.Bordered())
		{
			editedOptions.Style().SetIsEnabled(GetTokenItems().GetValue());
			editedOptions.Style().SetHostName(GetTokenEditor().GetValue());
			editedOptions.Style().SetUserName(GetIndentEditor().GetValue());
			editedOptions.Style().SetIsSecure(GetFoldItems().GetValue());
			editedOptions.Style().SetCertificatePath(GetFoldEditor().GetValue());
			editedOptions.Style().SetKeyPassword(GetBreakpointEditor().GetValue());
			// Returning here skips the reset below, which runs only when line options are off.
			return;
		}
		editedOptions.Style().SetIsEnabled(false);
		editedOptions.Style().SetHostName(string.Empty);
		editedOptions.Style().SetUserName(string.Empty);
		editedOptions.Style().SetIsSecure(false);
		editedOptions.Style().SetCertificatePath(string.Empty);
		editedOptions.Style().SetKeyPassword(string.Empty);
	}

	/// <summary>
	/// Reports only the first failed check and returns false; Hide and ApplyChanges stop at that
	/// point.
	/// </summary>
	private bool ValidateInput()
	{
		// The name is checked for a new profile or a renamed one. Example: editing a profile named
		// A and keeping A skips the check, so it does not clash with itself.
		if (isEditing && editedOptions.Description() != editedBook.GetBook().Description() || !isEditing)
		{
			if (controller.Exists(editedOptions.Description()))
			{
				errorReporter.ReportError(EmbeddedStringTable.GetString(1324660181) + editedOptions.Description() + EmbeddedStringTable.GetString(1324725179));
				return false;
			}
		}
		// A locked profile may not list more than one host.
		if (GetErrorItems().GetValue() && GetHistory().Count > 1)
		{
			errorReporter.ReportError(EmbeddedStringTable.GetString(1324725139));
			return false;
		}
		// With row items on, an empty output editor is rejected; Apply is called on that editor
		// before returning false.
		if (GetRowItems().GetValue() && GetOutputEditor().IsEmpty())
		{
			errorReporter.ReportError(EmbeddedStringTable.GetString(1324724996));
			GetOutputEditor().Apply();
			return false;
		}
		return true;
	}

	private void OnParameterEditorChanged(string value)
	{
		UpdateState();
	}

	private void OnRowItemsChanged(bool value)
	{
		UpdatePathFields();
	}

	private void OnTextEditorChanged(string value)
	{
		UpdateState();
	}

	private void OnOutputEditorChanged(string value)
	{
		UpdateState();
	}

	/// <summary>
	/// Any orientation change raises the flag, including ones from LoadFromOptions; only the kind
	/// handler clears it again.
	/// </summary>
	private void OnOrientationChanged(string value)
	{
		orientationChanged = true;
	}

	private void OnErrorItemsChanged(bool value)
	{
		UpdateState();
	}

	private void OnErrorEditorChanged(string value)
	{
		UpdateState();
	}

	private void OnStatisticsChanged(int value)
	{
		UpdateState();
	}

	private void OnReplaceEditorChanged(string value)
	{
		UpdateState();
	}

	private void OnMarkerItemsChanged(bool value)
	{
		UpdateState();
	}

	private void OnGutterEditorChanged(string value)
	{
		UpdateState();
	}

	private void OnTokenItemsChanged(bool value)
	{
		UpdateState();
	}

	private void OnTokenEditorChanged(string value)
	{
		UpdateState();
	}

	private void OnFoldItemsChanged(bool value)
	{
		UpdateState();
	}

	private void OnFoldEditorChanged(string value)
	{
		UpdateState();
	}
}
