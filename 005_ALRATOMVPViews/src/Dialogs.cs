using System.Threading.Tasks;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace ALRATO.MVP.Views
{
	/// <summary>
	/// A handler sets closeWindow to false to keep the dialog open.
	/// </summary>
	public delegate void DialogViewClosePressedDelegate(out bool closeWindow);

	public interface IDialogView
	{
		IButtonViewControl Ok { get; }

		IButtonViewControl Cancel { get; }

		void CloseView();

		event DialogViewClosePressedDelegate OnClosePressed;
	}

	public interface IOptionsView : IDialogView
	{
	}

	public interface IScriptEditorViewBase : IWindowView
	{
	}

	public enum ConfirmationDialogViewResult
	{
		Yes,
		No,
		Cancel
	}

	public interface IConfirmationDialogView
	{
		Task<ConfirmationDialogViewResult> ShowYesNoCancelDialogAsync(string message);

		Task<bool> ShowYesNoDialogAsync(string message);
	}

	/// <summary>
	/// The same questions as IConfirmationDialogView, asked in a window of its own.
	/// </summary>
	public interface IConfirmationDialogForm
	{
		Task<ConfirmationDialogViewResult> ShowYesNoCancelDialogAsync(string message);

		Task<bool> ShowYesNoDialogAsync(string message);
	}

	public interface IErrorDialogView
	{
		Task ShowErrorAsync(string message, string stackTrace);
	}

	public interface IInformationDialogView
	{
		Task ShowMessageAsync(string message, string buttonCaption = "OK", string caption = "Information");
	}

	/// <summary>
	/// ShowAsync gives null when the user cancels.
	/// </summary>
	public interface IInputDialogView
	{
		Task<string> ShowAsync(string title, string message, string value, bool allowEmpty = false);
	}

	public delegate Task WelcomeWindowShown();
}
