using ALRATO.MVPCommon.Workarea;
using Xunit;

public class MenuCommandTests
{
	[Fact]
	public void MenuCommandListFindsANestedCommandByNameOnlyWhenAskedTo()
	{
		var open = new MenuCommandGroup("Open");
		var list = new MenuCommandList(new MenuCommandGroup("File", open));
		Assert.Same(open, list.FindByName("Open", true));
		Assert.Null(list.FindByName("Open", false));
	}
}
