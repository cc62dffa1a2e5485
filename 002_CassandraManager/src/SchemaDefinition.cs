/*
 * Adds two lists of column entries and grid setting entries to the base connection settings, and
 * writes and reads them through property bags alongside the base fields.
 */
using System.Collections.Generic;

[Priority(2)]
internal sealed class SchemaDefinition : ConnectionSettingsBase
{
	private readonly List<ColumnEntry> indexes;
	private readonly List<GridSettingEntry> constraints;

	public SchemaDefinition()
	{
		this.indexes = new List<ColumnEntry>();
		this.constraints = new List<GridSettingEntry>();
	}
	
	public override void Accept(IPropertyBag value)
	{
		base.Accept(value);
		value.SetObjectList("SeriesCollection", this.indexes);
		value.SetObjectList("AxisYModel", this.constraints);
	}
	
	public override void Notify(IValueParser helper, int version)
	{
		base.Notify(helper, version);
		// Version 1 holds only a list of names. Each name gets a 1-based number, so two names
		// become entries numbered 1 and 2. Nothing clears the list first, so a second call
		// appends.
		if (version == 1)
		{
			List<string> arr = new List<string>();
			helper.SaveNames(arr, "Series");
			int index = 0;
			foreach (string name in arr)
			{
				this.indexes.Add(new ColumnEntry(++index, name));
			}
		}
		else
		{
			helper.SaveRows(this.indexes, "SeriesCollection");
			helper.SaveRows(this.constraints, "AxisYModel");
		}
	}

	/// <summary>
	/// Returns the live internal list, so changes made by callers alter this object's state.
	/// </summary>
	public ICollection<ColumnEntry> GetIndexes()
	{
		return this.indexes;
	}

	public ICollection<GridSettingEntry> GetConstraints()
	{
		return this.constraints;
	}
}
