using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class NameCollection : ICloneable
{
	private ItemCollection<LabeledItem> items;

	private readonly List<string> names;

	internal NameCollection()
	{
		items = new ItemCollection<LabeledItem>();
		names = new List<string>();
	}

	internal NameCollection(NameCollection other)
	{
		items = new ItemCollection<LabeledItem>(other.GetEntries());
		names = new List<string>(other.GetNames());
	}

	public object Clone()
	{
		return new NameCollection(this);
	}

	/// <summary>
	/// Order matters. Both lists must have equal counts and match position by position: entries
	/// through IsEquivalentTo, names by ordinal string equality.
	/// </summary>
	internal bool IsEquivalentTo(NameCollection other)
	{
		if (GetEntries().GetCount() != other.GetEntries().GetCount())
		{
			return false;
		}
		for (int i = 0; i < GetEntries().GetCount(); i++)
		{
			if (!GetEntries()[i].IsEquivalentTo(other.GetEntries()[i]))
			{
				return false;
			}
		}
		if (GetNames().Count != other.GetNames().Count)
		{
			return false;
		}
		for (int j = 0; j < GetNames().Count; j++)
		{
			if (GetNames()[j] != other.GetNames()[j])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The names list keeps its instance and is refilled, while entries get a new collection. A
	/// list from GetNames therefore stays current, and one from GetEntries does not.
	/// </summary>
	internal void CopyFrom(NameCollection other)
	{
		items = new ItemCollection<LabeledItem>(other.GetEntries());
		names.Clear();
		names.AddRange(other.GetNames());
	}

	/// <returns>The CQL</returns>
	internal string ToText()
	{
		return SqlScriptBuilder.FormatColumns(this);
	}

	internal List<string> ToFlatList()
	{
		// Names come first, then each entry's GetName(). Names [a, b] with one entry x give [a, b, x].
		List<string> list = new List<string>(names);
		list.AddRange(items.Select((LabeledItem f) => f.GetName()));
		return list;
	}

	internal ItemCollection<LabeledItem> GetEntries()
	{
		return items;
	}

	internal IList<string> GetNames()
	{
		return names;
	}
}
