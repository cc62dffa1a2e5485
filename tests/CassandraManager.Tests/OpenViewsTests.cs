using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class OpenViewsTests
{
	[Fact]
	public void EachOpenViewHasATabInTheMainWindowThatFollowsTheActiveView()
	{
		var container = ProgramContainer.Create();
		container.Resolve<IShellView>();
		container.Resolve<IProjectExplorer>().Load();
		IAcceptor acceptor = container.Resolve<IAcceptor>();
		IDesignSurface surface = container.Resolve<IDesignSurface>();
		var tabs = (TabControl)container.Resolve<IToolbarModel>();
		// The user's choices reach a tab strip that is on screen.
		var handle = tabs.Handle;
		IViewItem first = container.Resolve<IRecordView>(), second = container.Resolve<IRecordView>();
		var firstPanel = (Control)container.Resolve<IPageEditor2>();
		var secondPanel = (Control)container.Resolve<IPageEditor2>();

		acceptor.Register(first, (IPanelHost)firstPanel);
		acceptor.Register(second, (IPanelHost)secondPanel);
		Assert.Equal(2, tabs.TabCount);
		Assert.Same(tabs.TabPages[1], secondPanel.Parent);

		surface.SetActiveControl(second);
		Assert.Same(secondPanel.Parent, tabs.SelectedTab);
		// The user picks the first tab: its view becomes the active one.
		tabs.SelectedIndex = 0;
		Assert.Same(first, surface.GetActiveControl());

		acceptor.Unregister(first);
		Assert.Equal(1, tabs.TabCount);
		Assert.Same(secondPanel.Parent, tabs.SelectedTab);
		Assert.Same(second, surface.GetActiveControl());
		tabs.Dispose();
	}

	[Fact]
	public void AMiddleClickOnATabClosesItsViewAndCtrlF4ClosesThemAll()
	{
		using (new TempSettings())
		{
			var container = ProgramContainer.Start();
			var tabs = (TabControl)container.Resolve<IToolbarModel>();
			var handle = tabs.Handle;
			var flags = BindingFlags.NonPublic | BindingFlags.Instance;
			IProjectExplorer explorer = container.Resolve<IProjectExplorer>();
			IDesignSurface surface = container.Resolve<IDesignSurface>();
			QueryTab connection = ProgramContainer.Connection(container, "tabs_close");
			// Two CQL editors, on the connection and on its keyspace.
			explorer.AddItemTo(connection, new SourceMatcher());
			explorer.AddItemTo(ProgramContainer.Keyspace(connection, "tabs_close"), new SourceMatcher());
			IViewItem keyspaceEditor = surface.GetActiveControl();
			Assert.Equal(2, tabs.TabCount);

			Rectangle connectionTab = tabs.GetTabRect(0);
			typeof(Control).GetMethod("OnMouseUp", flags).Invoke(tabs, new object[] { new MouseEventArgs(MouseButtons.Middle, 1, connectionTab.X + 2, connectionTab.Y + 2, 0) });
			Assert.Equal(1, tabs.TabCount);
			Assert.Same(keyspaceEditor, Assert.Single(surface.GetControls()));

			explorer.AddItemTo(connection, new SourceMatcher());
			Assert.Equal(2, tabs.TabCount);
			typeof(Control).GetMethod("ProcessCmdKey", flags).Invoke(tabs, new object[] { new Message(), Keys.Control | Keys.F4 });
			Assert.Equal(0, tabs.TabCount);
			Assert.Empty(surface.GetControls());
			tabs.Dispose();
		}
	}

	// With a CQL editor in front, the types folder's new-type entry and the header entry of a type,
	// view, function or aggregate bring the editor they open to the front.
	[Fact]
	public void ANewEditorComesInFrontOfTheCqlEditor()
	{
		using (new TempSettings())
		{
			var container = ProgramContainer.Start();
			QueryTab tab = ProgramContainer.Connection(container, "front");
			SessionNode ks = ProgramContainer.Keyspace(tab, "schema_front");
			var controller = container.Resolve<IDocumentController>();
			IDesignSurface surface = container.Resolve<IDesignSurface>();
			IDocumentNode types = ks.GetChildren().OfType<PlaceholderNode3>().Single();
			IProjectExplorer explorer = container.Resolve<IProjectExplorer>();
			explorer.AddItemTo(tab, new SourceMatcher());
			IViewItem cql = surface.GetActiveControl();
			foreach (IDocumentNode node in new IDocumentNode[] { types, controller.CreateSelection(ks, new ItemNode("point")), controller.CreateView(ks, new ConfigurableNode("by_name")), controller.CreateLayer(ks, new OptionSetRecord("plus")), controller.CreateFilter(ks, new ConnectionOptions("total")) })
			{
				surface.SetActiveControl(cql);
				explorer.AddItemTo(node, node.GetFormat().Single(e => e.GetType() == (node == types ? typeof(KeyspaceNodeItem) : typeof(LabelledPairItem))));
				Assert.Same(surface.GetControls().Last(), surface.GetActiveControl());
			}
		}
	}
}
