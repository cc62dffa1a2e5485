using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class CqlEditorTests
{
	// The program's container with a connection and a keyspace holding the items table, as the
	// loader adds its nodes.
	private static UnityServiceLocator Open(string name, out SessionNode keyspace)
	{
		var container = ProgramContainer.Start();
		keyspace = ProgramContainer.Keyspace(ProgramContainer.Connection(container, name), name);
		keyspace.GetSessionHandle().Execute("CREATE TABLE items (id int PRIMARY KEY, name text, price int)");
		ProgramContainer.Table(container, keyspace, "items", "id", "price");
		return container;
	}

	// The statements run on a worker and come back through the window's message queue.
	private static void Until(Func<bool> done)
	{
		var clock = Stopwatch.StartNew();
		while (!done() && clock.ElapsedMilliseconds < 10000)
		{
			Application.DoEvents();
		}
	}

	private static IViewItem Active(UnityServiceLocator container) => container.Resolve<IDesignSurface>().GetActiveControl();

	[Fact]
	public void TheNewQueryEntryOpensAnEditorTabThatRunsEachStatementOnTheSession()
	{
		// A run saves the workspace first: into a settings folder of the test's own.
		using (new TempSettings())
		{
			RunStatements();
		}
	}

	private static void RunStatements()
	{
		UnityServiceLocator container = Open("cql_editor_run", out SessionNode keyspace);
		container.Resolve<IProjectExplorer>().AddItemTo(keyspace, new SourceMatcher());
		var editor = (IDatabaseExplorer)Active(container);
		var tabs = (TabControl)container.Resolve<IToolbarModel>();
		Assert.Equal(1, tabs.TabCount);
		// What the page's text and its run button hand to the editor.
		foreach (string cql in new[] { "INSERT INTO items (id, name, price) VALUES (1, 'pen', 3)", "INSERT INTO items (id, name, price) VALUES (2, 'ink', 7)", "SELECT name, price FROM items;" })
		{
			editor.SetTitle(cql);
			editor.GetHeaderBar().Clear();
			Until(() => !editor.IsReadOnly2());
		}
		DataTable result = editor.GetNodeMenu().GetTable();
		Assert.Equal(new[] { "ink", "pen" }, result.Rows.Cast<DataRow>().Select(row => (string)row["name"]).OrderBy(name => name));
		// A file run whose input file is missing stops at once, and the editor still closes.
		editor.GetStatusStrip().Clear();
		editor.GetLeftDock().SetValue(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cql"));
		editor.GetHeaderBar().Clear();
		Assert.False(editor.IsReadOnly2());
		container.Resolve<IDesignSurface>().Highlight(editor);
		Assert.Empty(container.Resolve<IDesignSurface>().GetControls());
		// An editor opened on the connection has no keyspace for the results grid's table action.
		container.Resolve<IProjectExplorer>().AddItemTo(keyspace.GetCluster(), new SourceMatcher());
		Assert.False(((IDatabaseExplorer)Active(container)).GetNodeMenu().GetCellOptions().IsVisible());
		tabs.Dispose();
	}

	[Fact]
	public void ScriptToEditorOpensTheTablesScriptInTheKeyspacesEditor()
	{
		UnityServiceLocator container = Open("cql_editor_script", out SessionNode keyspace);
		IGridRecord items = keyspace.GetSessionNodes().FindByName("items");
		NamedLayerSource form = items.GetFormat().SelectMany(item => item.GetChildren()).OfType<NamedLayerSource>().First();
		container.Resolve<IProjectExplorer>().AddItemTo(items, form.GetChildren().OfType<ConnectionIcon>().Single());
		var editor = (IDatabaseExplorer)Active(container);
		string script = items.GetAttribute(form.GetSource());
		Assert.Contains("price", script);
		Assert.Equal(script, editor.GetTitle2());
	}

	[Fact]
	public void TheDumpEntryWritesTheKeyspaceAndItsTablesToTheFile()
	{
		UnityServiceLocator container = Open("cql_editor_dump", out SessionNode keyspace);
		string path = Path.Combine(Path.GetTempPath(), "cql_editor_dump.cql");
		File.Delete(path);
		container.Resolve<IProjectExplorer>().AddItemTo(keyspace, keyspace.GetFormat().OfType<FilterLabelItem>().Single());
		var dump = (ITableView)Active(container);
		bool ended = false;
		dump.AddValidatedHandler(() => ended = true);
		dump.GetSettings().SetValue(path);
		dump.GetPrimarySource().Clear();
		Until(() => ended);
		string text = File.ReadAllText(path);
		// Keywords are hidden texts; the names come from the keyspace and its table's columns.
		Assert.Contains("cql_editor_dump", text);
		Assert.Contains("price", text);
		File.Delete(path);
	}
}
