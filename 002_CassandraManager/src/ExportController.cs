/*
 * Drives a view that collects a caption, a chosen value and three flags, then turns them into a
 * script through SqlScriptBuilder and passes it to an ItemWriter. Insert and Remove both call
 * Open, differing only in edit mode; Open stores the record and its model, fills the value choices
 * from the model's sorted names and shows the view. Subscriptions set up in the constructor keep
 * the commands enabled only while both inputs are filled, and stop the second and third flags from
 * both being true. The primary options run Dismiss and the secondary options run GenerateScript.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Cassandra;

internal sealed class ExportController : ActionBase2, IFileSource, IViewBase
{
	private readonly IOptionsSet primaryOptions;

	private readonly IOptionsSet secondaryOptions;

	private readonly BooleanItem firstColumn;

	private readonly BooleanItem secondColumn;

	private readonly BooleanItem thirdColumn;

	private readonly ObservableText caption;

	private readonly ValueSource error;

	private bool isNew;

	private bool editing;

	private CanRunHandler closeCallback;

	private readonly ItemWriter writer;

	private readonly IErrorReporter errorReporter;

	private IDocumentModel model;

	private IGridRecord record;

	public ExportController(ItemWriter _reqFactory, IErrorReporter _messagePresenter)
	{
		writer = _reqFactory ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720240));
		errorReporter = _messagePresenter ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720253));
		caption = new ObservableText();
		GetCaption().Subscribe(delegate
		{
			UpdateState();
		});
		error = new ValueSource(string.Empty);
		GetError().Subscribe(OnErrorChanged);
		firstColumn = new BooleanItem();
		secondColumn = new BooleanItem();
		// Second and third columns exclude each other: setting one true clears the other, here and
		// in OnThirdColumnChanged.
		GetSecondColumn().Subscribe(delegate(bool value)
		{
			if (value && GetThirdColumn().Current())
			{
				GetThirdColumn().Assign(false);
			}
		});
		thirdColumn = new BooleanItem();
		GetThirdColumn().Subscribe(OnThirdColumnChanged);
		// The option sets hold these callbacks, and both callbacks rely on Open having set the
		// model, record and close callback.
		primaryOptions = new StateModel(Dismiss);
		secondaryOptions = new StateModel(GenerateScript);
	}

	public void Insert(IGridRecord req, bool createNew, CanRunHandler closeCallback)
	{
		Open(req, false, createNew, closeCallback);
	}

	public void Remove(IGridRecord req, bool createNew, CanRunHandler closeCallback)
	{
		Open(req, true, createNew, closeCallback);
	}

	public override void Hide()
	{
		// Closes only when the callback agrees; Dismiss calls the same callback but ignores its
		// answer.
		if (closeCallback())
		{
			Close();
		}
	}

	private void Dismiss()
	{
		closeCallback();
		GetCaption().Apply();
		GetCaption().RaiseChanged();
	}

	protected override bool CanRun()
	{
		return true;
	}

	protected override void ResetState()
	{
		base.ResetState();
		closeCallback = null;
	}

	private void UpdateState()
	{
		// Example: editing an existing record (editing true, isNew false) disables the caption;
		// every other combination enables it.
		bool enabled = !editing || isNew;
		GetCaption().SetEnabled(enabled);
		// The accept command and both option sets need a non-empty caption and a non-empty chosen
		// value.
		bool hasInput = !GetCaption().IsEmpty() && !GetError().IsEmpty();
		GetAcceptCommand().SetEnabled(hasInput);
		GetPrimaryOptions().SetEnabled(hasInput);
		GetSecondaryOptions().SetEnabled(hasInput);
	}

	private void Open(IGridRecord req, bool editMode, bool createNew, CanRunHandler callback)
	{
		model = req.GetModel();
		record = req;
		editing = editMode;
		isNew = createNew;
		closeCallback = callback;
		// UpdateState below sets the enabled state again from the inputs, so only the visibility
		// chosen here lasts.
		GetPrimaryOptions().SetVisible(!editMode);
		GetPrimaryOptions().SetEnabled(!editMode);
		GetAcceptCommand().SetTitle(editMode ? EmbeddedStringTable.GetString(1324671570) : EmbeddedStringTable.GetString(1324720230));
		var keyspaces = model.GetSortedNames(true);
		GetError().SetValues(keyspaces.ToArray());
		UpdateState();
		Show();
	}

	private void GenerateScript()
	{
		try
		{
			ItemValue item = new ItemValue(GetCaption().Current());
			item.SetValues(GetError().Current(), model.GetTableNodes().GetNames());
			item.SetActive(GetFirstColumn().Current());
			SqlScriptBuilder builder = new SqlScriptBuilder(model.GetOptions());
			// New or inserted items use FormatIndexColumn; editing an existing item uses
			// FormatColumnDescriptor.
			string value = ((!editing || isNew) ? builder.FormatIndexColumn(record, item) : builder.FormatColumnDescriptor(record, item));
			writer.Log(value);
		}
		catch (Exception ex)
		{
			// Any failure, including from the builder or the writer, reaches the error reporter as
			// its message only and is not rethrown.
			errorReporter.ReportError(ex.Message);
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsDirty()
	{
		// Reports the edit mode set by Open, not whether any input changed.
		return editing;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsNew()
	{
		return isNew;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public IOptionsSet GetPrimaryOptions()
	{
		return primaryOptions;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public IOptionsSet GetSecondaryOptions()
	{
		return secondaryOptions;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public BooleanItem GetFirstColumn()
	{
		return firstColumn;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public BooleanItem GetSecondColumn()
	{
		return secondColumn;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public BooleanItem GetThirdColumn()
	{
		return thirdColumn;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public ObservableText GetCaption()
	{
		return caption;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public ValueSource GetError()
	{
		return error;
	}

	private void OnErrorChanged(string value)
	{
		UpdateState();
	}

	private void OnThirdColumnChanged(bool value)
	{
		if (value && GetSecondColumn().Current())
		{
			GetSecondColumn().Assign(false);
		}
	}
}
