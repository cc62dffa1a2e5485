/*
 * Provides two string-choice view controls. ComboBoxViewControl wraps a ComboBox: SetItems
 * installs the options, Value selects only entries from that list, and UI selection changes become
 * ValueChanged, except while SetItems is swapping the list. ComboBoxViewControl2 stands in for a
 * combo with a plain TextBox, treats the text as the value and raises ValueChanged on every text
 * change.
 */
using System.Collections.Generic;
using Avalonia.Controls;
using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI
{
    #region ComboBoxViewControl
    /// <summary>
    /// Представляет обертку для ComboBox.
    /// </summary>
    class ComboBoxViewControl :  ControlViewControl, ALRATO.MVP.Views.ViewControl.IComboEditViewControl
    {
        #region Constructor
        internal ComboBoxViewControl(ComboBox comboBox,  TextBlock label = null)
            : base(comboBox, label)
        {
            if (comboBox == null) throw new System.ArgumentNullException("comboBox");
            this.mComboBox = comboBox;
            #region Subscribe to UI events
            // While mLockChanges is set, selection changes caused by SetItems replacing
            // ItemsSource are swallowed, so listeners only hear about selections made afterwards.
            mComboBox.SubscribeSelectedItemChanged(value =>
            {
                if (mLockChanges)
                    return;
                ValueChanged?.Invoke(this);
            });
            #endregion
        }
        #endregion
        #region( Methods members
        public void SelectAll()
        {
        }
        #endregion
        #region IViewControl Members
        public bool ReadOnly
        {
            get
            {
                return !mComboBox.IsEnabled;
            }
            set
            {
                mComboBox.IsEnabled = !value;
            }
        }
        #endregion
        #region IEditViewControl<string> Members
        /// <summary>
        /// Значение элемента редактирования.
        /// </summary>
        public string Value
        {
            get
            {
                // No selection, or a non-string item, reads as an empty string rather than null.
                return mComboBox.SelectedItem as string ?? string.Empty;
            }
            set
            {
                // Membership is checked against the snapshot in mItems, and an unknown value
                // clears the selection. Example: with items "A" and "B", setting "C" or null sets
                // SelectedItem to null, and Value then reads as an empty string.
                if (mItems.IndexOf(value) != -1)
                    mComboBox.SelectedItem = value;
                else
                {
                    mComboBox.SelectedItem = null;
                }
            }
        }
        /// <summary>
        /// Событие, возникающее при изменении свойства Value.
        /// </summary>
        public event EditControlChangedDelegate<string> ValueChanged;
        #endregion
        #region IComboEditViewControl Members
        /// <summary>
        /// Задает список доступных опций выбора.
        /// </summary>
        /// <param name="items">Коллекция для установки в качестве доступного списка.</param>
        public void SetItems(IEnumerable<string> items)
        {
            // The flag is raised before the source is replaced and lowered afterwards; otherwise
            // any selection change raised during the swap would reach ValueChanged.
            mLockChanges = true;
            mItems.Clear();
            mItems.AddRange(items);
            // The ComboBox displays the caller's sequence itself, while mItems holds the copy
            // taken just above, which the Value setter checks against.
            mComboBox.ItemsSource = items;
            mLockChanges = false;
        }
        #endregion
        #region Fields and properties
        private bool mLockChanges = false;
        private readonly ComboBox mComboBox;
        /// <summary>
        /// A copy of the current options, used by the Value setter to accept or reject a value.
        /// </summary>
        private readonly List<string> mItems = new List<string>();
        #endregion
    }
    #endregion

    #region ComboBoxViewControl
    /// <summary>
    /// Представляет обертку для TextBox эмулирующую поведение ComboBox.
    /// </summary>
    class ComboBoxViewControl2 : ControlViewControl, ALRATO.MVP.Views.ViewControl.IComboEditViewControl
    {
        #region Constructor
        internal ComboBoxViewControl2(TextBox textBox, TextBlock label = null)
            : base(textBox, label)
        {
            if (textBox == null) throw new System.ArgumentNullException("textBox");
            this.mTextBox = textBox;
            // Fires for any change to Text, whether the user typed it or it was assigned through
            // Value.
            mTextBox.PropertyChanged += (sender, e) =>
            {
                if (e.Property == TextBox.TextProperty)
                    ValueChanged?.Invoke(this);
            };
            
        }
        #endregion
        #region( Methods members
        public void SelectAll()
        {
        }
        #endregion
        #region IViewControl Members
        public bool ReadOnly
        {
            get
            {
                return !mTextBox.IsEnabled;
            }
            set
            {
                mTextBox.IsEnabled = !value;
            }
        }
        #endregion
        #region IEditViewControl<string> Members
        /// <summary>
        /// Значение элемента редактирования.
        /// </summary>
        public string Value
        {
            get
            {
                // Any text is a valid value; it is not checked against a list of options.
                return mTextBox.Text;
            }
            set
            {
                // The text is assigned only when it differs, so setting the current value again
                // leaves the TextBox untouched.
                if (mTextBox.Text != value)
                    mTextBox.Text = value;
            }
        }
        /// <summary>
        /// Событие, возникающее при изменении свойства Value.
        /// </summary>
        public event EditControlChangedDelegate<string> ValueChanged;
        #endregion
        #region IComboEditViewControl Members
        /// <summary>
        /// Задает список доступных опций выбора.
        /// </summary>
        /// <param name="items">Коллекция для установки в качестве доступного списка.</param>
        public void SetItems(IEnumerable<string> items)
        {
        }
        #endregion
        #region Fields and properties
        private readonly TextBox mTextBox;
        #endregion
    }
    #endregion
}
