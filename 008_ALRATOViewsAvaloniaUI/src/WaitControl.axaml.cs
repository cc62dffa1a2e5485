/*
 * Code-behind for a waiting indicator: it loads its markup, then looks up the message text block
 * and the abort button so callers can set the message and handle the abort button.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace ALRATO.Views.AvaloniaUI
{
    public class WaitControl : UserControl
    {
        public WaitControl()
        {
            // Must run first, because the named controls exist only after the markup is loaded.
            InitializeComponent();
            MessageLabel = this.FindControlEx<TextBlock>("messageLabel");
            AbortButton = this.FindControlEx<Button>("abortButton");
        }

        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }

        public string Message
        {
            get { return MessageLabel.Text; }
            set { MessageLabel.Text = value; }
        }

        public TextBlock MessageLabel { get; }

        public Button AbortButton { get; }
    }
}
