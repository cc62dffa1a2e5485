/*
 * Shows modal dialogs inside a window by layering them over a given Grid instead of opening
 * separate windows. ShowDialogAsync wraps the control in a highlighted border, puts it on a
 * covering overlay in the container, clears the highlight from earlier dialogs, and then awaits a
 * TaskCompletionSource. CloseDialog removes that overlay, completes the task so the awaiting
 * caller resumes, and gives the highlight and focus back to the newest dialog still open.
 * DialogHostRecord keeps together the parts that CloseDialog needs to undo.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using ALRATO.MVP.Views.MainForm;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ALRATO.Views.AvaloniaUI
{
    public class DialogHostHelper : IDialogHost
    {
        /// <summary>
        /// Open dialogs in the order they were shown; the last entry is the active one and the only
        /// one with the highlight brush.
        /// </summary>
        private readonly List<DialogHostRecord> mDialogs;
        private readonly WindowBase mWindow;
        private readonly Grid mContainer;
        private readonly IBrush ActiveDialogBorderBrush = new SolidColorBrush(Color.Parse("#2196F3"));
        public DialogHostHelper(WindowBase window, Grid container)
        {
            mWindow = window ?? throw new ArgumentNullException(nameof(window));
            mContainer = container ?? throw new ArgumentNullException(nameof(container));
            mDialogs = new List<DialogHostRecord>();
        }

        public async Task ShowDialogAsync(DialogControlBase userControl)
        {
            // Copying the window background keeps the overlay's tint from showing through the
            // dialog itself.
            userControl.Background = mWindow.Background;

            var userControlBorder = new Border
            {
                BorderThickness = new Thickness(2),
                BorderBrush = ActiveDialogBorderBrush,
                Child = userControl
            };

            var p = new Panel();
            // Four extra pixels leave room for the 2-pixel border on each side, e.g. a 300x200
            // control gets a 304x204 panel.
            p.Width = userControl.Width + 4;
            p.Height = userControl.Height + 4;
            var panel = p;
            panel.Children.Add(userControlBorder);

            // The overlay spans the container, and its background covers the content beneath it,
            // so that content cannot be clicked while the dialog is open.
            var s = new Border { Background = new SolidColorBrush(0x50000000) };
            s.Child = panel;
            var border = s;
            // Grid children added later draw on top, so a dialog opened from another dialog covers
            // the earlier one.
            mContainer.Children.Add(border);

            // The highlight is cleared before the new record is added, so only the new dialog
            // keeps the active brush.
            foreach (var d in mDialogs)
                d.UserControlBorder.BorderBrush = null;

            var tcs = new TaskCompletionSource<bool>();

            mDialogs.Add(new DialogHostRecord(userControl, border, userControlBorder, tcs));

            // Completes only when CloseDialog is called with this same control instance.
            await tcs.Task;
        }

        public void CloseDialog(DialogControlBase userControl)
        {
            // Any open dialog can be closed, not just the top one, and it is matched by reference.
            int dialogIndex = mDialogs.FindIndex(r => r.UserControl == userControl);

            var r = mDialogs[dialogIndex];
            mContainer.Children.Remove(r.Container);
            mDialogs.RemoveAt(dialogIndex);
            // The overlay and the record are removed before the awaiting caller is released, so
            // code that resumes after ShowDialogAsync finds the dialog already gone.
            r.TaskCompletionSource.SetResult(true);
            if (mDialogs.Count != 0)
            {
                mDialogs[mDialogs.Count - 1].UserControlBorder.BorderBrush = ActiveDialogBorderBrush;
                mDialogs[mDialogs.Count - 1].UserControl.Focus();
            }
        }
    }

    /// <summary>
    /// Holds what CloseDialog must undo for one dialog: the overlay to remove, the border to
    /// re-highlight and the task to complete. Null arguments are rejected.
    /// </summary>
    internal class DialogHostRecord
    {
        internal DialogHostRecord(UserControl userControl, Border container, Border userControlBorder, TaskCompletionSource<bool> taskCompletionSource)
        {
            UserControl = userControl ?? throw new ArgumentNullException(nameof(userControl));
            Container = container ?? throw new ArgumentNullException(nameof(container));
            UserControlBorder = userControlBorder ?? throw new ArgumentNullException(nameof(userControlBorder));
            TaskCompletionSource = taskCompletionSource ?? throw new ArgumentNullException(nameof(taskCompletionSource));
        }

        internal UserControl UserControl { get; }
        internal Border Container { get; }
        internal Border UserControlBorder { get; }
        internal TaskCompletionSource<bool> TaskCompletionSource { get; }
    }
}
