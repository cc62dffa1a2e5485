/*
 * Connects a data-grid controller, reached through GetFirst, with an editor view, reached through
 * GetSecond. Grid events update the view, and view clicks push the view's selection back to the
 * grid. The constructor subscribes handlers and binds grid sources to view parts. Detach removes
 * each subscription and refreshes or releases each binding, so the two lists must stay in step.
 * Synchronize pushes the grid's caption, row count and enabled state to the view and then shows
 * it.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

internal sealed class ConnectionPresenter : PresenterBase<IDataGridController, IEditorView2>, IPresenter3, IResultPair<IDataGridController, IEditorView2>
{
	public ConnectionPresenter(IDataGridController grid, IEditorView2 view, IAcceptor acceptor)
		: base(grid, view, acceptor)
	{
		new GridBinding(grid.GetMenu(), view.GetMenu());
		GetFirst().AddRowChangedHandler(OnRowChanged);
		GetFirst().AddSortHandler(OnSortChanged);
		GetFirst().AddScrollHandler(OnMessage);
		GetFirst().AddResizeHandler(UpdateReadOnly);
		BindingExtensions2.BindTo(GetFirst().GetCellSource(), GetSecond().GetSidebar());
		BindingExtensions2.BindTo(GetFirst().GetHeaderSource(), GetSecond().GetHeader());
		BindingExtensions2.BindTo(GetFirst().GetColumnSource(), GetSecond().GetStatusItems());
		BindingExtensions.Bind(GetFirst().GetEditor(), GetSecond().GetToolbar());
		BindingExtensions2.BindTo(GetFirst().GetFilterSource(), GetSecond().GetContextMenu());
		BindingExtensions2.BindTo(GetFirst().GetGroupSource(), GetSecond().GetTabs());
		BindingExtensions.Bind(GetFirst().GetSortOrder(), GetSecond().GetPreview());
		GetSecond().AddClickHandler(OnViewClosed);
	}

	/// <summary>
	/// Subscribed through AddResizeHandler; the grid's IsEnabled result is passed as the view's
	/// read-only state.
	/// </summary>
	private void UpdateReadOnly()
	{
		GetSecond().SetReadOnly(GetFirst().IsEnabled());
	}

	protected override void Detach()
	{
		GetFirst().RemoveRowChangedHandler(OnRowChanged);
		GetFirst().RemoveSortHandler(OnSortChanged);
		GetFirst().RemoveScrollHandler(OnMessage);
		GetFirst().RemoveResizeHandler(UpdateReadOnly);
		GetFirst().GetCellSource().Refresh();
		GetFirst().GetHeaderSource().Refresh();
		GetFirst().GetColumnSource().Refresh();
		GetFirst().GetEditor().Release();
		GetFirst().GetFilterSource().Refresh();
		GetFirst().GetGroupSource().Refresh();
		GetFirst().GetSortOrder().Release();
		GetSecond().RemoveClickHandler(OnViewClosed);
	}

	protected override void Synchronize()
	{
		GetSecond().MoveCaret(GetFirst().GetCaption(), GetFirst().GetRowCount());
		GetSecond().SetReadOnly(GetFirst().IsEnabled());
		GetSecond().Show();
	}

	private void OnMessage(string message)
	{
		GetSecond().ShowMessage(message);
	}

	private void OnSortChanged()
	{
		GetSecond().RefreshView();
	}

	/// <summary>
	/// Grid selection reaches the view through ToNewMode, which maps only Append and Overwrite.
	/// </summary>
	private void OnRowChanged()
	{
		GetSecond().SetSelection(ToNewMode(GetFirst().GetSelection()));
	}

	/// <summary>
	/// The reverse direction uses ToOldMode, so the view's selection overwrites the grid's.
	/// </summary>
	private void OnViewClosed()
	{
		GetFirst().SetSelection(ToOldMode(GetSecond().GetSelection()));
	}

	/// <summary>
	/// Any value other than Append or Overwrite throws ArgumentOutOfRangeException, in either
	/// direction.
	/// </summary>
	private static ModeNew ToNewMode(ModeOld mode)
	{
		return mode switch
		{
			ModeOld.Append => ModeNew.Append, 
			ModeOld.Overwrite => ModeNew.Overwrite, 
			_ => throw new ArgumentOutOfRangeException("exportMode"), 
		};
	}

	private static ModeOld ToOldMode(ModeNew mode)
	{
		return mode switch
		{
			ModeNew.Append => ModeOld.Append, 
			ModeNew.Overwrite => ModeOld.Overwrite, 
			_ => throw new ArgumentOutOfRangeException("exportMode"), 
		};
	}
}
