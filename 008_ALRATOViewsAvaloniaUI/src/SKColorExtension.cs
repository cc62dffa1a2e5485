using System;
using SkiaSharp;
using Avalonia.Media;

namespace ALRATO.Views.AvaloniaUI
{
	public static class SKColorExtension
	{
		/// <summary>
		/// Convert color to IBrush instance by using Color.
		/// </summary>
		/// <param name="color">Color instance.</param>
		/// <returns>IBrush instance.</returns>
		public static IBrush ToSolidBrush(this SKColor color) => new SolidColorBrush(color.ToAvaloniaColor());

		/// <summary>
		/// Converts SkiaSharp.SKColor to Avalonia.Media.Color
		/// </summary>
		/// <param name="color"></param>
		/// <returns>Avalonia.Media.Color</returns>
		public static Color ToAvaloniaColor(this SKColor color)
		{
			// Channels are copied one to one, so alpha is kept and a semi-transparent Skia colour
			// stays semi-transparent in Avalonia.
			return new Color(
				a: color.Alpha,
				r: color.Red,
				g: color.Green,
				b: color.Blue
			);
		}
	}
}
