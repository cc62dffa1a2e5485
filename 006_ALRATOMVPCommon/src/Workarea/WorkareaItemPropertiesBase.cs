/*
 * Base for workarea item properties keyed by Name, supporting copying, equality and assignment
 * that derived classes can extend by overriding, and culture-sensitive ordering by Name.
 */
using System;

namespace ALRATO.MVPCommon.Workarea
{
    public abstract class WorkareaItemPropertiesBase:IComparable<WorkareaItemPropertiesBase>
    {
        protected WorkareaItemPropertiesBase()
        {
            Name=string.Empty;
        }

        protected WorkareaItemPropertiesBase(string name)
        {
            Name = name;
        }

        protected WorkareaItemPropertiesBase(WorkareaItemPropertiesBase other)
        {
            Name = other.Name;
        }

        public virtual bool IsEqual(WorkareaItemPropertiesBase other)
        {
            return Name==other.Name;
        }
        public virtual void AssignFrom(WorkareaItemPropertiesBase other)
        {
            Name=other.Name;
        }

        public int CompareTo(WorkareaItemPropertiesBase other)
        {
            // Ordering follows the current culture, so sort results can differ between cultures; a
            // null Name sorts before any non-null one.
            return string.Compare(Name, other.Name, StringComparison.CurrentCulture);
        }

        public int CompareTo(Object obj)
        {
            // The cast throws InvalidCastException when obj is not a WorkareaItemPropertiesBase.
            return CompareTo((WorkareaItemPropertiesBase)obj);
        }

        public string Name { get; set; }
    }
}
