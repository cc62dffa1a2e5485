/*
 * Adapts Avalonia's NumericUpDown to the numeric view-control interface. It reads the control's
 * nullable value as a plain decimal and relays its value-changed routed event as ValueChanged.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;

using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI 
{
	/// <summary>
	/// Adapts a NumericUpDown, whose nullable decimal Value is exposed as decimal.
	/// </summary>
	internal class NumberUpDownViewControl : ControlViewControl, INumberViewControl
	{
		private readonly NumericUpDown mNumberBox;
		#region Constructors

		internal NumberUpDownViewControl(NumericUpDown numberBox, 
                                         TextBlock label = null) :
			base(numberBox, label)
		{
			mNumberBox = numberBox ?? throw new ArgumentNullException(nameof(numberBox));
            // Passing true for handledEventsToo makes the handler run even after another handler
            // has marked the bubbling event handled, so no change goes unreported.
            mNumberBox.AddHandler(NumericUpDown.ValueChangedEvent, 
                                  delegate (object s, NumericUpDownValueChangedEventArgs e)
                                  {
                                      ValueChanged?.Invoke(this);
                                  },
                                  RoutingStrategies.Bubble,
                                  true);
		}
		#endregion

        #region IEditViewControl members
        /// <summary>
        /// Has no effect, because this adapter selects nothing in the up-down control.
        /// </summary>
        public void SelectAll()
        {
        }

        public bool ReadOnly
		{
			get => mNumberBox.IsReadOnly;
            set => mNumberBox.IsReadOnly = value;
        }

        public decimal Value
		{
			// An empty box reads as zero.
			get => mNumberBox.Value ?? 0;
            // The decimal converts implicitly to decimal?, so the value assigned here is never
            // null.
            set => mNumberBox.Value = value;
        }

        public event EditControlChangedDelegate<decimal> ValueChanged;
        #endregion
    } // class NumberUpDownViewControl
} // namespace ALRATO.Views.AvaloniaUI
