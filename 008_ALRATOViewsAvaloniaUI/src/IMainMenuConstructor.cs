using System.Collections.Generic;
using Avalonia.Controls;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;
using ALRATO.MVPCommon.Workarea;

namespace ALRATO.Views.AvaloniaUI
{
	public delegate void MenuItemClicked(MenuCommand menuCommand);

	public delegate void WindowItemClicked(IWindowView window);

	/// <summary>
	/// Builds the main form's menu from menu commands and keeps its Window menu in step with the
	/// open windows.
	/// </summary>
	public interface IMainMenuConstructor
	{
		/// <summary>
		/// Null where the menu is not a control of the form (a native menu).
		/// </summary>
		Control MenuControl { get; }
		IEnumerable<MenuCommand> MenuCommands { get; }

		event MenuItemClicked OnMenuItemClicked;
		event WindowItemClicked OnWindowItemClicked;

		IButtonViewControl NextWindow { get; }
		IButtonViewControl PrevWindow { get; }
		IButtonViewControl CloseAllWindow { get; }
		IButtonViewControl CloseAllButThisWindow { get; }

		void CreateMainMenu(MenuCommandList menuCommands, Window mainWindow);
		bool UpdateMenuItem(MenuCommand menuCommand, IWorkareaItem item);
		void AddWindow(IWindowView window);
		void UpdateWindowCaption(IWindowView window);
		void UpdateActiveWindow(IWindowView window);
		bool RemoveWindow(IWindowView window);
	}
}
