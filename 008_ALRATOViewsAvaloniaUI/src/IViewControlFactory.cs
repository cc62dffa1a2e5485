using Avalonia.Controls;
using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI
{
	/// <summary>
	/// Makes the presenter-facing adapter for an Avalonia control.
	/// </summary>
	public interface IViewControlFactory
	{
		IButtonViewControl Create(MenuItem menuItem);
		IButtonViewControl Create(NativeMenuItem menuItem);
		IButtonViewControl Create(Button button);
		ITextViewControl Create(TextBox textBox, TextBlock label = null);
		IComboEditViewControl CreateComboBox(TextBox textBox, TextBlock label = null);
		ITextViewControl Create(SaveFileControl saveFileControl, TextBlock label = null);
		ITextViewControl Create(OpenFileControl openFileControl, TextBlock label = null);
		ITextViewControl Create(OpenDirectoryControl openDirControl, TextBlock label = null);
		ITextViewControl Create(ScriptEditorControlBase scriptEditor, TextBlock label = null);
		ICheckViewControl Create(CheckBox checkBox);
		ICheckViewControl Create(RadioButton radioButton);
		INumberViewControl Create(NumericBox numericBox, TextBlock label = null);
		INumberViewControl Create(NumericUpDown numericBox, TextBlock label = null);
		ILabelViewControl CreateLabel(TextBlock textBlock);
		IComboEditViewControl Create(ComboBox comboBox, TextBlock label = null);
		IColorViewControl Create(ColorBox colorBox, TextBlock label = null);
	}
}
