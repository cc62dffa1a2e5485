using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

// Connections and folders made through the program's entries and its connection dialog, saved as
// the program saves them and read back by a second start. The settings file goes to a temp folder.
public class ConnectionTests : IDisposable
{
	readonly TempSettings settings = new TempSettings();

	public void Dispose() => settings.Dispose();

	// A start of the program: its container, the shell, the saved state loaded.
	static UnityServiceLocator Start()
	{
		var container = ProgramContainer.Create();
		container.Resolve<IShellView>();
		container.Resolve<IProjectExplorer>().Load();
		return container;
	}

	// Runs an action that opens modal windows; each step acts on the next visible window of its type.
	static void Modal(Action action, params (Type type, Action<Form> act)[] steps)
	{
		var queue = new Queue<(Type type, Action<Form> act)>(steps);
		using (var timer = new Timer { Interval = 50 })
		{
			timer.Tick += (s, e) =>
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
				// The step runs after the tick, so the timer ticks on in the windows it opens.
				if (queue.Count != 0 && top != null && top.GetType() == queue.Peek().type)
				{
					Action<Form> act = queue.Dequeue().act;
					top.BeginInvoke((Action)(() => act(top)));
				}
			};
			timer.Start();
			action();
		}
		Assert.Empty(queue);
	}

	static Control Named(Control root, string name) => All(root).First(c => c.Name == name);
	static Control Named(Control root, int id) => Named(root, EmbeddedStringTable.GetString(id));
	static IEnumerable<Control> All(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
	static void Click(Control root, string name) => ((IButtonControl)Named(root, name)).PerformClick();

	// The connection dialog's name and hosts, as a user fills them.
	static void Fill(Form dialog, string name, params string[] hosts)
	{
		Named(dialog, "virtualNodeFilter").Text = name;
		foreach (string host in hosts)
		{
			Named(dialog, 1324711520).Text = host;
			((IButtonControl)Named(dialog, 1324711556)).PerformClick();
		}
	}

	static void NewConnection(UnityServiceLocator container, Action<Form> fill) =>
		Modal(() => container.Resolve<IShellView>().AddPanel(new TextKeyedItem()), (typeof(auz), f => { fill(f); Click(f, "btnOK"); }));

	[Fact]
	public void ConnectionsMadeInTheDialogAreThereAfterARestart()
	{
		UnityServiceLocator container = Start();
		NewConnection(container, f => { Fill(f, "one", "10.0.0.1", "10.0.0.2"); ((SpinEdit)Named(f, 1324711537)).Value = 9043; });
		// A host given again is refused; the hosts before it in the same input are kept.
		Modal(() => container.Resolve<IShellView>().AddPanel(new TextKeyedItem()),
			(typeof(auz), f => { Fill(f, "two", "10.0.0.1", "10.0.0.3, 10.0.0.1"); Click(f, "btnOK"); }),
			(typeof(MessageDialog), f => f.Close()));

		container = Start();
		IWorkbook book = container.Resolve<IDocumentController>().FindNode("one");
		Assert.Equal(new[] { "10.0.0.1", "10.0.0.2" }, book.GetBook().GetTags());
		Assert.Equal(9043, book.GetBook().GetCount());
		Assert.Equal(new[] { "10.0.0.1", "10.0.0.3" }, container.Resolve<IDocumentController>().FindNode("two").GetBook().GetTags());
	}

	[Fact]
	public void AFolderAndTheConnectionMovedIntoItAreThereAfterTheShellCloses()
	{
		UnityServiceLocator container = Start();
		IProjectExplorer explorer = container.Resolve<IProjectExplorer>();
		var options = new ExportOptions3();
		options.SetDescription("one");
		IWorkbook book = container.Resolve<IDocumentController>().CreateNode(options, string.Empty);
		Modal(() => container.Resolve<IShellView>().AddPanel(new ContainerNodeItem()),
			(typeof(InputDialog), f => { All(f).OfType<TextEdit>().First().Text = "f1"; All(f).OfType<IButtonControl>().First(b => b.DialogResult == DialogResult.OK).PerformClick(); }));
		explorer.AddItemTo(book, book.GetFormat().SelectMany(i => i.GetChildren()).OfType<NamedImageItem>().Single(i => i.GetSourceName() == "f1"));
		container.Resolve<IHost>();
		container.Resolve<IShellView>().Close();

		container = Start();
		Assert.Equal("f1", container.Resolve<IDocumentController>().FindNode("one").GetParent2().GetName());
		Assert.Equal(1, container.Resolve<IProjectExplorer>().GetItemList().FindByName("f1").GetDepth());
	}

	[Fact]
	public void SshSettingsFromTheDialogsSshPanelAreThereAfterARestart()
	{
		NewConnection(Start(), f =>
		{
			Fill(f, "one", "10.0.0.1");
			((CheckEdit)Named(f, "virtualNodeCheckBox")).Checked = true;
			Named(f, 1324644347).Text = "10.0.0.9";
			((SpinEdit)Named(f, 1324644195)).Value = 2222;
			Named(f, 1324644263).Text = "tunnel";
			Named(f, 1324644237).Text = "secret";
		});

		ExportOptions3 book = Start().Resolve<IDocumentController>().FindNode("one").GetBook();
		Assert.True(book.IsLocked());
		Assert.Equal(new object[] { "10.0.0.9", 2222u, "tunnel", "secret", false },
			new object[] { book.GetOptions().Label, book.GetOptions().FontSize, book.GetOptions().Path, book.GetOptions().Author, book.GetOptions().Enabled });
	}

	[Fact]
	public void TheDialogRefusesANameThatAConnectionHas()
	{
		UnityServiceLocator container = Start();
		NewConnection(container, f => Fill(f, "one", "10.0.0.1"));
		string shown = null;
		Modal(() => container.Resolve<IShellView>().AddPanel(new TextKeyedItem()),
			(typeof(auz), f => { Fill(f, "one", "10.0.0.2"); Click(f, "btnOK"); }),
			(typeof(MessageDialog), f => { shown = ((MessageDialog)f).GetMessage(); f.Close(); }),
			(typeof(auz), f => Click(f, "btnCancel")));

		Assert.Equal(EmbeddedStringTable.GetString(1324660181) + "one" + EmbeddedStringTable.GetString(1324725179), shown);
		Assert.Equal(new[] { "10.0.0.1" }, container.Resolve<IDocumentController>().FindNode("one").GetBook().GetTags());
	}
}
