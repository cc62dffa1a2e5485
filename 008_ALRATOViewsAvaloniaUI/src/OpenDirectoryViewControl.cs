/*
 * Exposes the custom directory-picker control as a text view control whose value is the chosen
 * directory name. Text changes in the control are relayed as ValueChanged, and selection and
 * read-only state pass straight through to the control.
 */
using System;
using Avalonia.Controls;
using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI 
{
	internal class OpenDirectoryViewControl : ControlViewControl, ITextViewControl
	{
		private readonly OpenDirectoryControl mOpenDirControl;
		#region Constructors

		internal OpenDirectoryViewControl(OpenDirectoryControl openDirControl, 
                                          TextBlock label = null) :
			base(openDirControl, label)
		{
			mOpenDirControl = openDirControl ?? throw new ArgumentNullException(nameof(openDirControl));
            // The changed text passed in is ignored; listeners read Value, which returns DirName,
            // to get the current path.
            mOpenDirControl.SubscribeTextChanged(delegate (string value)
                                                 {
                                                     ValueChanged?.Invoke(this);
                                                 });
		}
		#endregion

        #region IEditViewControl members
        public void SelectAll()
        {
            mOpenDirControl.SelectAll();
        }

        /// <summary>
        /// This uses the control's own read-only flag, not its enabled state.
        /// </summary>
        public bool ReadOnly
		{
			get => mOpenDirControl.IsReadOnly;
            set
            {
                mOpenDirControl.IsReadOnly = value;
            }
        }

        public string Value
		{
			get => mOpenDirControl.DirName;
            set => mOpenDirControl.DirName = value;
        }

        public event EditControlChangedDelegate<string> ValueChanged;
        #endregion
    } // class OpenDirectoryViewControl
} // namespace ALRATO.Views.AvaloniaUI
