/*
 * Bindable base: SetAndNotify writes a changed value into a backing field and raises
 * PropertyChanged for the calling property unless LockChanges is set.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ALRATO.MVP.Views
{
    public class ActiveItem : INotifyPropertyChanged
	{
		public ActiveItem()
		{
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public bool LockChanges { get; set; }

		public void SetAndNotify<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (field == null && value == null)
				return;

			// Exactly one null counts as a change; otherwise both are non-null and Equals decides.
			if (field == null != (value == null) || !field.Equals(value))
			{
				field = value;
				// While locked, the field still updates but no event fires.
				if (!LockChanges)
					PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
