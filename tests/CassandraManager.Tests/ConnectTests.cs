using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ConnectTests
{
	private static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

	[Fact]
	public void TheConnectEntryOpensASessionOnTheServerAndShowsWhereTheLoadStops()
	{
		var container = ProgramContainer.Create();
		IShellView shell = container.Resolve<IShellView>();
		IDocumentController explorer = container.Resolve<IDocumentController>();
		explorer.Load();
		var options = new ExportOptions3();
		options.SetDescription("connect test");
		options.SetTags(new List<string> { "127.0.0.1" });
		IWorkbook connection = explorer.CreateNode(options, string.Empty);

		// The progress form shows what the worker reports; the user closes it.
		string shown = null;
		EventHandler idle = null;
		idle = delegate
		{
			Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ProgressDialog && f.Text == "Error");
			if (form == null)
				return;
			Application.Idle -= idle;
			shown = string.Join("\n", All(form).Select(c => c.Text));
			All(form).OfType<IButtonControl>().First().PerformClick();
		};
		Application.Idle += idle;
		shell.AddPanel(new TrialPageDefinition());

		// The session ran the loader's first statement, the hidden settings query, on the server,
		// which refused it as a syntax error; the failed load leaves the connection closed.
		Assert.Contains(EmbeddedStringTable.GetString(1324712261), shown);
		Assert.False(connection.IsActive());
	}
}
