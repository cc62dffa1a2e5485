/*
 * Adapts the custom NumericBox to the numeric view-control interface, exposes its value as decimal
 * and forwards its text changes as ValueChanged.
 */
using System;
using Avalonia.Controls;

using NumericBox = ALRATO.Views.AvaloniaUI.NumericBox;
using NumericBoxTextChangedAction = ALRATO.Views.AvaloniaUI.NumericBoxTextChangedAction;

using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI 
{
	internal class NumberBoxViewControl : ControlViewControl, INumberViewControl
	{
		private readonly NumericBox mNumberBox;
		#region Constructors

		internal NumberBoxViewControl(NumericBox numberBox, 
                                      TextBlock label = null) :
			base(numberBox, label)
		{
			if (numberBox == null)
				throw new ArgumentNullException(nameof(numberBox));
			mNumberBox = numberBox;
            // Every text change raises ValueChanged without a value, so listeners read Value for
            // the current number.
            mNumberBox.SubscribeTextChanged(delegate (string value)
                                            {
                                                ValueChanged?.Invoke(this);
                                            });
		}
		#endregion

        #region IEditViewControl members
        public void SelectAll()
        {
            mNumberBox.SelectAll();
        }

        public bool ReadOnly
		{
			get => mNumberBox.IsReadOnly;
            set => mNumberBox.IsReadOnly = value;
        }

        public decimal Value
		{
			get => mNumberBox.Value;
            // The explicit decimal-to-int cast drops the fraction toward zero, so 3.7 stores 3 and
            // -3.7 stores -3; a value outside the int range throws OverflowException.
            set => mNumberBox.Value = (int) value;
        }

        public event EditControlChangedDelegate<decimal> ValueChanged;
        #endregion
    } // class NumberBoxViewControl
} // namespace ALRATO.Views.AvaloniaUI
