/*
 * Declares the role dialog: role name, password with confirmation, superuser and login flags,
 * free-text options and a button that shows the command. SetEditMode switches its mode.
 */
using ALRATO.MVP.Views;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public interface ICreateRoleView : IDialogView
    {
        void SetEditMode(bool value);
        ITextViewControl RoleName { get; }
        ITextViewControl Password { get; }
        ITextViewControl ConfirmPassword { get; }
        ICheckViewControl IsSuperuser { get; }
        ICheckViewControl CanLogin { get; }
        ITextViewControl Options { get; }
        IButtonViewControl ShowCommand { get; }
    }
}
