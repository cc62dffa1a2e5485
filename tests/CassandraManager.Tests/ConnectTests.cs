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

	[Fact]
	public void TheMainMenusDeleteEntryIsEnabledForTheConnectionThatOffersItAndDeletesIt()
	{
		using (new TempSettings())
		{
			var container = ProgramContainer.Start();
			IHost host = container.Resolve<IHost>();
			host.GetShell().OpenDocument(container.Resolve<IIdentityInfo>());
			host.Launch();
			var options = new ExportOptions3();
			options.SetDescription("menu delete");
			options.SetTags(new List<string> { "127.0.0.1" });
			IDocumentController explorer = container.Resolve<IDocumentController>();
			explorer.CreateNode(options, string.Empty);

			// The selected closed connection offers the delete entry in its own menu, so the main
			// menu's entry is enabled as its drop-down opens; it deletes the connection once the user
			// agrees.
			ToolStripMenuItem group = ((Form)host.GetConfig()).MainMenuStrip.Items.OfType<ToolStripMenuItem>()
				.First(g => g.DropDownItems.OfType<ToolStripMenuItem>().Any(e => e.Tag is ConfigurationLoader));
			ToolStripMenuItem delete = group.DropDownItems.OfType<ToolStripMenuItem>().Single(e => e.Tag is ConfigurationLoader);
			group.ShowDropDown();
			Assert.True(delete.Enabled);
			group.HideDropDown();
			EventHandler idle = null;
			idle = delegate
			{
				Form form = Application.OpenForms.OfType<MessageDialog4>().FirstOrDefault();
				if (form == null)
					return;
				Application.Idle -= idle;
				All(form).OfType<IButtonControl>().First(b => b.DialogResult == DialogResult.Yes).PerformClick();
			};
			Application.Idle += idle;
			delete.PerformClick();
			Assert.False(explorer.Exists("menu delete"));
		}
	}
}
