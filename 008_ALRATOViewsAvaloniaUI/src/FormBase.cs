/*
 * Base window that keeps a static registry of open windows and a stack of open dialogs, and uses
 * them to pick a parent for new dialogs. ShowView registers a window, and OnClosed unregisters it
 * and cancels the shared Cts once none are left. ShowDialogAsync keeps itself on the dialog stack
 * while it is open, so nested dialogs get it as their owner. Every opened window gets the current
 * theme.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace ALRATO.Views.AvaloniaUI
{
    public class FormBase : Window
    {
        /// <summary>
        /// CancellationTokenSource для синхронных вызовов ShowDialog()
        /// </summary>
        public static CancellationTokenSource Cts { get; set; }
        /// <summary>
        /// Only windows opened through ShowView count toward the last-window check in OnClosed.
        /// </summary>
        public void ShowView()
        {
            gWindows.Add(this);
            this.Show();
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            gWindows.Remove(this);
            // Cts must be assigned by the time the last registered window closes.
            if (gWindows.Count == 0)
                Cts.Cancel();
        }

        //Не вынес в отдельный класс, чтобы не изобретать instance, потому что форм мало, и
        //нет необходимости их потом как то сложно использовать
        public static List<Window> gWindows = new List<Window>();
        private static readonly Stack<Window> gParentDialogs = new Stack<Window>();
        /// <summary>
        /// The innermost open dialog if there is one, otherwise the most recently registered
        /// window.
        /// </summary>
        public static Window ParentWindow
        {
            get
            {
                Window result;
                if (gParentDialogs.Count == 0)
                    result = gWindows[gWindows.Count - 1];
                else
                    result = gParentDialogs.Peek();
                return result;
            }
        }
        public new async Task ShowDialogAsync()
        {
            Window parent;
            if (gParentDialogs.Count == 0)
                parent = gWindows[gWindows.Count - 1];
            else
                parent = gParentDialogs.Peek();
            // The push comes before showing, so dialogs opened from inside this one use it as
            // their parent. The pop runs after it closes.
            gParentDialogs.Push(this);
            await base.ShowDialog(parent);
            gParentDialogs.Pop();
        }
        protected override void OnOpened(EventArgs e)
        {
            // The style is applied before base.OnOpened, so Opened handlers already see the themed
            // window.
            ThemeManager.SetStyle(this);
            base.OnOpened(e);
        }
    }
}
