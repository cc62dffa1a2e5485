/*
 * Wraps a platform-native menu item behind the button view-control interface. Visible and Enabled
 * are kept in fields, and both setters push their conjunction into the native item's IsEnabled, so
 * a hidden item shows up as disabled. Clicks from the menu go through the cancellable BeforeClick
 * and then OnClick, while Click and ICommand.Execute fire OnClick only when both flags are true.
 */
using Avalonia.Controls;

using ALRATO.MVP.Views.ViewControl;
using System;
using System.Windows.Input;

namespace ALRATO.Views.AvaloniaUI 
{
	internal class NativeMenuItemViewControl : IButtonViewControl
	{
		private readonly Avalonia.Controls.NativeMenuItem mMenuItem;
        private bool mIsVisible;
        private bool mIsEnabled;

        internal NativeMenuItemViewControl(Avalonia.Controls.NativeMenuItem menuItem)
        {
            mMenuItem = menuItem ?? throw new ArgumentNullException(nameof(menuItem));
			mMenuItem.Click += MenuItemClick;
            // Both flags start true, so a new item stays clickable until it is told otherwise.
            mIsVisible = true;
            mIsEnabled = true;
        }

		private void MenuItemClick(object sender, EventArgs e)
		{
			if (BeforeClick != null)
			{
				var cancel = false;
				// Handlers share the ref flag; if it is true after they have all run, OnClick is
				// skipped.
				BeforeClick(this, ref cancel);
				if (cancel)
					return;
			}
			OnClick?.Invoke(this);
		}

		#region ICommand members
		public void Click()
		{
            if (IsVisibleAndEnabled)
			    OnClick?.Invoke(this);
		}
        bool ICommand.CanExecute(object parameter)
        {
            return IsVisibleAndEnabled;
        }

        void ICommand.Execute(object parameter)
        {
            if (IsVisibleAndEnabled)
                Click();
        }

        public event EventHandler CanExecuteChanged;
		#endregion

		#region IViewControl members
        public event ButtonControlBeforeClickDelegate BeforeClick;
        public event ButtonControlChangedDelegate OnClick;
        public event ViewControlVisibleChangedDelegate OnVisibleChanged;

        public void SetFocus()
        {
        }
		#endregion

		#region IButtonViewControl members
        public string Caption
        {
            get => mMenuItem.Header;
            set => mMenuItem.Header = value;
        }

        public string Hint
        {
           get => mMenuItem.Header;
           set { }
        }

        public bool Enabled
        {
            get => mIsEnabled;
            set
            {
                // Returning early when nothing changes keeps CanExecuteChanged from firing for
                // redundant assignments.
                if (mIsEnabled == value)
                    return;

                mIsEnabled = value;
                mMenuItem.IsEnabled = IsVisibleAndEnabled;
                CanExecuteChanged?.Invoke(this, new System.EventArgs());
            }
        }

        public bool Visible
        {
            get => mIsVisible;
            set
            {
                if (mIsVisible == value)
                    return;

                mIsVisible = value;
                // Example: with Enabled true, setting Visible to false leaves the native item
                // disabled, and setting it back to true enables it again.
                mMenuItem.IsEnabled = IsVisibleAndEnabled;
                OnVisibleChanged?.Invoke(this);
            }
        }

        private bool IsVisibleAndEnabled => mIsEnabled && mIsVisible;
        #endregion
    }
}
