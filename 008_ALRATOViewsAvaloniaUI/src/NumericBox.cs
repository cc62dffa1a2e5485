using System;
using System.Globalization;
using Avalonia.Controls;

namespace ALRATO.Views.AvaloniaUI
{
	public delegate void NumericBoxTextChangedAction(string text);

	/// <summary>
	/// A text box that holds a whole number; text that is not a number reads as zero.
	/// </summary>
	public class NumericBox : TextBox
	{
		protected override Type StyleKeyOverride => typeof(TextBox);

		public int Value
		{
			get => int.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
			set => Text = value.ToString(CultureInfo.InvariantCulture);
		}

		public void SubscribeTextChanged(NumericBoxTextChangedAction action)
		{
			TextBoxExtension.SubscribeTextChanged(this, (sender, text) => action(text));
		}
	}
}
