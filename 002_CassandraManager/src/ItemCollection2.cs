/*
 * Keeps an ordered list of connection settings keyed by name and description, creating entries on
 * demand and pruning those whose names or descriptions are no longer wanted. The whole list is
 * written and read under one string-table key through Accept and Notify.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A persisted list of named connection settings.
/// </summary>
internal sealed class ItemCollection2<T> : IPageSink, IEnumerable<T> where T : ConnectionSettingsBase, new()
{
    private readonly List<T> items;

    public ItemCollection2()
    {
        items = new List<T>();
    }

    public IEnumerator<T> GetEnumerator()
    {
        return items.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// A match needs both name and description equal, compared ordinally; a miss appends a new
    /// item, so this method never adds the same pair twice.
    /// </summary>
    public T GetOrAdd(string name, string description)
    {
        foreach (T item in items)
        {
            if (item.GetName() == name && item.GetDescription() == description)
            {
                return item;
            }
        }
        T created = new T();
        created.SetName(name);
        created.SetDescription(description);
        items.Add(created);
        return created;
    }

    /// <summary>
    /// Shorthand for the entry whose description is empty.
    /// </summary>
    public T GetOrAdd(string name)
    {
        return GetOrAdd(name, string.Empty);
    }

    public void RemoveNotInNames(IEnumerable<string> names)
    {
        List<string> keep = new List<string>(names);
        int index = 0;
        while (index < items.Count)
        {
            // The index advances only when nothing is removed, because RemoveAt shifts the next
            // item into the current slot. Example: keeping only "a" from items a, b, a removes
            // just b.
            if (keep.IndexOf(items[index].GetName()) == -1)
            {
                items.RemoveAt(index);
            }
            else
            {
                index++;
            }
        }
    }

    public void RemoveNotInValues(string name, IEnumerable<string> values)
    {
        List<string> keep = new List<string>(values);
        int index = 0;
        while (index < items.Count)
        {
            T item = items[index];
            // Only items with the given name are checked, and those with an empty description are
            // kept; with values x, items (n, x), (n, y) and (n, empty) lose only (n, y).
            if (item.GetName() == name && item.GetDescription() != string.Empty && keep.IndexOf(item.GetDescription()) == -1)
            {
                items.RemoveAt(index);
            }
            else
            {
                index++;
            }
        }
    }

    public void Accept(IPropertyBag bag)
    {
        bag.SetObjectList<T>(EmbeddedStringTable.GetString(1324664695), items);
    }

    public void Notify(IValueParser parser, int version)
    {
        parser.SaveRows<T>(items, EmbeddedStringTable.GetString(1324664695));
    }

    /// <summary>
    /// Renames every item with the old name, not only the first.
    /// </summary>
    public void RenameAll(string oldName, string newName)
    {
        foreach (T item in items)
        {
            if (item.GetName() == oldName)
            {
                item.SetName(newName);
            }
        }
    }

    public int GetCount()
    {
        return items.Count;
    }

    public T this[int index]
    {
        get
        {
            return items[index];
        }
    }
}
