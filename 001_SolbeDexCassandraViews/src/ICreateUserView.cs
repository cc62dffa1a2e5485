/*
 * Declares the user dialog: user name, password and confirmation, a superuser flag, an edit-mode
 * switch and a show-command button.
 */
using ALRATO.MVP.Views;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public interface ICreateUserView : IDialogView
    {
        void SetEditMode(bool value);
        ITextViewControl UserName { get; }
        ITextViewControl Password { get; }
        ITextViewControl ConfirmPassword { get; }
        ICheckViewControl Superuser { get; }
        IButtonViewControl ShowCommand { get; }
    }
}
