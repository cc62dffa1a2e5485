using ALRATO.MVPCommon.Workarea;
using ALRATO.MVPCommon.MapReduceEditor;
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

public class OutputTypeTests
{
	[Fact]
	public void EachMapReduceOutputTypeRoundTripsThroughItsName()
	{
		var names = new System.Collections.Generic.List<string>(MapReduceEditorOutputTypeHelper.GetOutputTypes());
		Assert.Equal(4, new System.Collections.Generic.HashSet<string>(names).Count);
		foreach (MapReduceEditorOutputType type in System.Enum.GetValues(typeof(MapReduceEditorOutputType)))
		{
			Assert.Equal(type, MapReduceEditorOutputTypeHelper.OutputTypeFromString(MapReduceEditorOutputTypeHelper.OutputTypeToString(type)));
		}
	}
}
