/*
 * Adapts an Avalonia TextBox to the text view-control interface. It passes Value, selection and
 * read-only state straight to the box and relays the box's text changes as ValueChanged.
 */
using System;
using Avalonia.Controls;

using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI 
{
	internal class TextBoxViewControl : ControlViewControl, ITextViewControl
	{
		private readonly Avalonia.Controls.TextBox mTextBox;
		#region Constructors

		internal TextBoxViewControl(Avalonia.Controls.TextBox textBox, 
                                    Avalonia.Controls.TextBlock label = null) :
			base(textBox, label)
		{
			if (textBox == null)
				throw new ArgumentNullException(nameof(textBox));
			mTextBox = textBox;
            // Both the sending box and its new text are dropped; subscribers receive only this
            // adapter and read Value.
            mTextBox.SubscribeTextChanged(delegate (TextBox sender, string value)
                                          {
                                              ValueChanged?.Invoke(this);
                                          });
        }
		#endregion

        #region IEditViewControl members
        public void SelectAll()
        {
            mTextBox.SelectAll();
        }

        public bool ReadOnly
		{
			get => mTextBox.IsReadOnly;
            set => mTextBox.IsReadOnly = value;
        }

        /// <summary>
        /// Value is the box's Text with no trimming or conversion.
        /// </summary>
        public string Value
		{
			get => mTextBox.Text;
            set => mTextBox.Text = value;
        }

        public event EditControlChangedDelegate<string> ValueChanged;
        #endregion
    } // class TextBoxViewControl
} // namespace ALRATO.Views.AvaloniaUI
