using System;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Platform.Storage;

namespace ALRATO.Views.AvaloniaUI
{
	public delegate void OpenFileTextChangedAction(string text);

	public delegate void SaveFileTextChangedAction(string text);

	public delegate void OpenDirectoryTextChangedAction(string text);

	/// <summary>
	/// A text box for a path, with a "..." button that picks the path with the platform's dialog.
	/// </summary>
	public abstract class PathBoxBase : TextBox
	{
		protected override Type StyleKeyOverride => typeof(TextBox);

		protected PathBoxBase()
		{
			var button = new Button { Content = "..." };
			button.Click += async (s, e) =>
			{
				var storage = TopLevel.GetTopLevel(this)?.StorageProvider;
				string path = storage == null || IsReadOnly ? null : await PickAsync(storage);
				if (path != null)
					Text = path;
			};
			InnerRightContent = button;
		}

		protected abstract Task<string> PickAsync(IStorageProvider storage);

		protected void SubscribeText(Action<string> action)
		{
			TextBoxExtension.SubscribeTextChanged(this, (sender, text) => action(text));
		}
	}

	public class OpenFileControl : PathBoxBase
	{
		public string FileName { get => Text; set => Text = value; }

		public void SubscribeTextChanged(OpenFileTextChangedAction action) => SubscribeText(text => action(text));

		protected override async Task<string> PickAsync(IStorageProvider storage)
		{
			var files = await storage.OpenFilePickerAsync(new FilePickerOpenOptions());
			return files.FirstOrDefault()?.TryGetLocalPath();
		}
	}

	public class SaveFileControl : PathBoxBase
	{
		public string FileName { get => Text; set => Text = value; }

		public void SubscribeTextChanged(SaveFileTextChangedAction action) => SubscribeText(text => action(text));

		protected override async Task<string> PickAsync(IStorageProvider storage)
		{
			var file = await storage.SaveFilePickerAsync(new FilePickerSaveOptions());
			return file?.TryGetLocalPath();
		}
	}

	public class OpenDirectoryControl : PathBoxBase
	{
		public string DirName { get => Text; set => Text = value; }

		public void SubscribeTextChanged(OpenDirectoryTextChangedAction action) => SubscribeText(text => action(text));

		protected override async Task<string> PickAsync(IStorageProvider storage)
		{
			var folders = await storage.OpenFolderPickerAsync(new FolderPickerOpenOptions());
			return folders.FirstOrDefault()?.TryGetLocalPath();
		}
	}
}
