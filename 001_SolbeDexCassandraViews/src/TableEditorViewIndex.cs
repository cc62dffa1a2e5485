/*
 * Bindable index row for the table editor, holding a name and its columns as a single string. The
 * setters notify through SetAndNotify, and the constructor rejects nulls.
 */
using System;

using ALRATO.MVP.Views;

namespace SolbeDex.Cassandra.Views
{
    public class TableEditorViewIndex : ActiveItem
    {
        private string mColumns;

        private string mName;

        public string Name
        {
            get { return mName; }
            set { SetAndNotify(ref mName, value); }
        }

        public string Columns
        {
            get { return mColumns; }
            set { SetAndNotify(ref mColumns, value); }
        }

        public TableEditorViewIndex(string name, string columns)
        {
            // Columns is checked before name, so when both are null the exception names columns.
            mColumns = columns ?? throw new ArgumentNullException(nameof(columns));
            mName = name ?? throw new ArgumentNullException(nameof(name));
        }
    }
}
