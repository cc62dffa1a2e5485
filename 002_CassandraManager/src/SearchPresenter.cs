/// <summary>
/// Links a database explorer (first) to a page host (second). Explorer refresh, closed, opened and
/// error events push database names, schema names, progress pairs and error counts to the host.
/// Content changes in the host pull matching tables back from the explorer as ReferenceInfo. The
/// constructor attaches these handlers and Detach removes them.
/// </summary>
internal sealed class SearchPresenter : BindingHostBase<IDatabaseExplorer, IPageHost>, ISearchHost, IViewBinder<IDatabaseExplorer, IPageHost>, IPresenter<IDatabaseExplorer, IPageHost>, IResultPair<IDatabaseExplorer, IPageHost>
{
	/// <summary>
	/// As an iterator this is lazy: FindTables runs only when the host enumerates the result, and
	/// each SettingEntry maps to one ReferenceInfo.
	/// </summary>
	private System.Collections.Generic.IEnumerable<ReferenceInfo> FindReferences(string query)
	{
		foreach (SettingEntry entry in GetFirst().FindTables(query))
		{
			yield return new ReferenceInfo(entry.GetName(), entry.GetValue(), entry.IsEnabled());
		}
	}

	public SearchPresenter(IDatabaseExplorer explorer, IPageHost host, IAcceptor acceptor)
		: base(explorer, host, acceptor)
	{
		new GridBinding(explorer.GetNodeMenu(), host.FilterProvider());
		GetFirst().AddRefreshHandler(OnTablesChanged);
		GetFirst().AddClosedHandler(OnClosed);
		GetFirst().AddOpenedHandler(OnOpened);
		GetFirst().AddErrorHandler(OnError);
		GetSecond().AddContentChangedHandler(FindReferences);
	}

	private void OnError(int code)
	{
		GetSecond().SetErrorCount(code);
	}

	private void OnOpened(int first, int second)
	{
		GetSecond().ReportProgress(first, second);
	}

	/// <summary>
	/// Removes the same five handlers the constructor adds; the two lists must stay matched, or the
	/// presenter stays hooked to the explorer and host.
	/// </summary>
	protected override void Detach()
	{
		base.Detach();
		GetFirst().RemoveRefreshHandler(OnTablesChanged);
		GetFirst().RemoveClosedHandler(OnClosed);
		GetFirst().RemoveOpenedHandler(OnOpened);
		GetFirst().RemoveErrorHandler(OnError);
		GetSecond().RemoveContentChangedHandler(FindReferences);
	}

	private void OnTablesChanged()
	{
		GetSecond().SetDropdownKeywords(GetFirst().GetDatabaseNames());
	}

	private void OnClosed()
	{
		GetSecond().SetIgnoredFolders(GetFirst().GetSchemaNames());
	}
}
