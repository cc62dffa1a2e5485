using System.Collections.Generic;

/// <summary>
/// List of named items, looked up by name; copies clone every item.
/// </summary>
internal sealed class ItemCollection<T> : List<T> where T : NamedItem
{
    public ItemCollection()
    {
    }

    public ItemCollection(IEnumerable<T> other)
    {
        CopyFrom(other);
    }

    public int GetCount() => Count;

    public void AddItem(T item) => Add(item);

    public T Find(string name) => Find(item => item.GetName() == name);

    public T Find(string name, bool ignoreCase) => Find(item => string.Equals(item.GetName(), name, ignoreCase ? System.StringComparison.OrdinalIgnoreCase : System.StringComparison.Ordinal));

    public T FindByName(string name) => Find(name);

    public int IndexOf(string name) => FindIndex(item => item.GetName() == name);

    /// <summary>
    /// Replaces the contents with clones of the other items.
    /// </summary>
    public void CopyFrom(IEnumerable<T> other)
    {
        Clear();
        foreach (T item in other)
        {
            Add((T)item.Clone());
        }
    }

    /// <summary>
    /// True when both hold equivalent items in the same order.
    /// </summary>
    public bool ItemsEqual(ItemCollection<T> other)
    {
        if (other == null || other.Count != Count)
        {
            return false;
        }
        for (int i = 0; i < Count; i++)
        {
            if (!this[i].IsEquivalentTo(other[i]))
            {
                return false;
            }
        }
        return true;
    }
}
