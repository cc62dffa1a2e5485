/*
 * Blocking dialog helpers: each shows a dialog and then runs a nested dispatcher loop until the
 * dialog's task finishes. A continuation on that task cancels the token that the loop watches.
 */
using Avalonia.Controls;
using Avalonia.Threading;
using ALRATO.Utils;
using System;
using System.Threading;

namespace ALRATO.Views.AvaloniaUI
{
    public static class WindowExtension
    {
        [Obsolete("Use async")]
        public static void ShowDialogSync(this FormBase form)
        {
            // With no parent window, the form is shown modeless and the method returns at once.
            if (FormBase.ParentWindow == null)
            {
                form.ShowView();
            }
            else
            {
                var task = form.ShowDialog(FormBase.ParentWindow);

                var cts = new CancellationTokenSource();
                task.ContinueWith(_ => cts.Cancel());
                Dispatcher.UIThread.MainLoop(cts.Token);
            }
        }

        [Obsolete("Use async")]
        public static TResult ShowDialogSync<TResult>(this Window window, Window parent)
        {
            var task = window.ShowDialog<TResult>(parent);

            var cts = new CancellationTokenSource();
            task.ContinueWith(_ => cts.Cancel());
            Dispatcher.UIThread.MainLoop(cts.Token);
            // The loop ends only after the task has finished, so Result does not block here.
            return task.Result;
        }
    }
}
