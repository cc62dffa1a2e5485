/*
 * Exposes the custom file-save control as a text view control whose value is the file name to save
 * to. The control's text-change notifications are relayed as ValueChanged, and selection and
 * read-only state pass straight through.
 */
using System;
using Avalonia.Controls;

using ViewControl = ALRATO.Views.AvaloniaUI.SaveFileControl;
using ViewControlTextChangedAction = ALRATO.Views.AvaloniaUI.SaveFileTextChangedAction;

using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI 
{
	internal class SaveFileViewControl : ControlViewControl, ITextViewControl
	{
		private readonly ViewControl mSaveFileControl;
		#region Constructors

		internal SaveFileViewControl(SaveFileControl saveFileControl, 
                                     TextBlock label = null) :
			base(saveFileControl, label)
		{
			// A null control throws ArgumentNullException here, after the base constructor has
			// already been handed it.
			mSaveFileControl = saveFileControl ?? throw new ArgumentNullException(nameof(saveFileControl));
            // The new text given to the delegate is not forwarded; subscribers read Value, which
            // returns FileName.
            mSaveFileControl.SubscribeTextChanged(delegate (string value)
                                                  {
                                                      ValueChanged?.Invoke(this);
                                                  });
		}
		#endregion

        #region IEditViewControl members
        public void SelectAll()
        {
            mSaveFileControl.SelectAll();
        }

        public bool ReadOnly
		{
			get => mSaveFileControl.IsReadOnly;
            set
            {
                mSaveFileControl.IsReadOnly = value;
            }
        }

        public string Value
		{
			get => mSaveFileControl.FileName;
            set => mSaveFileControl.FileName = value;
        }

        public event EditControlChangedDelegate<string> ValueChanged;
        #endregion
    } // class SaveFileViewControl
} // namespace ALRATO.Views.AvaloniaUI
