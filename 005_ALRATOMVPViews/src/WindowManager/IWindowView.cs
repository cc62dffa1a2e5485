using SkiaSharp;
using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.MVP.Views.WindowManager
{
	/// <summary>
	/// A child window shown as a page of the main form.
	/// </summary>
	public interface IWindowView
	{
		string Caption { get; }

		string CaptionHint { get; }

		SKBitmap Glyph { get; }

		SKColor? TabColor { get; }

		void ShowWindow();

		void CloseWindow();

		void SetActiveWindow(bool isActive);

		/// <summary>
		/// Puts the window into the page that the window manager made for it.
		/// </summary>
		void SetParent(object parent);
	}

	public delegate void WindowManagerViewCloseWindow(IWindowView window);

	public delegate void MainFormViewActiveWindowChangingDelegate(IWindowView window);

	public interface IWindowManagerView
	{
		void AddWindow(IWindowView window);

		void RemoveWindow(IWindowView window);

		void SetActiveWindow(IWindowView activeWindow);

		void WindowChanged(IWindowView window);

		IButtonViewControl NextWindow { get; }

		IButtonViewControl PrevWindow { get; }

		IButtonViewControl CloseAllWindow { get; }

		IButtonViewControl CloseAllButThisWindow { get; }

		event WindowManagerViewCloseWindow OnCloseWindowClick;

		event MainFormViewActiveWindowChangingDelegate OnActiveWindowChanging;
	}
}
