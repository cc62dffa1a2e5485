/*
 * Bindable field of a user-defined type for its editor. The name and data type notify changes
 * through SetAndNotify, and AcceptTo copies both onto another field.
 */
using System;
using ALRATO.MVP.Views;

namespace SolbeDex.Cassandra.Views
{
    public class UserTypeEditorViewField : ActiveItem
    {
        #region  Fields

        private string mName;

        private string mDataType;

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

        #endregion

        #region Constructors

        public UserTypeEditorViewField(string name, string dataType)
        {
            // A null name or data type throws ArgumentNullException. The fields are set directly,
            // so no notification fires.
            mName = name ?? throw new ArgumentNullException(nameof(name));
            mDataType = dataType ?? throw new ArgumentNullException(nameof(dataType));
        }

        #endregion

        #region Other Members

        /// <summary>
        /// Writes through otherColumn's setters so its SetAndNotify runs for each of the two
        /// properties. A null otherColumn fails on the first assignment.
        /// </summary>
        public void AcceptTo(UserTypeEditorViewField otherColumn)
        {
            otherColumn.Name = this.Name;
            otherColumn.DataType = this.DataType;
        }

        #endregion
    }
}
