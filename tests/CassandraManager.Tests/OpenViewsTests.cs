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
}
