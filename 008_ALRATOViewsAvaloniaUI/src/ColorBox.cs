using System;
using Avalonia.Controls;
using Avalonia.Media;

namespace ALRATO.Views.AvaloniaUI
{
	/// <summary>
	/// A text box that holds a colour as a name or #AARRGGBB text; empty text is no colour.
	/// </summary>
	public class ColorBox : TextBox
	{
		protected override Type StyleKeyOverride => typeof(TextBox);

		public Color Color
		{
			get => Color.TryParse(Text, out Color color) ? color : default;
			set => Text = value.ToString();
		}

		public bool IsColorSelected => Color.TryParse(Text, out _);

		public bool IsEmptyColor
		{
			get => string.IsNullOrEmpty(Text);
			set
			{
				if (value)
					Text = string.Empty;
			}
		}

		public void SubscribeColorChanged(Action<Color> action)
		{
			TextBoxExtension.SubscribeTextChanged(this, (sender, text) => action(Color));
		}
	}
}
