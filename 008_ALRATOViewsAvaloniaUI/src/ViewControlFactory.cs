/*
 * Builds the view-control adapter that matches each supported Avalonia or custom control, so
 * presenters work only through the view-control interfaces. Overload resolution on the argument's
 * static type picks the adapter. Each call constructs a new adapter, and nothing is cached.
 * Adapters subscribe to their control's events in their constructors, so calling a factory method
 * twice for one control leaves two adapters attached, each raising its own events.
 */
using Avalonia.Controls;

using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views;

namespace ALRATO.Views.AvaloniaUI 
{
	public class ViewControlFactory : IViewControlFactory
	{
        public IButtonViewControl Create(MenuItem menuItem)
        {
            return new MenuItemViewControl(menuItem);
        }
        public IButtonViewControl Create(NativeMenuItem menuItem)
        {
            return new NativeMenuItemViewControl(menuItem);
        }
        public IButtonViewControl Create(Button button)
		{
			return new ButtonViewControl(button);
		}

		public ITextViewControl Create(TextBox textBox, 
                                       TextBlock label = null)
		{
			return new TextBoxViewControl(textBox, label);
		}

        /// <summary>
        /// A separate name is needed because an overload with the same TextBox and TextBlock
        /// parameters would clash with Create above; this one returns a combo-edit adapter over a
        /// text box.
        /// </summary>
        public IComboEditViewControl CreateComboBox(TextBox textBox, 
                                                    TextBlock label = null)
        {
			return new ComboBoxViewControl2(textBox, label);
		}

		public ITextViewControl Create(SaveFileControl saveFileControl, 
                                       TextBlock label = null)
		{
			return new SaveFileViewControl(saveFileControl, label);
		}

		public ITextViewControl Create(OpenFileControl openFileControl, 
                                       TextBlock label = null)
		{
			return new OpenFileViewControl(openFileControl, label);
		}

		public ITextViewControl Create(OpenDirectoryControl openDirControl, 
                                       TextBlock label = null)
		{
			return new OpenDirectoryViewControl(openDirControl, label);
		}

		public ITextViewControl Create(ScriptEditorControlBase scriptEditor, 
                                       TextBlock label = null)
		{
			return new ScriptEditorViewControl(scriptEditor, label);
		}

		public ICheckViewControl Create(CheckBox checkBox)
		{
			return new CheckBoxViewControl(checkBox);
		}

		public ICheckViewControl Create(RadioButton radioButton)
		{
			return new RadioButtonViewControl(radioButton);
		}

		/// <summary>
		/// NumericBox and NumericUpDown get different adapters: the first truncates set values to
		/// int, while the second keeps the decimal and reads an empty box as zero.
		/// </summary>
		public INumberViewControl Create(NumericBox numericBox, 
                                         TextBlock label = null)
		{
			return new NumberBoxViewControl(numericBox, label);
		}

		public INumberViewControl Create(NumericUpDown numericBox, 
                                         TextBlock label = null)
		{
			return new NumberUpDownViewControl(numericBox, label);
		}

		public ILabelViewControl CreateLabel(TextBlock textBlock)
		{
			return new TextBlockViewControl(textBlock);
		}

		public IComboEditViewControl Create(ComboBox comboBox, 
                                            TextBlock label = null)
		{
			return new ComboBoxViewControl(comboBox, label);
		}
        
		public IColorViewControl Create(ColorBox colorBox,
                                        TextBlock label = null)
		{
			return new ColorBoxViewControl(colorBox, label);
		}
	} // class ViewControlFactory
} // namespace ALRATO.Views.AvaloniaUI
