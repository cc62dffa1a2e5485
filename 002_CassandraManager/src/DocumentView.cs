using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Model of the SQL source page (WorkspacePresenter2): it lists the tables of the chosen source,
/// SQL Server (DatabaseSettings) or MySQL (MySqlDataSource), keeps the table selection and imports
/// the selected MySQL tables into the node's keyspace.
/// </summary>
internal sealed class DocumentView : CommandBase2, IDocumentView, IViewItem
{
	private readonly StateModel loadCommand;
	private readonly StateModel selectAllCommand;
	private readonly StateModel clearCommand;
	private readonly StateModel importCommand;
	private readonly BooleanItem sqlServer = new BooleanItem(true);
	private readonly BooleanItem mySql = new BooleanItem(false);
	private readonly BooleanItem thirdColumn = new BooleanItem(false);
	private readonly BooleanItem fourthColumn = new BooleanItem(false);
	private readonly SingleValueBase firstRange = new SingleValueBase();
	private readonly SingleValueBase secondRange = new SingleValueBase();
	private readonly DatabaseSettings database = new DatabaseSettings();
	private readonly MySqlDataSource catalog = new MySqlDataSource();
	private readonly List<string> tables = new List<string>();
	private readonly List<string> selected = new List<string>();
	private readonly IImportTarget target;
	private List<string> added = new List<string>();
	private List<string> removed = new List<string>();
	private IDocumentNode node;
	private Report report = Report.None;
	private string label = string.Empty;
	private RefreshHandler3 refreshed;
	private ActionHandler2 selectors;
	private Binder binders;
	private EntriesHandler headers;

	public DocumentView(IImportTarget target)
	{
		this.target = target ?? throw new ArgumentNullException(nameof(target));
		loadCommand = new StateModel(new StopHandler(LoadTables));
		selectAllCommand = new StateModel(new StopHandler(() => SetSelection(tables)));
		clearCommand = new StateModel(new StopHandler(() => SetSelection(new string[0])));
		importCommand = new StateModel(new StopHandler(Import));
		// The two sources act as a radio pair.
		sqlServer.Subscribe(new Callback<bool>(on => { if (on) mySql.Assign(false); }));
		mySql.Subscribe(new Callback<bool>(on => { if (on) sqlServer.Assign(false); }));
	}

	public void Bind(IDocumentNode p0)
	{
		node = p0 ?? throw new ArgumentNullException(nameof(p0));
		target.Register(node);
		SetTag(node.GetName());
		base.Reset();
	}

	/// <summary>
	/// Reads the table names from the chosen source; added and removed hold the change against the
	/// previous list, which the page merges on completion.
	/// </summary>
	private void LoadTables()
	{
		SetReport(Report.Running);
		try
		{
			List<string> names;
			if (mySql.Current())
			{
				// Close2 and Connect only check that the settings are complete.
				catalog.Close2();
				names = catalog.GetTableNames().ToList();
			}
			else
			{
				database.Connect();
				names = database.GetTableNames().ToList();
			}
			added = names.Except(tables).ToList();
			removed = tables.Except(names).ToList();
			tables.Clear();
			tables.AddRange(names);
			selected.RemoveAll(removed.Contains);
			SetReport(Report.Completed);
		}
		catch (Exception ex)
		{
			label = ex.Message;
			SetReport(Report.Failed);
		}
	}

	/// <summary>
	/// One BatchImporter per selected table, each on the page's MySQL connection, into the node's
	/// keyspace; the importers report from their tasks, so their messages reach the page on the
	/// caller's context. Only MySQL has a DatabaseAccess.
	/// </summary>
	private void Import()
	{
		System.Threading.SynchronizationContext context = System.Threading.SynchronizationContext.Current ?? new System.Threading.SynchronizationContext();
		try
		{
			catalog.Close2();
		}
		catch (Exception ex)
		{
			label = ex.Message;
			SetReport(Report.Failed);
			return;
		}
		foreach (string table in selected.ToList())
		{
			BatchImporter importer = new BatchImporter(new MySqlDatabase(catalog.GetConnection()), target, thirdColumn.Current(), firstRange.GetValue());
			importer.AddMessageHandler(new ReportHandler(entry => context.Post(_ => headers?.Invoke(new[] { entry }), null)));
			importer.AddResultReadyHandler(new ResultHandler(writer => context.Post(_ => target.SaveLoader(writer), null)));
			importer.Start(table, target.GetValue(table));
		}
	}

	private void SetReport(Report value)
	{
		report = value;
		refreshed?.Invoke();
	}

	private void SetSelection(IEnumerable<string> names)
	{
		List<string> copy = names.ToList();
		selected.Clear();
		selected.AddRange(copy);
		selectors?.Invoke();
	}

	/// <summary>
	/// A table was unchecked on the page.
	/// </summary>
	public void SetLabel(string p0)
	{
		selected.Remove(p0);
	}

	/// <summary>
	/// A table was checked on the page.
	/// </summary>
	public void SetHint(string p0)
	{
		if (!selected.Contains(p0))
		{
			selected.Add(p0);
		}
	}

	public void SetPair(string p0, string p1)
	{
		int index = selected.IndexOf(p0);
		if (index >= 0)
		{
			selected[index] = p1;
		}
	}

	protected override bool CanExecuteCore()
	{
		return true;
	}

	/// <summary>
	/// Closing the page resets both sources, which also releases their binders.
	/// </summary>
	protected override void ExecuteCore()
	{
		database.Disconnect();
		catalog.Clear();
	}

	protected override string GetSubtitleCore()
	{
		return node == null ? string.Empty : node.GetDisplayText();
	}

	public override System.Drawing.Color? GetAccentColor()
	{
		return null;
	}

	public override DocumentSource GetRowBase()
	{
		return node as DocumentSource;
	}

	public IOptionsSet GetFirstOptions() { return loadCommand; }
	public IOptionsSet GetSecondOptions() { return selectAllCommand; }
	public IOptionsSet GetThirdOptions() { return clearCommand; }
	public IOptionsSet GetFourthOptions() { return importCommand; }
	public BooleanItem GetFirstColumn() { return sqlServer; }
	public BooleanItem GetSecondColumn() { return mySql; }
	public BooleanItem GetThirdColumn() { return thirdColumn; }
	public BooleanItem GetFourthColumn() { return fourthColumn; }
	public SingleValueBase GetFirstRange() { return firstRange; }
	public SingleValueBase GetSecondRange() { return secondRange; }
	public Report GetReport() { return report; }
	public IDatabaseSource GetDatabase() { return database; }
	public Catalog GetCatalog() { return catalog; }
	// Selected tables, then the change of the last load.
	public IEnumerable<string> GetFirstNames() { return selected; }
	public IEnumerable<string> GetSecondNames() { return added; }
	public IEnumerable<string> GetFourthNames() { return removed; }
	public string GetSummary() { return label; }

	public void AddRefreshHandler(RefreshHandler3 p0) { refreshed += p0; }
	public void RemoveRefreshHandler(RefreshHandler3 p0) { refreshed -= p0; }
	public void AddSelector(ActionHandler2 p0) { selectors += p0; }
	public void RemoveSelector(ActionHandler2 p0) { selectors -= p0; }
	public void AddBinder(Binder p0) { binders += p0; }
	public void RemoveBinder(Binder p0) { binders -= p0; }
	public void AddHeader(EntriesHandler p0) { headers += p0; }
	public void RemoveHeader(EntriesHandler p0) { headers -= p0; }
}
