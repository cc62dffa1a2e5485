/*
 * Bindable trigger row for the table editor, holding the trigger name and its class. Changes
 * notify through SetAndNotify.
 */
using System;

using ALRATO.MVP.Views;

namespace SolbeDex.Cassandra.Views
{
    public class TableEditorViewTrigger : ActiveItem
    {
        private string mName;

        private string mUsingClass;

        public string Name
        {
            get { return mName; }
            set { SetAndNotify(ref mName, value); }
        }

        public string UsingClass
        {
            get { return mUsingClass; }
            set { SetAndNotify(ref mUsingClass, value); }
        }

        /// <summary>
        /// The constructor assigns through the property setters, so SetAndNotify runs during
        /// construction. usingClass is checked before name when both are null.
        /// </summary>
        public TableEditorViewTrigger(string name, string usingClass)
        {
            UsingClass = usingClass ?? throw new ArgumentNullException(nameof(usingClass));
            Name = name ?? throw new ArgumentNullException(nameof(name));
        }
    }
}
