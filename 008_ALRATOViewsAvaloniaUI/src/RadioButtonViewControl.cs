/*
 * Adapts a RadioButton to the check view-control interface. It relays checked-state changes as
 * ValueChanged and maps read-only to the button being disabled.
 */
using System;
using Avalonia.Controls;

using ViewControl = Avalonia.Controls.RadioButton;

using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI 
{
	internal class RadioButtonViewControl : ControlViewControl, ICheckViewControl
	{
		private readonly ViewControl mRadioButton;
		#region Constructors

		internal RadioButtonViewControl(RadioButton radioButton) :
			base(radioButton)
		{
            mRadioButton = radioButton ?? throw new ArgumentNullException(nameof(radioButton));

            mRadioButton.SubscribeCheckedChanged(delegate(bool? value)
                                      {
                                          ValueChanged?.Invoke(this);
                                      });
        } // RadioButtonViewControl(...)
		#endregion

        #region IEditViewControl members
        public void SelectAll()
        {
        }

        public bool ReadOnly
		{
			// Read-only is expressed through IsEnabled: setting ReadOnly to true disables the
			// button, and reading it inverts IsEnabled back.
			get => !mRadioButton.IsEnabled;
            set => mRadioButton.IsEnabled = !value;
        }

        public bool Value
		{
			// Nullable Value throws InvalidOperationException when IsChecked is null, so reading
			// this assumes the button is either checked or unchecked.
			get => mRadioButton.IsChecked.Value;
            set => mRadioButton.IsChecked = value;
        }

        public event EditControlChangedDelegate<bool> ValueChanged;
        #endregion
    } // class RadioButtonViewControl
} // namespace ALRATO.Views.AvaloniaUI
