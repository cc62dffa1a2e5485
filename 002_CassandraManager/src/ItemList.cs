/// <summary>
/// Wraps a list of named document nodes and adds name lookup, unique-name generation and
/// synchronisation against a source list. SyncWith matches items to source records by name. It
/// updates matches or creates missing items through a converter, then deletes items whose names no
/// longer appear, and reports each change as a DocumentContext.
/// </summary>
internal sealed class ItemList<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable where T : class, IDocumentNode
{
	private readonly System.Collections.Generic.List<T> items;

	public ItemList()
	{
		this.items = new System.Collections.Generic.List<T>();
	}

	public System.Collections.Generic.IEnumerator<T> GetEnumerator()
	{
		return this.items.GetEnumerator();
	}

	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return this.items.GetEnumerator();
	}

	public void Add(T item)
	{
		this.items.Add(item);
	}

	public void AddRange(System.Collections.Generic.IEnumerable<T> col)
	{
		foreach (T arg in col)
		{
			this.Add(arg);
		}
	}

	public void Remove(T item)
	{
		this.items.Remove(item);
	}

	public void RemoveAt(int index)
	{
		T item = this.items[index];
		this.Remove(item);
	}

	public void Clear()
	{
		this.items.Clear();
	}

	public T FindByName(string name)
	{
        return this.items.Find(item => string.CompareOrdinal(item.GetName(), name) == 0);
	}

	public T FindByNameAndOwner(string key, string name)
	{
        // The cast runs only for items whose name matches, and it throws InvalidCastException if
        // such an item does not implement IKeyedItem.
        return this.items.Find(item => item.GetName() == name && ((IKeyedItem)item).GetKey() == key);
	}

	public int IndexOf(T item)
	{
		return this.items.IndexOf(item);
	}

	public void SortItems()
	{
		this.items.Sort(new DocumentNodeComparer());
	}

	/// <summary>
	/// Counts upward until a name is free. With appendNumber false, "T" is tried first, then "T1",
	/// then "T2". With appendNumber true, the first candidate uses a fixed suffix from the string
	/// table, and later candidates use 2, 3 and so on.
	/// </summary>
	public string MakeUniqueName(string baseName, bool appendNumber)
	{
		int num = (appendNumber ? 1 : 0);
		string text = (appendNumber ? EmbeddedStringTable.GetString(1324677476) : string.Empty);
		while (this.FindByName(baseName + text) != null)
		{
			num++;
			text = num.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		return baseName + text;
	}

	public System.Collections.Generic.ICollection<DocumentContext> SyncWith<TProperties>(System.Collections.Generic.List<TProperties> source, IDocumentNode parent, INodeConverter<T, TProperties> converter)
		where TProperties : TextKey
	{
		System.Collections.Generic.List<DocumentContext> list = new System.Collections.Generic.List<DocumentContext>();
		foreach (TProperties tProperties in source)
		{
			T t = this.FindByName(tProperties.GetName());
			if (t == null)
			{
				// The converted node is only reported here; this method does not add it to the
				// list.
				t = converter(tProperties);
				list.Add(new DocumentContext(t, DocumentSettings.Added));
			}
			else if (!t.GetRange().IsEquivalentTo(tProperties))
			{
				t.GetRange().CopyFrom(tProperties);
				list.Add(new DocumentContext(t, DocumentSettings.Modified));
			}
		}
		// Walks backwards so that RemoveAt does not shift indices that are still to be visited.
		for (int index = this.GetCount() - 1; index >= 0; index--)
		{
            if (source.Find(properties => properties.GetName() == this[index].GetName()) == null)
            {
                list.Add(new DocumentContext(this[index], DocumentSettings.Deleted));
                // The node is detached from its parent before it is removed from this list.
                parent.RemoveChild(this[index]);
                this.RemoveAt(index);
            }
		}
		return list;
	}

	public System.Collections.Generic.IEnumerable<string> GetNames()
	{
        return System.Linq.Enumerable.Select<T, string>(this.items, item => item.GetName());
	}

	public int GetCount()
	{
		return this.items.Count;
	}

	public T this[int index]
	{
		get
		{
			return this.items[index];
		}
	}
}
