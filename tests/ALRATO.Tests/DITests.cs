using ALRATO.DI;
using Xunit;

public class DITests
{
	public interface IShape { }
	public class Square : IShape { }
	public class Circle : IShape { }

	[Fact]
	public void DIContainerResolvesByNameAndAsSingleton()
	{
		var container = new DIContainer();
		container.RegisterType<IShape, Square>("square");
		container.RegisterType<IShape, Circle>("circle");
		Assert.IsType<Circle>(container.Resolve<IShape>("circle"));
		Assert.IsType<Square>(container.Resolve<IShape>("square"));

		var single = new DIContainer();
		single.RegisterTypeSingleton<IShape, Square>();
		Assert.Same(single.Resolve<IShape>(), single.Resolve<IShape>());
	}
}
