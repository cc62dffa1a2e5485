/*
 * Represents one table column in the table editor as a bindable item. Every setter goes through
 * SetAndNotify from ActiveItem, so bound views see changes to the name, type, static flag and key
 * flags. The constructor rejects a null name or type and assigns the fields directly, so no change
 * notifications fire during construction. AcceptTo copies all five properties onto another column.
 */
using System;

using ALRATO.MVP.Views;

namespace SolbeDex.Cassandra.Views
{
    public class TableEditorViewColumn : ActiveItem
    {
        #region  Fields

        private bool mIsClusteringKey;

        private bool mIsPartitionKey;

        private string mName;

        private string mDataType;

        private bool mIsStatic;

        #endregion
        
        #region Properties

        public string Name
        {
            get { return mName; }
            set { SetAndNotify(ref mName, value); }
        }

        public string DataType
        {
            get { return mDataType; }
            set { SetAndNotify(ref mDataType, value); }
        }

        public bool IsStatic
        {
            get { return mIsStatic; }
            set { SetAndNotify(ref mIsStatic, value); }
        }

        public bool IsClusteringKey
        {
            get { return mIsClusteringKey; }
            set { SetAndNotify(ref mIsClusteringKey, value); }
        }

        public bool IsPartitionKey
        {
            get { return mIsPartitionKey; }
            set { SetAndNotify(ref mIsPartitionKey, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Argument order is static, then partition key, then clustering key. This differs from the
        /// order of the fields, so match callers by name rather than by position.
        /// </summary>
        public TableEditorViewColumn(string name, string dataType, bool isStatic, bool isPartitionKey, bool isClusteringKey)
        {
            // A null name or data type throws ArgumentNullException. Empty strings are accepted.
            mName = name ?? throw new ArgumentNullException(nameof(name));
            mDataType = dataType ?? throw new ArgumentNullException(nameof(dataType));
            mIsStatic = isStatic;
            mIsClusteringKey = isClusteringKey;
            mIsPartitionKey = isPartitionKey;
        }

        #endregion

        #region Other Members

        /// <summary>
        /// Writes through destColumn's property setters so its own SetAndNotify logic runs. A null
        /// destColumn fails on the first assignment.
        /// </summary>
        public void AcceptTo(TableEditorViewColumn destColumn)
        {
            destColumn.Name = this.Name;
            destColumn.DataType = this.DataType;
            destColumn.IsStatic = this.IsStatic;
            destColumn.IsClusteringKey = this.IsClusteringKey;
            destColumn.IsPartitionKey = this.IsPartitionKey;
        }

        #endregion
    }
}
