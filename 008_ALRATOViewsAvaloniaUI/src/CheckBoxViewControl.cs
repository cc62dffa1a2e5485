/*
 * Adapts an Avalonia CheckBox to the boolean check view control, and turns each checked-state
 * change that the UI reports into ValueChanged.
 */
using System;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI
{
    class CheckBoxViewControl :  ControlViewControl, ALRATO.MVP.Views.ViewControl.ICheckViewControl
    {
        #region Constructor
        internal CheckBoxViewControl(CheckBox checkBox)
            : base(checkBox, null)
        {
            if (checkBox == null) throw new ArgumentNullException("checkBox");
            mCheckBox = checkBox;
            #region Подписка на события UI
            // The new state passed to the callback is ignored; listeners read it back through
            // Value.
            mCheckBox.SubscribeCheckedChanged(value =>
            {
                ValueChanged?.Invoke(this);
            });
            #endregion
        }
        #endregion
        #region Methods
        public void SelectAll()
        {
        }
        #endregion
        #region IViewControl interface
        /// <summary>
        /// Read-only is expressed by disabling the check box, so a read-only box is also shown as
        /// disabled.
        /// </summary>
        public bool ReadOnly
        {
            get { return !mCheckBox.IsEnabled; }
            set { mCheckBox.IsEnabled = !value; }
        }
        #endregion
        #region IEditViewControl<bool> Members
        /// <summary>
        /// The getter unwraps the nullable IsChecked; the setter always stores true or false and
        /// never the indeterminate null.
        /// </summary>
        public bool Value
        {
            get { return mCheckBox.IsChecked.Value; }
            set { mCheckBox.IsChecked = value; }
        }

        public event EditControlChangedDelegate<bool> ValueChanged;
        #endregion
        #region Элементы User Interface
        private readonly CheckBox mCheckBox;
        #endregion
    }
}
