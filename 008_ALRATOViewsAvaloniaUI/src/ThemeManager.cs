using Avalonia.Controls;
using Avalonia.Styling;

namespace ALRATO.Views.AvaloniaUI
{
	public enum AvaloniaVisualTheme
	{
		Light,
		Dark
	}

	/// <summary>
	/// Holds the chosen theme and applies it to each window as it opens.
	/// </summary>
	public static class ThemeManager
	{
		public static AvaloniaVisualTheme VisualTheme { get; set; }

		public static void SetStyle(Window window)
		{
			window.RequestedThemeVariant = VisualTheme == AvaloniaVisualTheme.Dark ? ThemeVariant.Dark : ThemeVariant.Light;
		}
	}
}
