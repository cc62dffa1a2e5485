using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CassandraManager;

// Windows Forms under Mono is not thread-safe (its file dialogs share static state), so the tests
// run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The container as Program.Main fills it.
internal static class ProgramContainer
{
	internal static UnityServiceLocator Create()
	{
		var container = new UnityServiceLocator();
		typeof(Program).GetMethod("RegisterServices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { container });
		return container;
	}

	// The container after the start's steps before the activation page: the shell, the saved
	// state, the licence state as the start computes it, and the main window's host.
	internal static UnityServiceLocator Start()
	{
		UnityServiceLocator container = Create();
		container.Resolve<IShellView>();
		IProjectExplorer explorer = container.Resolve<IProjectExplorer>();
		explorer.Load();
		IValueFormatter formatter = container.Resolve<IValueFormatter>();
		var flags = BindingFlags.NonPublic | BindingFlags.Static;
		var first = (DateTime)typeof(AppBootstrap).GetMethod("LoadCreateCassendraSchemaDate", flags).Invoke(null, new object[] { explorer, formatter });
		var second = (DateTime)typeof(AppBootstrap).GetMethod("GetConfigLoadDate", flags).Invoke(null, new object[] { formatter });
		container.Write<LicenseState>(LicenseState.Create(formatter.GetRetentionDays(), first, second));
		container.Resolve<IHost>();
		return container;
	}

	// A connection to this machine registered with the program's explorer and opened. A real
	// connect stops at the hidden settings query, so its settings are those that the settings row
	// would give: the release version.
	internal static QueryTab Connection(UnityServiceLocator container, string name, string version = "3.11.4")
	{
		var options = new ExportOptions3();
		options.SetDescription(name);
		options.SetTags(new List<string> { "127.0.0.1" });
		var tab = (QueryTab)container.Resolve<IDocumentController>().CreateNode(options, string.Empty);
		ExecutionResult state = tab.GetState();
		state.Begin();
		var settings = new ConnectionSettings();
		settings.SetPolicy(new VersionChecks(new VersionNumber(Version.Parse(version)), VersionNumber.Empty()));
		typeof(SchemaLoader2).GetField("_settings", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(state, settings);
		tab.SetState(state);
		return tab;
	}

	// A table node under the keyspace, added as the loader's row would add it; the first column is
	// its key.
	internal static void Table(UnityServiceLocator container, SessionNode keyspace, string name, params string[] columns)
	{
		var table = new ClientOptions(name);
		foreach (string column in columns)
			table.GetHandlers().AddItem(new ItemValue(column));
		table.GetFilters().GetNames().Add(columns[0]);
		container.Resolve<IDocumentController>().CreateCursor(keyspace, table);
	}

	// A keyspace (made on the server if new) and its node under the connection, opened as the
	// loader's row would add it.
	internal static SessionNode Keyspace(QueryTab tab, string name)
	{
		tab.GetCassandraSession().Execute("CREATE KEYSPACE IF NOT EXISTS " + name + " WITH replication = {'class': 'SimpleStrategy', 'replication_factor': 1}");
		var node = (SessionNode)tab.RunQuery(new ExportOptions4(name));
		ExecutionResult state = node.GetState();
		state.Begin();
		node.SetState(state);
		return node;
	}
}

// The settings file lives under XDG_CONFIG_HOME (Mono's ApplicationData): each test gets its own.
internal sealed class TempSettings : IDisposable
{
	readonly string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
	readonly string oldDesktop = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
	internal readonly string Folder = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));

	// Mono's file dialogs start on the desktop folder, which must exist.
	internal TempSettings()
	{
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
		Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Directory.CreateDirectory(Folder).FullName);
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
		Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", oldDesktop);
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			form.Dispose();
		if (Directory.Exists(Folder))
			Directory.Delete(Folder, true);
	}
}
