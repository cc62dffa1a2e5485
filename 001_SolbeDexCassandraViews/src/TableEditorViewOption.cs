/*
 * A table option whose every value change first passes through the OnValueChanged handler. The
 * setter calls the handler before storing the value. If the handler throws, the exception is
 * rethrown as an OptionValueException and the old value stays in place.
 */
using System;

using ALRATO.MVP.Views;

namespace SolbeDex.Cassandra.Views
{
    public delegate void TableEditorViewOptionValueChangedHandler(string option, string newValue);

    public class TableEditorViewOption : ActiveItem
    {
        /// <summary>
        /// The Value setter calls this with the option name and the proposed value before each real
        /// change.
        /// </summary>
        public TableEditorViewOptionValueChangedHandler OnValueChanged;

        private string mValue;

        public string Name { get; }

        public string Value
        {
            get { return mValue; }
            set
            {
                // An equal value returns early, so the handler is not called and no notification
                // fires.
                if (mValue == value)
                    return;

                try
                {
                    OnValueChanged(Name, value);
                }
                catch (Exception ex)
                {
                    // Only the message text is kept; the original exception is not attached.
                    throw new OptionValueException(ex.Message);
                }

                SetAndNotify(ref mValue, value);
            }
        }

        public bool IsWideValue { get; }

        public TableEditorViewOption(string name, string value, bool isWideValue = false)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            // The initial value bypasses the handler. Null name or value throws
            // ArgumentNullException.
            mValue = value ?? throw new ArgumentNullException(nameof(value));
            IsWideValue = isWideValue;
        }
    }
}
