/*
 * Adapts an Avalonia Button to the button view-control interface and to ICommand. A click from the
 * UI first lets BeforeClick subscribers cancel it, then raises OnClick. Click and ICommand.Execute
 * raise OnClick directly and never consult BeforeClick.
 */
using System;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI
{
    class ButtonViewControl : ControlViewControl, ALRATO.MVP.Views.ViewControl.IButtonViewControl, ICommand
    {
        internal ButtonViewControl(Button button)
            : base(button)
        {
            mButton = button ?? throw new ArgumentNullException(nameof(button));
            mButton.Click += ButtonClick;
        }
        public event ButtonControlBeforeClickDelegate BeforeClick;
        public event ButtonControlChangedDelegate OnClick;
        /// <summary>
        /// A subscriber sets handled to true to cancel the click: the routed event is then marked
        /// handled so it stops bubbling, and OnClick is not raised. With no BeforeClick
        /// subscribers, the click goes straight to OnClick.
        /// </summary>
        private void ButtonClick(object sender, Avalonia.Interactivity.RoutedEventArgs e)
        {
            if (BeforeClick != null)
            {
                bool handled = false;
                BeforeClick(this, ref handled);
                if (handled)
                {
                    e.Handled = true;
                    return;
                }
            }
            OnClick?.Invoke(this);
        }
        #region IButtonViewControl interface
        /// <summary>
        /// Only string content counts as a caption: a button holding an image or null reads as an
        /// empty string, and the setter leaves such content unchanged.
        /// </summary>
        public string Caption
        {
            get
            {
                string text = mButton.Content as String;
                return (text != null) ? text : String.Empty;
            }
            set 
            {
                if (mButton.Content is string)
                    mButton.Content = value;
            }
        }
        public string Hint 
        {
            get 
            {
                string text = ToolTip.GetTip(mButton) as String;
                return (text != null) ? text : String.Empty;
            }
            set
            {
                ToolTip.SetTip(mButton, value);
            }
        }
        #endregion
        #region ICommand members
        bool ICommand.CanExecute(object parameter)
        {
            return Enabled;
        }
        /// <summary>
        /// Gated by the inherited Enabled flag, the same value CanExecute reports; it goes through
        /// Click, so BeforeClick is skipped here too.
        /// </summary>
        void ICommand.Execute(object parameter)
        {
            if (Enabled)
                Click();
        }
        #endregion
        public void Click()
        {
            OnClick?.Invoke(this);
        }
        private readonly Button mButton;
    }
}
