/// <summary>
/// Keeps two objects in step for as long as the binding lives. The constructor subscribes Apply*
/// methods to the first object's events, and each of those pushes a change into the second object.
/// It subscribes Handle* methods to the second object's events, and each of those pushes a change
/// back into the first. It also binds 18 of the first object's elements to the second object's
/// menus, buttons, labels and status bar. Detach undoes each of these registrations, so every
/// handler added in the constructor needs a matching removal there.
/// </summary>
internal abstract class BindingHostBase<T0, T1> : PresenterBase<T0, T1>, IViewBinder<T0, T1>, IPresenter<T0, T1>, IResultPair<T0, T1>
	where T1 : class, IDocumentHost
	where T0 : class, IWorkspaceView
{
	protected BindingHostBase(T0 _owner, T1 maker, IAcceptor config)
		: base(_owner, maker, config)
	{
		// Registers 14 handlers on the first object, one per Add method. Detach removes them with
		// new delegate instances. That works because delegate equality compares target and method,
		// not the instance.
		this.GetFirst().AddItem(new NoticeHandler(ApplyCaption));
		this.GetFirst().AddBookmark(new Trigger(ApplyInterval));
		this.GetFirst().AddLink(new ProgressHandler(ApplyStatus));
		this.GetFirst().AddTag(new TitleHandler(ApplyHint));
		this.GetFirst().AddProgress(new ProgressHandler2(ApplyProgress));
		this.GetFirst().AddComment(new FinishHandler(ApplyTitle));
		this.GetFirst().AddMarker(new EntryAddedHandler(ApplyAddedRow));
		this.GetFirst().AddSection(new ProgressHandler4(ApplyRemovedRow));
		this.GetFirst().AddRevision(new SimpleAction(ApplyWidth));
		this.GetFirst().AddHighlight(new PlaceholderHandler(ApplySelectedRow));
		this.GetFirst().AddFootnote(new LogHandler(ApplyRowText));
		this.GetFirst().AddImage(new IndexHandler2(ApplyExpandedRow));
		this.GetFirst().AddTable(new RowHandler(ApplyUpdatedRow));
		this.GetFirst().AddField(new Stopper(ApplyColumnWidth));
		// These 13 BindTo pairs are matched by the 13 Refresh calls in Detach, in the same order.
		BindingExtensions2.BindTo(this.GetFirst().GetHeaderBar(), this.GetSecond().GetMenuA());
		BindingExtensions2.BindTo(this.GetFirst().GetFooterBar(), this.GetSecond().GetMenuB());
		BindingExtensions2.BindTo(this.GetFirst().GetToolStrip(), this.GetSecond().GetMenuC());
		BindingExtensions2.BindTo(this.GetFirst().GetSideMenu(), this.GetSecond().GetMenuD());
		BindingExtensions2.BindTo(this.GetFirst().GetStatusStrip(), this.GetSecond().GetMenuE());
		BindingExtensions2.BindTo(this.GetFirst().GetNavTree(), this.GetSecond().GetMenuF());
		BindingExtensions2.BindTo(this.GetFirst().GetListView(), this.GetSecond().GetMenuG());
		BindingExtensions2.BindTo(this.GetFirst().GetPreviewPane(), this.GetSecond().GetMenuH());
		BindingExtensions2.BindTo(this.GetFirst().GetEditorPane(), this.GetSecond().GetMenuI());
		BindingExtensions2.BindTo(this.GetFirst().GetRibbon(), this.GetSecond().GetMenuJ());
		BindingExtensions2.BindTo(this.GetFirst().GetTimeline(), this.GetSecond().GetMenuM());
		BindingExtensions2.BindTo(this.GetFirst().GetTabStrip(), this.GetSecond().GetMenuK());
		BindingExtensions2.BindTo(this.GetFirst().GetScrollBar(), this.GetSecond().GetMenuL());
		// These 5 Bind pairs are matched by the 5 Unbind calls in Detach.
		BindingExtensions.Bind(this.GetFirst().GetLeftDock(), this.GetSecond().GetButtonA());
		BindingExtensions.Bind(this.GetFirst().GetLeftPanel(), this.GetSecond().GetLabelA());
		BindingExtensions.Bind(this.GetFirst().GetRightDock(), this.GetSecond().GetButtonB());
		BindingExtensions.Bind(this.GetFirst().GetRightPanel(), this.GetSecond().GetLabelB());
		BindingExtensions.Bind(this.GetFirst().GetTopDock(), this.GetSecond().GetStatusBar());
		// The reverse direction: events from the second object update the first object through the
		// Handle* methods.
		this.GetSecond().AddTextChanged(new FileOpenedHandler(HandleFileOpened));
		this.GetSecond().AddClicked(new IndexHandler(HandleRowHeight));
		this.GetSecond().AddColorChanged(new SelectionChangedHandler(HandleStatus));
		this.GetSecond().AddSelected(new PositionHandler(HandleDate));
		this.GetSecond().AddProgressChanged(new ContentChangedHandler(HandleZoom));
		this.GetSecond().AddClosed(new ValueChangedHandler(HandleValue));
		// Runs last, once every handler and binding is in place. The second object's selected
		// index starts from the first object's item count, not from its selected index.
		this.GetSecond().SetSelectedIndex(this.GetFirst().GetItemCount());
	}

	/// <summary>
	/// Parameterised Apply* and Handle* methods pass their arguments through unchanged.
	/// Parameterless ones read the current value from the first object when the event fires.
	/// </summary>
	private void ApplySelectedRow(int _idx)
	{
		this.GetSecond().SelectRow(_idx);
	}

	private void ApplyColumnWidth()
	{
		// Does the same work as Synchronize, so a change to either should be made to both.
		this.GetSecond().SetColumnWidth(this.GetFirst().GetFileName(), this.GetFirst().GetSelectedIndex());
	}

	private void ApplyRowText(int _idx, string _table, string _find)
	{
		this.GetSecond().SetRowText(_idx, _table, _find);
	}

	private void ApplyExpandedRow(int _idx)
	{
		this.GetSecond().ExpandRow(_idx);
	}

	private void HandleDate(int _index, int _value, int _item)
	{
		this.GetFirst().SetDate(_index, _value, _item);
	}

	private void HandleStatus(string _table, int _idx, int _value, int _item)
	{
		this.GetFirst().ShowStatus(_table, _idx, _value, _item);
	}

	private void HandleZoom(int _index)
	{
		this.GetFirst().SetZoomLevel(_index);
	}

	private void ApplyRemovedRow(int _index)
	{
		this.GetSecond().RemoveRow(_index);
	}

	private void ApplyTitle()
	{
		this.GetSecond().SetTitle2(this.GetFirst().GetTitle2());
	}

	private void ApplyUpdatedRow(int _id, string _table, bool _stat)
	{
		this.GetSecond().UpdateRow(_id, _table, _stat);
	}

	private void HandleRowHeight(int _index)
	{
		this.GetFirst().SetRowHeight(_index);
	}

	private void HandleFileOpened(string _action)
	{
		this.GetFirst().SetTitle(_action);
	}

	private void HandleValue(int _index)
	{
		this.GetFirst().SetOffset(_index);
	}

	private void ApplyWidth()
	{
		// The first object's row height is passed as the second object's width.
		this.GetSecond().SetWidth(this.GetFirst().GetRowHeight());
	}

	private void ApplyAddedRow(int _id, string _table, string _izq, bool _cnt)
	{
		this.GetSecond().AddRow(_id, _table, _izq, _cnt);
	}

	private void ApplyHint(string _action)
	{
		this.GetSecond().SetHint(_action);
	}

	private void ApplyProgress(string _name, int _index)
	{
		this.GetSecond().SetProgress(_name, _index);
	}

	private void ApplyStatus(string _table)
	{
		this.GetSecond().SetStatus(_table);
	}

	protected override void Synchronize()
	{
		// A base-class hook that re-pushes file name and selected index on demand, outside the
		// event path.
		this.GetSecond().SetColumnWidth(this.GetFirst().GetFileName(), this.GetFirst().GetSelectedIndex());
	}

	protected override void Detach()
	{
		// Removes exactly the 14 handlers registered in the constructor, in the same order.
		this.GetFirst().RemoveItem(new NoticeHandler(ApplyCaption));
		this.GetFirst().RemoveBookmark(new Trigger(ApplyInterval));
		this.GetFirst().RemoveLink(new ProgressHandler(ApplyStatus));
		this.GetFirst().RemoveTag(new TitleHandler(ApplyHint));
		this.GetFirst().RemoveProgress(new ProgressHandler2(ApplyProgress));
		this.GetFirst().RemoveComment(new FinishHandler(ApplyTitle));
		this.GetFirst().RemoveMarker(new EntryAddedHandler(ApplyAddedRow));
		this.GetFirst().RemoveSection(new ProgressHandler4(ApplyRemovedRow));
		this.GetFirst().RemoveRevision(new SimpleAction(ApplyWidth));
		this.GetFirst().RemoveHighlight(new PlaceholderHandler(ApplySelectedRow));
		this.GetFirst().RemoveFootnote(new LogHandler(ApplyRowText));
		this.GetFirst().RemoveImage(new IndexHandler2(ApplyExpandedRow));
		this.GetFirst().RemoveTable(new RowHandler(ApplyUpdatedRow));
		this.GetFirst().RemoveField(new Stopper(ApplyColumnWidth));
		this.GetFirst().GetHeaderBar().Refresh();
		this.GetFirst().GetFooterBar().Refresh();
		this.GetFirst().GetToolStrip().Refresh();
		this.GetFirst().GetSideMenu().Refresh();
		this.GetFirst().GetStatusStrip().Refresh();
		this.GetFirst().GetNavTree().Refresh();
		this.GetFirst().GetListView().Refresh();
		this.GetFirst().GetPreviewPane().Refresh();
		this.GetFirst().GetEditorPane().Refresh();
		this.GetFirst().GetRibbon().Refresh();
		this.GetFirst().GetTimeline().Refresh();
		this.GetFirst().GetTabStrip().Refresh();
		this.GetFirst().GetScrollBar().Refresh();
		// The dock and panel elements joined with Bind are released with Unbind, while the BindTo
		// targets above are only refreshed.
		this.GetFirst().GetLeftDock().Unbind();
		this.GetFirst().GetLeftPanel().Unbind();
		this.GetFirst().GetRightDock().Unbind();
		this.GetFirst().GetRightPanel().Unbind();
		this.GetFirst().GetTopDock().Unbind();
		// Removes the same 6 second-object handlers added in the constructor, in a different
		// order.
		this.GetSecond().RemoveTextChanged(new FileOpenedHandler(HandleFileOpened));
		this.GetSecond().RemoveColorChanged(new SelectionChangedHandler(HandleStatus));
		this.GetSecond().RemoveSelected(new PositionHandler(HandleDate));
		this.GetSecond().RemoveClicked(new IndexHandler(HandleRowHeight));
		this.GetSecond().RemoveProgressChanged(new ContentChangedHandler(HandleZoom));
		this.GetSecond().RemoveClosed(new ValueChangedHandler(HandleValue));
		// On detach, state flows the other way from the constructor: the second object's selected
		// index is copied back into the first.
		this.GetFirst().SetSelectedIndex(this.GetSecond().GetSelectedIndex());
	}

	private void ApplyCaption(string _text)
	{
		this.GetSecond().SetCaption(_text);
	}

	private void ApplyInterval()
	{
		this.GetSecond().SetInterval(this.GetFirst().GetElapsed());
		// ResetLayout runs after the new interval has been stored on the second object.
		this.GetSecond().ResetLayout();
	}
}
