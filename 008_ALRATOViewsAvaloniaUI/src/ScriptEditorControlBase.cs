using System;
using Avalonia.Controls;
using Avalonia.Media;

namespace ALRATO.Views.AvaloniaUI
{
	public delegate void ScriptEditorControlNotifyEvent(ScriptEditorControlBase sender);

	/// <summary>
	/// A multi-line editor of script text in a fixed-width font.
	/// </summary>
	public class ScriptEditorControlBase : TextBox
	{
		protected override Type StyleKeyOverride => typeof(TextBox);

		public ScriptEditorControlBase()
		{
			AcceptsReturn = true;
			AcceptsTab = true;
			FontFamily = new FontFamily("monospace");
			TextBoxExtension.SubscribeTextChanged(this, (sender, text) => OnScriptChanged?.Invoke(this));
		}

		public string ScriptText { get => Text; set => Text = value; }

		public bool ReadOnly { get => IsReadOnly; set => IsReadOnly = value; }

		public event ScriptEditorControlNotifyEvent OnScriptChanged;
	}
}
