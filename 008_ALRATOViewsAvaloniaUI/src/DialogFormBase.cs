using ALRATO.MVP.Views;
using ALRATO.MVP.Views.ViewControl;
using global::System.ComponentModel;
using global::Avalonia.Controls;

namespace ALRATO.Views.AvaloniaUI {
    public abstract class DialogFormBase : FormBase, IDialogView {
        private bool mClosingView = false;
        private bool mClosingForm = false;

        protected DialogFormBase() {
            Closing += FormClosing;
        }

        // IDialogView

        public IButtonViewControl Ok { get; protected set; } = null!;
        public IButtonViewControl Cancel { get; protected set; } = null!;

        /// <summary>
        /// From IDialogView: Closes the form without any events since the presenter is already in closing process.
        /// </summary>
        public void CloseView() {
            // Raised while the presenter is the one closing, so FormClosing does not ask the
            // presenter again.
            mClosingView = true;
            try {
                // Skips Close when the form is already inside its own closing handler, which would
                // otherwise close it a second time.
                if (!mClosingForm) {
                    base.Close();
                }
            } finally {
                mClosingView = false;
            }
        }

        protected override void OnOpened(global::System.EventArgs e) {
            ThemeManager.SetStyle(this);
            base.OnOpened(e);
        }

        /// <summary>
        /// Close button of the form has been pressed. Closing window will be invoked in case the event does not cancel the closing event.
        /// </summary>
        private void FormClosing(object sender, CancelEventArgs e) {
            // Marks a user-driven close so that a CloseView call made from inside OnClosePressed
            // does not call Close again.
            mClosingForm = true;
            try {
                if (!mClosingView) {
                    if(OnClosePressed != null) {
                        // With no subscriber the close goes ahead unchanged; with one, the handler
                        // decides through closeWindow.
                        OnClosePressed(out var closeWindow);
                        e.Cancel = !closeWindow;
                        // this results in not closing the form because IDialogView.CloseView was not "invoked".
                    }
                }
            } finally {
                mClosingForm = false;
            }
        }

        // IDialogView

        public event DialogViewClosePressedDelegate? OnClosePressed;
    }
}
