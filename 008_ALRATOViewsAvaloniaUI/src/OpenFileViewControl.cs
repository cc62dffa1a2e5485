/*
 * Exposes the custom file-open control as a text view control whose value is the selected file
 * name. The constructor subscribes once to the control's text changes. Each change is relayed as a
 * ValueChanged event that carries only this adapter, so subscribers read Value to learn the new
 * name.
 */
using System;
using Avalonia.Controls;

using ViewControl = ALRATO.Views.AvaloniaUI.OpenFileControl;
using ViewControlTextChangedAction = ALRATO.Views.AvaloniaUI.OpenFileTextChangedAction;

using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI 
{
	internal class OpenFileViewControl : ControlViewControl, ITextViewControl
	{
		private readonly ViewControl mOpenFileControl;
		#region Constructors

		internal OpenFileViewControl(OpenFileControl openFileControl, 
                                     TextBlock label = null) :
			base(openFileControl, label)
		{
			// This check runs after the base constructor has already received the same argument.
			if (openFileControl == null)
				throw new ArgumentNullException(nameof(openFileControl));
			mOpenFileControl = openFileControl;
            mOpenFileControl.SubscribeTextChanged(delegate (string value)
                                                  {
                                                      ValueChanged?.Invoke(this);
                                                  });
		}
		#endregion

        #region IEditViewControl members
        public void SelectAll()
        {
            mOpenFileControl.SelectAll();
        }

        public bool ReadOnly
		{
			get => mOpenFileControl.IsReadOnly;
            set
            {
                mOpenFileControl.IsReadOnly = value;
            }
        }

        /// <summary>
        /// Reads and writes FileName directly with no caching, so the value always reflects the
        /// control.
        /// </summary>
        public string Value
		{
			get => mOpenFileControl.FileName;
            set => mOpenFileControl.FileName = value;
        }

        public event EditControlChangedDelegate<string> ValueChanged;
        #endregion
    } // class OpenFileViewControl
} // namespace ALRATO.Views.AvaloniaUI
