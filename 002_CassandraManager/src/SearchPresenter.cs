internal sealed class SearchPresenter : BindingHostBase<IDatabaseExplorer, IPageHost>, ISearchHost, IViewBinder<IDatabaseExplorer, IPageHost>, IPresenter<IDatabaseExplorer, IPageHost>, IResultPair<IDatabaseExplorer, IPageHost>
{
	/// <summary>
	/// Lazily enumerated, so the table search runs each time the result is iterated.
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
		new GridBinding(explorer.GetNodeMenu(), host.__nd0de1c9bfc61e172d30e91c5());
		// Each handler added here is removed in the override below; both lists must be kept in
		// step or the explorer keeps this presenter alive.
		GetFirst().AddRefreshHandler(OnTablesChanged);
		GetFirst().AddClosedHandler(OnClosed);
		GetFirst().AddOpenedHandler(OnOpened);
		GetFirst().AddErrorHandler(OnError);
		GetSecond().__n9a220ad11b09887eb064ac44(FindReferences);
	}

	private void OnError(int code)
	{
		GetSecond().__n550cfb374d3ad5be8e6248c9(code);
	}

	private void OnOpened(int first, int second)
	{
		GetSecond().__nd94c164a4e38732f1a0ca9db(first, second);
	}

	protected override void Detach()
	{
		// Base teardown runs first, then the explorer and host subscriptions are released.
		base.Detach();
		GetFirst().RemoveRefreshHandler(OnTablesChanged);
		GetFirst().RemoveClosedHandler(OnClosed);
		GetFirst().__n621ff114235bebca69aa4103(OnOpened);
		GetFirst().RemoveErrorHandler(OnError);
		GetSecond().__n17a5a4e5185264040590ecef(FindReferences);
	}

	private void OnTablesChanged()
	{
		GetSecond().__nb243bbcbad7966a0708b300d(GetFirst().GetDatabaseNames());
	}

	private void OnClosed()
	{
		GetSecond().__nfa87314acf3c98372fa950d6(GetFirst().GetSchemaNames());
	}
}
