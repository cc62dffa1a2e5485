using System;
using System.Collections.Generic;

/// <summary>
/// Model of the dialog that edits a name/value pair for a document model. Insert and Remove show
/// it modally and report whether it was accepted; accept is enabled while the name is filled.
/// </summary>
internal sealed class ScanCoordinator : ActionBase2, IFilterSource, IViewBase
{
	private readonly ObservableText messageText;
	private readonly ObservableText labelText;
	private IDocumentModel model;
	private bool dirty;
	private bool accepted;

	public ScanCoordinator()
	{
		messageText = new ObservableText();
		labelText = new ObservableText();
		messageText.Subscribe(new Callback<string>(text => GetAcceptCommand().SetEnabled(IsValid())));
	}

	public bool Insert(IDocumentModel documentModel, bool expanded)
	{
		return Open(documentModel, expanded);
	}

	public bool Remove(IDocumentModel documentModel, bool expanded)
	{
		return Open(documentModel, expanded);
	}

	private bool Open(IDocumentModel documentModel, bool expanded)
	{
		model = documentModel;
		dirty = expanded;
		accepted = false;
		GetAcceptCommand().SetEnabled(IsValid());
		Show();
		return accepted;
	}

	public override void Hide()
	{
		accepted = true;
		Close();
	}

	protected override bool CanRun()
	{
		return true;
	}

	public bool IsDirty()
	{
		return dirty;
	}

	public bool IsValid()
	{
		return !messageText.IsEmpty();
	}

	public ObservableText GetMessageText()
	{
		return messageText;
	}

	public ObservableText GetLabelText()
	{
		return labelText;
	}

	/// <summary>
	/// The names offered for the pair are the keyspace names of the model.
	/// </summary>
	public IEnumerable<string> GetNames()
	{
		return model != null ? model.GetSortedNames(true) : (IEnumerable<string>)new string[0];
	}
}
