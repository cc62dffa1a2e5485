using System;

/// <summary>
/// Links the project editor (first) to the main view (second): every view control is bound to its
/// editor source, and some captions are enabled only when the matching editor flag allows.
/// </summary>
internal sealed class MainPresenter2 : PairBase<IProjectEditor, IMainView>, IPresenter, IResultPair<IProjectEditor, IMainView>
{
	public MainPresenter2(IProjectEditor editor, IMainView view) : base(editor, view)
	{
		// Both checks run after the base constructor has already received the arguments, so a null
		// still reaches the base first.
		if (editor == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660104));
		}
		if (view == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660085));
		}
		// These three handlers are the ones removed when the dialog closes; the other
		// subscriptions below stay attached.
		GetFirst().AddDialogHandler(new ConfirmHandler(OnDialog));
		GetFirst().AddFlagChanged(new FlagChangedHandler(OnFlagChanged));
		GetFirst().AddTextChanged(new TextChangedHandler(OnTextChanged));
		BindingExtensions2.BindTo(GetFirst().GetHeaderSourceA(), GetSecond().GetHeaderA());
		BindingExtensions2.BindTo(GetFirst().GetHeaderSourceB(), GetSecond().GetHeaderB());
		BindingExtensions2.BindTo(GetFirst().GetHeaderSourceD(), GetSecond().GetHeaderD());
		BindingExtensions2.BindTo(GetFirst().GetHeaderSourceC(), GetSecond().GetHeaderC());
		BindingExtensions.Bind(GetFirst().GetStyleSource(), (ControlBinding)GetSecond().GetStyle());
		BindingExtensions.Bind(GetFirst().GetFlagSourceA(), GetSecond().GetFlagA());
		BindingExtensions.Bind(GetFirst().GetFlagSourceB(), GetSecond().GetFlagB());
		BindingExtensions.Bind(GetFirst().GetCaptionSourceA(), (ControlBinding)GetSecond().GetCaptionA());
		BindingExtensions.Bind(GetFirst().GetCaptionB(), (ControlBinding)GetSecond().GetCaptionB());
		// Enabled state is copied once here, not bound, so it only changes again when the view is
		// refreshed on open.
		GetSecond().GetCaptionB().SetEnabled(GetFirst().GetEnabledA());
		BindingExtensions.Bind(GetFirst().GetCaptionC(), (ControlBinding)GetSecond().GetCaptionC());
		GetSecond().GetCaptionC().SetEnabled(GetFirst().GetEnabledB());
		BindingExtensions.Bind(GetFirst().GetFlagSourceC(), GetSecond().GetFlagC());
		BindingExtensions.Bind(GetFirst().GetCaptionSourceD(), (ControlBinding)GetSecond().GetCaptionD());
		BindingExtensions.Bind(GetFirst().GetCaptionE(), (ControlBinding)GetSecond().GetCaptionE());
		GetSecond().GetCaptionE().SetEnabled(GetFirst().GetEnabledA());
		BindingExtensions.Bind(GetFirst().GetCaptionF(), (ControlBinding)GetSecond().GetCaptionF());
		GetSecond().GetCaptionF().SetEnabled(GetFirst().GetEnabledB());
		BindingExtensions.Bind(GetFirst().GetFlagSourceD(), GetSecond().GetFlagD());
		BindingExtensions.Bind(GetFirst().GetFlagSourceE(), GetSecond().GetFlagE());
		BindingExtensions.Bind(GetFirst().GetCaptionSourceG(), (ControlBinding)GetSecond().GetCaptionG());
		BindingExtensions.Bind(GetFirst().GetCaptionSourceH(), (ControlBinding)GetSecond().GetCaptionH());
		GetSecond().GetCaptionH().SetEnabled(GetFirst().GetEnabledC());
		BindingExtensions.Bind(GetFirst().GetCaptionSourceI(), (ControlBinding)GetSecond().GetCaptionI());
		GetSecond().GetCaptionI().SetEnabled(GetFirst().GetEnabledD());
		BindingExtensions.Bind(GetFirst().GetFlagSourceF(), GetSecond().GetFlagF());
		BindingExtensions.Bind(GetFirst().GetCaptionJ(), (ControlBinding)GetSecond().GetCaptionJ());
		GetSecond().GetCaptionJ().SetEnabled(GetFirst().GetEnabledA());
		BindingExtensions.Bind(GetFirst().GetCaptionK(), (ControlBinding)GetSecond().GetCaptionK());
		GetSecond().GetCaptionK().SetEnabled(GetFirst().GetEnabledB());
		BindingExtensions.Bind(GetFirst().GetFlagG(), GetSecond().GetFlagG());
		BindingExtensions.Bind(GetFirst().GetFlagH(), GetSecond().GetFlagH());
		BindingExtensions.Bind(GetFirst().GetFlagI(), GetSecond().GetFlagI());
		BindingExtensions.Bind(GetFirst().GetFlagSourceJ(), GetSecond().GetFlagJ());
		BindingExtensions.Bind(GetFirst().GetCaptionL(), (ControlBinding)GetSecond().GetCaptionL());
		GetSecond().GetCaptionL().SetEnabled(GetFirst().GetEnabledA());
		BindingExtensions.Bind(GetFirst().GetCaptionM(), (ControlBinding)GetSecond().GetCaptionM());
		GetSecond().GetCaptionM().SetEnabled(GetFirst().GetEnabledB());
		BindingExtensions.Bind(GetFirst().GetComboA(), GetSecond().GetComboA());
		BindingExtensions2.BindTo(GetFirst().GetHeaderSourceE(), GetSecond().GetHeaderE());
		GetFirst().AddPathChanged(new PathNotifier(OnPathChanged));
		// Text edited in the view is pushed straight back into the editor.
		GetSecond().AddEdited(new TextNotifier((string text) =>
		{
			GetFirst().SetEditedText(text);
		}));
		GetSecond().AddCancelled(new CancelHandler(OnCancelled));
		GetFirst().AddCleared(new DoneHandler(OnCleared));
		GetFirst().AddLoaded(new DoneHandler(OnLoaded));
		GetSecond().AddChanged(new NodeSelectedHandler(OnNodeSelected));
		// Any edit to a style item makes the editor refresh its style, whatever the item or index.
		GetSecond().GetStyle().AddEditedHandler(new IndexedHandler((IEditedItem item, int index) =>
		{
			GetFirst().RefreshStyle();
		}));
		GetSecond().GetHeaderC().AddSubscriber(new ItemNotifier(OnItemChanged));
	}

	private void OnCleared()
	{
		GetSecond().ClearA();
	}

	private void OnLoaded()
	{
		GetSecond().ClearB();
		GetSecond().SetItems(GetFirst().GetItems());
		GetSecond().SetOptions(GetFirst().GetOptions());
	}

	/// <summary>
	/// Only a mode selection is expected; any other kind throws rather than being ignored.
	/// </summary>
	private void OnNodeSelected(SelectionKind kind)
	{
		if (kind == SelectionKind.Mode)
		{
			GetFirst().SetMode(GetSecond().GetMode());
			return;
		}
		throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324660094));
	}

	/// <summary>
	/// Opened refreshes the view before showing it, so it never appears with stale state; Closed
	/// detaches handlers and then closes the view.
	/// </summary>
	private void OnDialog(Dialog dialog)
	{
		switch (dialog)
		{
		case Dialog.Opened:
			UpdateView();
			GetSecond().Show();
			return;
		case Dialog.Refreshed:
			GetSecond().SetStatus(GetFirst().GetStatus());
			return;
		case Dialog.Updated:
			GetSecond().SetStatus(GetFirst().GetStatus());
			return;
		case Dialog.Closed:
			// A new delegate over the same method and target compares equal, so removal matches
			// the one added in the constructor.
			GetFirst().RemoveDialogHandler(new ConfirmHandler(OnDialog));
			GetFirst().RemoveFlagChanged(new FlagChangedHandler(OnFlagChanged));
			GetFirst().RemoveTextChanged(new TextChangedHandler(OnTextChanged));
			GetSecond().RemoveChanged(new NodeSelectedHandler(OnNodeSelected));
			GetSecond().Close();
			return;
		// Any value not listed throws; Ignored is accepted and does nothing.
		default:
			throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324660075));
		case Dialog.Ignored:
			return;
		}
	}

	private void OnTextChanged(string text)
	{
		GetSecond().SetTextA(text);
	}

	private void OnFlagChanged(string text, bool flag)
	{
		GetSecond().ShowMessage(text, flag);
	}

	/// <summary>
	/// Pulls read-only, mode, status and caption enabled states from the editor; only these
	/// captions are refreshed here.
	/// </summary>
	private void UpdateView()
	{
		GetSecond().SetReadOnly(GetFirst().IsReadOnly());
		GetSecond().SetMode(GetFirst().GetMode());
		GetSecond().SetStatus(GetFirst().GetStatus());
		GetSecond().GetCaptionD().SetEnabled(GetFirst().GetEnabledE());
		GetSecond().GetCaptionA().SetEnabled(GetFirst().GetEnabledE());
		GetSecond().GetCaptionH().SetEnabled(GetFirst().GetEnabledC());
		GetSecond().GetCaptionI().SetEnabled(GetFirst().GetEnabledD());
		GetSecond().GetCaptionG().SetEnabled(GetFirst().GetEnabledE());
	}

	private void ApplyMode()
	{
		GetFirst().SetMode(GetSecond().GetMode());
	}

	private void OnCancelled(string text)
	{
		GetFirst().HandleCancel(text);
	}

	private void OnPathChanged(string path)
	{
		GetSecond().SetCaption(path);
	}

	private void OnItemChanged(INodeSource node)
	{
		ApplyMode();
	}
}
