/*
 * Wraps a parameterless action as an ICommand that is always executable, ignores the command
 * parameter and never raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace ALRATO.Views.AvaloniaUI
{
    public class SimpleCommand : ICommand
    {
        private readonly Action mExecAction;
        public SimpleCommand(Action execAction) {
            // A null action is rejected here, so Execute can call it without a check.
            mExecAction = execAction ?? throw new ArgumentNullException(nameof(execAction));
        }

        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => mExecAction();
        public event EventHandler CanExecuteChanged;
    }
}
