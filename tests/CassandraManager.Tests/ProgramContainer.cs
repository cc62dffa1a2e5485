using System.Reflection;

// Windows Forms under Mono is not thread-safe (its file dialogs share static state), so the tests
// run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The container as Program.Main fills it.
internal static class ProgramContainer
{
	internal static UnityServiceLocator Create()
	{
		var container = new UnityServiceLocator();
		typeof(Program).GetMethod("RegisterServices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { container });
		return container;
	}
}
