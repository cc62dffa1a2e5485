using System;
using Avalonia.Controls;
using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI
{
	/// <summary>
	/// Base of the adapters: enablement, visibility and focus of an Avalonia control and of its
	/// label, if it has one.
	/// </summary>
	internal abstract class ControlViewControl : IViewControl
	{
		private readonly Control mControl;
		private readonly TextBlock mLabel;

		protected ControlViewControl(Control control, TextBlock label = null)
		{
			mControl = control ?? throw new ArgumentNullException(nameof(control));
			mLabel = label;
		}

		public bool Enabled
		{
			get => mControl.IsEnabled;
			set
			{
				if (mControl.IsEnabled == value)
					return;
				mControl.IsEnabled = value;
				if (mLabel != null)
					mLabel.IsEnabled = value;
				// Buttons are commands too: a bound command re-reads CanExecute.
				CanExecuteChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool Visible
		{
			get => mControl.IsVisible;
			set
			{
				if (mControl.IsVisible == value)
					return;
				mControl.IsVisible = value;
				if (mLabel != null)
					mLabel.IsVisible = value;
				OnVisibleChanged?.Invoke(this);
			}
		}

		public void SetFocus()
		{
			mControl.Focus();
		}

		public event ViewControlVisibleChangedDelegate OnVisibleChanged;

		public event EventHandler CanExecuteChanged;
	}
}
