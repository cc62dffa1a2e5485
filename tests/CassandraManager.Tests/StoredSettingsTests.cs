using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class StoredSettingsTests
{
	[Fact]
	public void ARegisteredConnectionIsSavedToTheSettingsFileAndReadBack()
	{
		string file = Path.GetTempFileName();
		try
		{
			var container = ProgramContainer.Create();
			container.Resolve<IShellView>();
			IDocumentController explorer = container.Resolve<IDocumentController>();
			explorer.Load();
			var options = new ExportOptions3();
			options.SetDescription("stored connection");
			options.SetTags(new List<string> { "127.0.0.1" });
			explorer.CreateNode(options, string.Empty);
			explorer.RenameItem(file);

			// A new start reads the file through the program's store.
			EditorState state = ProgramContainer.Create().Resolve<IItemRepository<EditorState>>().Find(file);
			Assert.Contains("stored connection", state.Entries().Select(entry => entry.GetHeader()));
		}
		finally
		{
			File.Delete(file);
		}
	}
}
