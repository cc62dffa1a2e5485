using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using Xunit;

public class SchemaDialogTests
{
	// The program's container with its shell, explorer and main window, as the program starts
	// them (the window listens to the shell's changes).
	private static UnityServiceLocator Start()
	{
		var container = ProgramContainer.Create();
		container.Resolve<IShellView>();
		container.Resolve<IProjectExplorer>().Load();
		container.Resolve<IHost>();
		return container;
	}

	// A node's menu entry of the given type, as the tree offers it; handed over as a click does.
	private static void Click<T>(UnityServiceLocator container, IDocumentNode node) where T : MenuItem
	{
		MenuItem item = node.GetFormat().Cast<MenuItem>().OfType<T>().First();
		container.Resolve<IProjectExplorer>().AddItemTo(node, item);
	}

	// A table node for a table made on the server, added as the loader adds it from its rows (the
	// column types stay unparsed: the type pattern is a hidden text).
	private static KeyspaceNode Table(UnityServiceLocator container, SessionNode keyspace, string name)
	{
		keyspace.GetSessionHandle().Execute("CREATE TABLE IF NOT EXISTS " + name + " (id int PRIMARY KEY, v text)");
		var options = new ClientOptions(name);
		options.GetHandlers().Add(new ItemValue("id"));
		options.GetHandlers().Add(new ItemValue("v"));
		options.GetFilters().GetNames().Add("id");
		return (KeyspaceNode)container.Resolve<IDocumentController>().CreateCursor(keyspace, options);
	}

	// Runs the step on each tick of the modal loops that the action opens, until the step is done
	// (or 10 s have passed: then the windows are closed and the test's checks fail).
	private static void WithModal(Action open, Func<bool> step)
	{
		using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
		{
			int ticks = 0;
			timer.Tick += (s, e) =>
			{
				if (step() || ++ticks > 200)
				{
					timer.Stop();
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
						form.Close();
				}
			};
			timer.Start();
			open();
		}
	}

	private static T Visible<T>() where T : Form => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);

	private static void Dispose(UnityServiceLocator container)
	{
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			form.Dispose();
		((Control)container.Resolve<IToolbarModel>()).Dispose();
	}

	[Fact]
	public void TheNewKeyspaceDialogRefusesAnEmptyNameAndScriptsTheReplicationOfItsKind()
	{
		var container = Start();
		QueryTab connection = ProgramContainer.Connection(container, "schema_dialog");
		bool? emptyAccepted = null;
		string script = null;
		WithModal(() => Click<ParentGateNode>(container, connection), () =>
		{
			EntryListForm dialog = Visible<EntryListForm>();
			EditorFactory shown = Visible<EditorFactory>();
			if (shown != null)
			{
				script = All(shown).OfType<FastColoredTextBox>().First().Text;
				shown.Close();
			}
			else if (dialog != null && emptyAccepted == null)
			{
				dialog.NameEdit.Controls.OfType<TextBox>().Single().Text = string.Empty;
				emptyAccepted = dialog.LeftButton.Enabled;
				dialog.NameEdit.Controls.OfType<TextBox>().Single().Text = "ks_new";
				// Its script button: the statement for the dialog's values, with the default kind's
				// replication (a factor of 3).
				var button = (Control)typeof(EntryListForm).GetField("actionButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
				dialog.BeginInvoke((Action)(() => button.Controls.OfType<Button>().Single().PerformClick()));
			}
			else if (dialog != null && script != null)
			{
				dialog.Close();
				return true;
			}
			return false;
		});
		Assert.False(emptyAccepted);
		Assert.Contains("\"ks_new\"", script);
		Assert.Contains(EmbeddedStringTable.GetString(1324728307) + string.Format(EmbeddedStringTable.GetString(1324728157), 3) + EmbeddedStringTable.GetString(1324665663), script);
		Dispose(container);
	}

	[Fact]
	public void TheTableDesignerOpensForANewTableAndForAnExistingOneWhoseColumnDialogStopsAtTheHiddenTypePattern()
	{
		var container = Start();
		QueryTab connection = ProgramContainer.Connection(container, "schema_designer");
		SessionNode keyspace = ProgramContainer.Keyspace(connection, "schema_designer");
		KeyspaceNode table = Table(container, keyspace, "designed");
		IDesignSurface surface = container.Resolve<IDesignSurface>();

		Click<ImageItem>(container, keyspace);
		var created = (ISessionContext)surface.GetActiveControl();
		Assert.False(created.IsEditing());
		Click<FileCheckItem>(container, table);
		var altered = (ISessionContext)surface.GetActiveControl();
		Assert.True(altered.IsEditing());
		Assert.Equal(new[] { "id", "v" }, altered.Columns().Select(c => c.GetTitle()));

		// Adding a column: its dialog opens; the type "int" is refused where its pattern is hidden.
		altered.SetViewMode(TableViewMode.Columns);
		string error = null;
		WithModal(() => altered.AddColumnCommand().Clear(), () =>
		{
			MessageDialog message = Visible<MessageDialog>();
			EntryDialog dialog = Visible<EntryDialog>();
			if (message != null)
			{
				error = message.GetMessage();
				message.Close();
			}
			else if (dialog != null && error == null)
			{
				dialog.valueEdit.Controls.OfType<TextBox>().Single().Text = "w";
				All(dialog).OfType<ComboBox>().Single().Text = "int";
				dialog.BeginInvoke((Action)(() => dialog.LeftButton.Controls.OfType<Button>().Single().PerformClick()));
			}
			else if (dialog != null)
			{
				dialog.Close();
				return true;
			}
			return false;
		});
		Assert.Contains("1:2", error);
		Assert.Equal(2, altered.Columns().Count());
		Dispose(container);
	}

	[Fact]
	public void TheDataGridOfATableLoadsThroughTheSessionAndShowsTheServersAnswer()
	{
		var container = Start();
		QueryTab connection = ProgramContainer.Connection(container, "schema_grid");
		SessionNode keyspace = ProgramContainer.Keyspace(connection, "schema_grid");
		KeyspaceNode table = Table(container, keyspace, "rows");
		Click<FileCheckItem>(container, table);
		var editor = (ISessionContext)container.Resolve<IDesignSurface>().GetActiveControl();
		string answer = null;
		editor.AddNotificationHandler(message => answer = message);

		editor.SetViewMode(TableViewMode.Data);
		for (int i = 0; i < 200 && answer == null; i++)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
		// The grid's SELECT is a hidden text: the stand-in answers it as a syntax error.
		Assert.StartsWith("line 1:0 no viable alternative at input 's", answer);
		Dispose(container);
	}

	private static IEnumerable<Control> All(Control control) => new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));
}
