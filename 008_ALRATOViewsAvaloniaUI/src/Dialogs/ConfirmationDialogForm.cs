/*
 * Shows a modal confirmation prompt and turns the button the user presses into a result for the
 * caller. Both public Show methods store the message, set whether Cancel is visible, await the
 * base class's dialog display, and then read the result field. The message reaches the text box
 * only in OnOpened. The Yes, No or Cancel handler writes the result just before it closes the
 * window, so both fields carry state between the call and the window's lifetime.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Interactivity;

using ALRATO.MVP.Views;

using System;
using System.Threading.Tasks;

namespace ALRATO.Views.AvaloniaUI.Dialogs
{
    public class ConfirmationDialogForm : FormBase, IConfirmationDialogForm
    {
        private readonly TextBox mMessageBox;
        private readonly Button mCancelButton;
        private ConfirmationDialogViewResult mDialogResult;
        private string mMessageText;

        public ConfirmationDialogForm()
        {
            // Loading the XAML must come first, because the named lookups below search the tree
            // that it builds.
            InitializeComponent();
            mMessageBox = this.FindControlEx<TextBox>("tbMessage");
            mCancelButton = this.FindControlEx<Button>("cancelButton");
            // Starts as Cancel, so on its first showing a window closed without pressing any
            // button reports Cancel.
            mDialogResult = ConfirmationDialogViewResult.Cancel;
            mMessageText = string.Empty;
        }

        public async Task<ConfirmationDialogViewResult> ShowYesNoCancelDialogAsync(string message)
        {
            mMessageText = message;
            ShowCancelButton(true);
            await ShowDialogAsync();
            return mDialogResult;
        }

        public async Task<bool> ShowYesNoDialogAsync(string message)
        {
            mMessageText = message;
            ShowCancelButton(false);
            await ShowDialogAsync();
            // Yes maps to true, and No and Cancel both map to false.
            return mDialogResult == ConfirmationDialogViewResult.Yes;
        }

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            mMessageBox.Text = mMessageText;
        }

        private void ShowCancelButton(bool showCancel)
        {
            mCancelButton.IsVisible = showCancel;
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public void YesClick(object sender, RoutedEventArgs e)
        {
            mDialogResult = ConfirmationDialogViewResult.Yes;
            this.Close();
        }

        public void NoClick(object sender, RoutedEventArgs e)
        {
            mDialogResult = ConfirmationDialogViewResult.No;
			this.Close();
        }

        public void CancelClick(object sender, RoutedEventArgs e)
        {
            mDialogResult = ConfirmationDialogViewResult.Cancel;
			this.Close();
        }
    } // class ConfirmationDialogForm
} // namespace ALRATO.Views.AvaloniaUI.Dialogs
