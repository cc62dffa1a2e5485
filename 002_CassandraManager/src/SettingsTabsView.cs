/*
 * Hosts a tabbed panel with a grid page and a filter page, plus two notices that take the grid's
 * place. The constructor that takes a binder links toolbar items, the content panel and a
 * fetch-size editor to bindings, and the getters then hand these out. ShowMessage and RefreshView
 * decide whether the grid, an error notice or a no-selection notice shows. Subscribers added
 * through AddClickHandler are told when the tab changes, except when SetSelection changes it.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using DevExpress.XtraBars;
using DevExpress.XtraTab;

internal sealed partial class SettingsTabsView : ShortcutHostControl, IEditorView2, IPanelHost
{
	private readonly INodeSource executeBinding;

	private readonly INodeSource metadataBinding;

	private readonly INodeSource configurePanelBinding;

	private readonly INodeSource addRowBinding;

	private readonly INodeSource refreshBinding;

	private readonly INumericBinding fetchSizeBinding;

	private readonly ControlBinding editorBinding;

	private ClosedHandler selectionChangedHandler;

	/// <summary>
	/// Set only while SetSelection changes the tab, so the page-changed handler does not notify
	/// subscribers of a change made in code.
	/// </summary>
	private bool gridVisualSelectionChangeState;

	public SettingsTabsView()
	{
		InitializeComponent();
	}

	public SettingsTabsView(ControlBinder binder)
	{
		InitializeComponent();

		coll.BindCommandProvider(binder);
		executeBinding = binder.BindBarItem(buttonExecute);
		metadataBinding = binder.BindBarItem(barItemMetadata);
		configurePanelBinding = binder.BindBarItem(barConfigurePanel);
		editorBinding = binder.BindField(contentPanel, null);
		refreshBinding = binder.BindBarItem(itemRefresh);
		addRowBinding = binder.BindBarItem(itemAddRow);
		fetchSizeBinding = binder.GetBarNumber(barEditFetchSize);

		// Both notices start hidden, leaving the grid showing until ShowMessage or RefreshView
		// runs.
		noSelectionField.Visible = false;
		errorField.Visible = false;
	}

	/// <summary>
	/// Shows only the no-selection notice; the grid stays hidden until ShowMessage is called with
	/// an empty string.
	/// </summary>
	public void RefreshView()
	{
		errorField.Visible = false;
		coll.Visible = false;
		noSelectionField.Visible = true;
	}

	/// <summary>
	/// An empty message shows the grid and hides the error notice. Any other text hides the grid
	/// and shows the notice in the warning colour. Either way the no-selection notice is hidden.
	/// </summary>
	public void ShowMessage(string msg)
	{
		noSelectionField.Visible = false;
		errorLabel.Text = msg;
		errorLabel.ForeColor = ThemedForm.GetWarningColor();
		coll.Visible = msg == string.Empty;
		errorField.Visible = msg != string.Empty;
	}

	protected override Image GetSessionImage()
	{
		return ImageResources4.GetBitmap22();
	}

	private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
	{
		if (!gridVisualSelectionChangeState)
		{
			selectionChangedHandler.Invoke();
		}
	}

	private void selectTableButton_Click(object sender, EventArgs e)
	{
		GetTabs().Execute();
	}

	public void MoveCaret(string fontName, int fontSize)
	{
		contentPanel.Font = new Font(fontName, (float)fontSize);
	}

	/// <summary>
	/// Only toggles whether the filter page's tab is shown; true shows it.
	/// </summary>
	public void SetReadOnly(bool visible)
	{
		page2Filter.PageVisible = visible;
	}

	[SpecialName]
	public INodeSource GetSidebar() => executeBinding;

	[SpecialName]
	public INodeSource GetHeader() => metadataBinding;

	[SpecialName]
	public INodeSource GetStatusItems() => configurePanelBinding;

	[SpecialName]
	public INodeSource GetTabs() => addRowBinding;

	[SpecialName]
	public INodeSource GetContextMenu() => refreshBinding;

	[SpecialName]
	public INumericBinding GetPreview() => fetchSizeBinding;

	[SpecialName]
	public ControlBinding GetToolbar() => editorBinding;

	[SpecialName]
	public IGridView GetMenu() => coll;

	[SpecialName]
	public ModeNew GetSelection()
	{
		// The grid page maps to Text and the filter page to Table; any other page also falls back
		// to Text.
		if (tabControl.SelectedTabPage == page1Grid)
		{
			return ModeNew.Text;
		}
		if (tabControl.SelectedTabPage == page2Filter)
		{
			return ModeNew.Table;
		}
		return ModeNew.Text;
	}

	[SpecialName]
	public void SetSelection(ModeNew mode)
	{
		XtraTabPage xtraTabPage = mode switch
		{
			ModeNew.Text => page1Grid,
			ModeNew.Table => page2Filter,
			_ => throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324691545)),
		};
		// Reselecting the current page is skipped, so no page-changed event is raised for it. The
		// flag is cleared in finally, so an exception cannot leave notifications muted.
		if (tabControl.SelectedTabPage != xtraTabPage)
		{
			gridVisualSelectionChangeState = true;
			try
			{
				tabControl.SelectedTabPage = xtraTabPage;
			}
			finally
			{
				gridVisualSelectionChangeState = false;
			}
		}
	}

	[SpecialName]
	public void AddClickHandler(ClosedHandler handler)
	{
		ClosedHandler current = selectionChangedHandler,
			left;
		// The combined delegate is stored only if the field still holds the value it was built
		// from. Otherwise the loop rebuilds from the newer value, so adds made at the same time
		// are not lost.
		do
		{
			left = current;
			ClosedHandler value = (ClosedHandler)Delegate.Combine(left, handler);
			current = Interlocked.CompareExchange(ref selectionChangedHandler, value, left);
		}
		while (current != left);
	}

	[SpecialName]
	public void RemoveClickHandler(ClosedHandler handler)
	{
		ClosedHandler current = selectionChangedHandler,
			left;
		// Uses the same compare-and-swap loop as AddClickHandler. Removing the last handler leaves
		// the field null.
		do
		{
			left = current;
			ClosedHandler value = (ClosedHandler)Delegate.Remove(left, handler);
			current = Interlocked.CompareExchange(ref selectionChangedHandler, value, left);
		}
		while (current != left);
	}

	[SpecialName]
	protected override BarManager[] GetBarManagers()
	{
		// Lists the view's own bar manager, followed by the ones the content panel and the grid
		// own.
		return new BarManager[3]
		{
			barManager1,
			contentPanel.GetBarManager(),
			coll.GetBarManager()
		};
	}
}
