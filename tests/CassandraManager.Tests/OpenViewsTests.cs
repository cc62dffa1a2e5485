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
	public void AMenuEntryReachesTheSinkRegisteredUnderItsKey()
	{
		var container = ProgramContainer.Create();
		IShellView shell = container.Resolve<IShellView>();
		container.Resolve<IProjectExplorer>().Load();
		IDesignSurface surface = container.Resolve<IDesignSurface>();
		var tabs = (TabControl)container.Resolve<IToolbarModel>();
		// Two type designers opened as the type entry opens them, each with its tab.
		SessionNode keyspace = ProgramContainer.Keyspace(ProgramContainer.Connection(container, "views"), "open_views");
		foreach (string name in new[] { "address", "phone" })
			container.Resolve<FolderCommandSink>().Execute(keyspace.AddTableNode(new ItemNode(name)));
		Assert.Equal(2, tabs.TabCount);

		// The main window hands a chosen entry to the shell, as ShellHost does; "close all tabs"
		// is dispatched to the sink registered under the entry's key.
		shell.AddPanel(new AlwaysAcceptFilter());
		Assert.Empty(surface.GetControls());
		Assert.Equal(0, tabs.TabCount);
		tabs.Dispose();
	}
}
