/*
 * Adapts an Avalonia MenuItem to the button view-control interface, so a presenter can treat a
 * menu entry like a button. A user click first lets listeners cancel through BeforeClick and then
 * raises OnClick. The programmatic Click and ICommand paths skip BeforeClick and fire OnClick only
 * while the base control reports Enabled.
 */
using Avalonia.Controls;

using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI 
{
	internal class MenuItemViewControl : ControlViewControl, IButtonViewControl
	{
		private readonly Avalonia.Controls.MenuItem mMenuItem;

		internal MenuItemViewControl(Avalonia.Controls.MenuItem menuItem)
			: base(menuItem)
		{
			mMenuItem = menuItem ?? throw new System.ArgumentNullException(nameof(menuItem));
			mMenuItem.Click += MenuItemClick;
		}

        public event ButtonControlBeforeClickDelegate BeforeClick;
        public event ButtonControlChangedDelegate OnClick;

		private void MenuItemClick(object sender, Avalonia.Interactivity.RoutedEventArgs e)
		{
			if (BeforeClick != null)
			{
				var cancel = false;
				// Every handler receives the same ref flag, so the value left after the last one
				// runs decides the outcome; true marks the routed event handled so it stops
				// propagating.
				BeforeClick(this, ref cancel);
				if (cancel)
				{
					e.Handled = true;
					return;
				}
			}
			OnClick?.Invoke(this);
		}

		#region ICommand members
		public void Click()
		{
            if (this.Enabled)
			    OnClick?.Invoke(this);
		}

		bool System.Windows.Input.ICommand.CanExecute(object parameter)
		{
			return Enabled;
		}

		void System.Windows.Input.ICommand.Execute(object parameter)
		{
			if (Enabled)
				Click();
		}
		#endregion

		public string Caption
		{
			get
			{
				// Header is typed as object, so any non-string header, such as a control, reads as
				// an empty string.
				var str = mMenuItem.Header as string;
                return str ?? string.Empty;
            }
            set => mMenuItem.Header = value;
        }

		public string Hint
		{
			get
			{
				var str = ToolTip.GetTip(mMenuItem) as string;
                return str ?? string.Empty;
            }
            set => ToolTip.SetTip(mMenuItem, value);
        }

	}
}
