using ALRATO.MVPCommon.Workarea;

namespace ALRATO.MVP.Views.MainForm
{
	public delegate void MainFormViewNotifyDelegate();

	public delegate void MainFormViewCloseDelegate();

	public delegate void MainFormViewMenuCommandDelegate(MenuCommand menuCommand);

	public enum ViewVisualTheme
	{
		Light,
		Dark
	}

	/// <summary>
	/// The main window's place and splitter sizes, kept between runs. Monitors tells the screen
	/// set that the place was taken on.
	/// </summary>
	public class MainFormViewPosition
	{
		public int XPos { get; set; }

		public int YPos { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		public bool Maximized { get; set; }

		public string Monitors { get; set; }

		public int DBExplorerWidth { get; set; }

		public int DBExplorerDetailsHeight { get; set; }
	}

	public interface IMainFormView
	{
		void CloseView();

		void SetMainMenuCommands(MenuCommandList menuCommands);

		void SetActiveItem(IWorkareaItem item);

		void SetCaption(string caption);

		void SetVisualTheme(ViewVisualTheme visualTheme);

		void SetFontSize(int fontSize);

		void SetSupportHieroglyphs(bool supportHieroglyphs);

		MainFormViewPosition Position { get; set; }

		event MainFormViewNotifyDelegate OnViewShown;

		/// <summary>
		/// The window closes only if a handler calls CloseView.
		/// </summary>
		event MainFormViewCloseDelegate OnViewClose;

		event MainFormViewMenuCommandDelegate OnMenuCommand;
	}
}
