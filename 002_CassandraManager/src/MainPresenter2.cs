/*
 * Coordinates a project editor and a report view for one dialog session. The constructor
 * subscribes to editor events, binds each editor setting to a view control, seeds caption item
 * lists, and hooks view events that write choices back into the editor. OnDialog then drives the
 * session: Opened refreshes and shows the view, Refreshed and Updated reload the current step, and
 * Closed removes three editor handlers and the view's selection handler before refreshing the
 * view.
 */
using System;

/// <summary>
/// Links the project editor (first) to the report view (second): every view control is bound to its
/// editor source, and some captions get their item lists from the editor.
/// </summary>
internal sealed class MainPresenter2 : PairBase<IProjectEditor, IReportView>, IPresenter, IResultPair<IProjectEditor, IReportView>
{
	public MainPresenter2(IProjectEditor editor, IReportView view) : base(editor, view)
	{
		if (editor == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660104));
		}
		if (view == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660085));
		}
		// These three are the editor subscriptions that OnDialog removes on Closed, together with
		// the view's Changed handler added further down.
		GetFirst().AddConfirm(new ConfirmHandler(OnDialog));
		GetFirst().AddFlagChanged(new FlagChangedHandler(OnFlagChanged));
		GetFirst().AddTextChanged(new TextChangedHandler(OnTextChanged));
		// Option sets go to headers A, B, D and C in this order, so the header letters do not
		// follow the editor's order.
		BindingExtensions2.BindTo(GetFirst().GetCloseOptions(), GetSecond().GetHeaderA());
		BindingExtensions2.BindTo(GetFirst().GetNextOptions(), GetSecond().GetHeaderB());
		BindingExtensions2.BindTo(GetFirst().GetBackOptions(), GetSecond().GetHeaderD());
		BindingExtensions2.BindTo(GetFirst().GetColumnOptions(), GetSecond().GetHeaderC());
		BindingExtensions.Bind(GetFirst().GetFilePath(), (ControlBinding)GetSecond().GetStyle());
		BindingExtensions.Bind(GetFirst().GetHasHeader(), GetSecond().GetFlagA());
		BindingExtensions.Bind(GetFirst().GetTrimValues(), GetSecond().GetFlagB());
		BindingExtensions.Bind(GetFirst().GetDelimiter(), (ControlBinding)GetSecond().GetCaptionA());
		BindingExtensions.Bind(GetFirst().GetQuote(), (ControlBinding)GetSecond().GetCaptionB());
		// Item lists are copied once here, not bound; some are loaded again when the view opens.
		GetSecond().GetCaptionB().LoadItems(GetFirst().ConsistencyLevels());
		BindingExtensions.Bind(GetFirst().GetEscape(), (ControlBinding)GetSecond().GetCaptionC());
		GetSecond().GetCaptionC().LoadItems(GetFirst().Sheets());
		BindingExtensions.Bind(GetFirst().GetSkipEmpty(), GetSecond().GetFlagC());
		BindingExtensions.Bind(GetFirst().GetEncoding(), (ControlBinding)GetSecond().GetCaptionD());
		BindingExtensions.Bind(GetFirst().GetDateFormat(), (ControlBinding)GetSecond().GetCaptionE());
		GetSecond().GetCaptionE().LoadItems(GetFirst().ConsistencyLevels());
		BindingExtensions.Bind(GetFirst().GetNullText(), (ControlBinding)GetSecond().GetCaptionF());
		GetSecond().GetCaptionF().LoadItems(GetFirst().Sheets());
		BindingExtensions.Bind(GetFirst().GetIgnoreErrors(), GetSecond().GetFlagD());
		BindingExtensions.Bind(GetFirst().GetTruncate(), GetSecond().GetFlagE());
		BindingExtensions.Bind(GetFirst().GetBatchSize(), (ControlBinding)GetSecond().GetCaptionG());
		BindingExtensions.Bind(GetFirst().GetKeyspace(), (ControlBinding)GetSecond().GetCaptionH());
		// CaptionH and CaptionI are filled here and again by UpdateView, so the keyspace and table
		// lists match the editor when the dialog opens.
		GetSecond().GetCaptionH().LoadItems(GetFirst().Keyspaces());
		BindingExtensions.Bind(GetFirst().GetTable(), (ControlBinding)GetSecond().GetCaptionI());
		GetSecond().GetCaptionI().LoadItems(GetFirst().Tables());
		BindingExtensions.Bind(GetFirst().GetCreateTable(), GetSecond().GetFlagF());
		BindingExtensions.Bind(GetFirst().GetConsistency(), (ControlBinding)GetSecond().GetCaptionJ());
		GetSecond().GetCaptionJ().LoadItems(GetFirst().ConsistencyLevels());
		BindingExtensions.Bind(GetFirst().GetTtl(), (ControlBinding)GetSecond().GetCaptionK());
		GetSecond().GetCaptionK().LoadItems(GetFirst().Sheets());
		BindingExtensions.Bind(GetFirst().GetUseTimestamp(), GetSecond().GetFlagG());
		BindingExtensions.Bind(GetFirst().GetUseBatch(), GetSecond().GetFlagH());
		BindingExtensions.Bind(GetFirst().GetUnlogged(), GetSecond().GetFlagI());
		BindingExtensions.Bind(GetFirst().GetAsync(), GetSecond().GetFlagJ());
		BindingExtensions.Bind(GetFirst().GetConcurrency(), (ControlBinding)GetSecond().GetCaptionL());
		GetSecond().GetCaptionL().LoadItems(GetFirst().ConsistencyLevels());
		BindingExtensions.Bind(GetFirst().GetSheet(), (ControlBinding)GetSecond().GetCaptionM());
		GetSecond().GetCaptionM().LoadItems(GetFirst().Sheets());
		BindingExtensions.Bind(GetFirst().GetProgressText(), GetSecond().GetComboA());
		BindingExtensions2.BindTo(GetFirst().GetProgressOptions(), GetSecond().GetHeaderE());
		GetFirst().AddPathChanged(new PathNotifier(OnPathChanged));
		// Text edited in the view becomes the editor's file name.
		GetSecond().AddEdited(new TextNotifier((string text) =>
		{
			GetFirst().SetFileName(text);
		}));
		GetSecond().AddCancelled(new PrintHandler(OnCancelled));
		// Editor finish clears part A of the view; editor cancel runs OnLoaded, which clears part
		// B and refills it from the column lists.
		GetFirst().AddFinished(new DoneHandler(OnCleared));
		GetFirst().AddCancelled(new DoneHandler(OnLoaded));
		GetSecond().AddChanged(new NodeSelectedHandler(OnNodeSelected));
		// Any edit to the path item resets the editor, whatever the item or index.
		GetSecond().GetStyle().AddEditedHandler(new IndexedHandler((IEditedItem item, int index) =>
		{
			GetFirst().Reset();
		}));
		// Any notification from HeaderC copies the view's mode into the editor, as a Mode
		// selection does in OnNodeSelected.
		GetSecond().GetHeaderC().AddSubscriber(new ItemNotifier(OnItemChanged));
	}

	private void OnCleared()
	{
		GetSecond().ClearA();
	}

	private void OnLoaded()
	{
		GetSecond().ClearB();
		GetSecond().SetItems(GetFirst().SelectedColumns());
		GetSecond().SetOptions(GetFirst().ExcludedColumns());
	}

	/// <summary>
	/// Only SelectionKind.Mode is handled; every other kind throws, so a new kind raised by the
	/// view needs its own branch here.
	/// </summary>
	private void OnNodeSelected(SelectionKind kind)
	{
		if (kind == SelectionKind.Mode)
		{
			GetFirst().SetFileKind(GetSecond().GetMode());
			return;
		}
		throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324660094));
	}

	private void OnDialog(Dialog dialog)
	{
		switch (dialog)
		{
		case Dialog.Opened:
			UpdateView();
			GetSecond().Show();
			return;
		case Dialog.Refreshed:
			GetSecond().SetSource(GetFirst().GetCurrentStep());
			return;
		case Dialog.Updated:
			GetSecond().SetSource(GetFirst().GetCurrentStep());
			return;
		case Dialog.Closed:
			// Each removal builds a new delegate over the same instance method; it compares equal
			// to the one added in the constructor, so it matches that subscription.
			GetFirst().RemoveConfirm(new ConfirmHandler(OnDialog));
			GetFirst().RemoveFlagChanged(new FlagChangedHandler(OnFlagChanged));
			GetFirst().RemoveTextChanged(new TextChangedHandler(OnTextChanged));
			GetSecond().RemoveChanged(new NodeSelectedHandler(OnNodeSelected));
			GetSecond().Refresh();
			return;
		// Ignored is listed after default but still matches by value; only values not named in
		// this switch throw.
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
		GetSecond().SetTextB(text, flag);
	}

	/// <summary>
	/// Pulls read-only, mode, status and caption item lists from the editor; only these captions
	/// are refreshed here.
	/// </summary>
	private void UpdateView()
	{
		// The view is set read-only once the editor reports finished, and mode and step are copied
		// before the item lists reload.
		GetSecond().SetReadOnly(GetFirst().IsFinished());
		GetSecond().SetMode(GetFirst().GetFileKind());
		GetSecond().SetSource(GetFirst().GetCurrentStep());
		// Encodings fill three captions: D, bound to the encoding, A, bound to the delimiter, and
		// G, bound to the batch size.
		GetSecond().GetCaptionD().LoadItems(GetFirst().Encodings());
		GetSecond().GetCaptionA().LoadItems(GetFirst().Encodings());
		GetSecond().GetCaptionH().LoadItems(GetFirst().Keyspaces());
		GetSecond().GetCaptionI().LoadItems(GetFirst().Tables());
		GetSecond().GetCaptionG().LoadItems(GetFirst().Encodings());
	}

	private void ApplyMode()
	{
		GetFirst().SetFileKind(GetSecond().GetMode());
	}

	private void OnCancelled(string text)
	{
		GetFirst().SetSheetName(text);
	}

	private void OnPathChanged(string path)
	{
		GetSecond().SetCaption(path);
	}

	/// <summary>
	/// The node is not used; any item change just reapplies the view's mode.
	/// </summary>
	private void OnItemChanged(INodeSource node)
	{
		ApplyMode();
	}
}
