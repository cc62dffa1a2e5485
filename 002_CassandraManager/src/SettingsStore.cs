/// <summary>
/// Keeps a name, a count and an enabled flag, saves them to a property bag in Accept, loads them
/// from a parser in Notify under the same three keys, and raises Changed only from setters whose
/// new value differs.
/// </summary>
internal sealed class SettingsStore : IPageSink
{
    private event CloseHandler2 Changed;

    private string name;
    private int count;
    private bool enabled;

    public SettingsStore()
    {
        name = LabelCatalog.GetFirstLabel();
        // The count starts at 10 and the flag off until Notify loads saved values.
        count = 10;
        enabled = false;
    }

    public void Accept(IPropertyBag bag)
    {
        bag.SetText(EmbeddedStringTable.GetString(1324662206), name, false);
        bag.SetNumber(EmbeddedStringTable.GetString(1324662160), count, false);
        bag.SetBool(EmbeddedStringTable.GetString(1324662145), enabled);
    }

    public void Notify(IValueParser parser, int version)
    {
        // A missing name or count falls back to its current value, while a missing flag yields
        // false.
        name = parser.GetText(EmbeddedStringTable.GetString(1324662206), name, false);
        count = parser.GetInt(EmbeddedStringTable.GetString(1324662160), count);
        enabled = parser.GetFlag(EmbeddedStringTable.GetString(1324662145), false);
    }

    public string GetName()
    {
        return name;
    }

    public void SetName(string value)
    {
        // Equal values return early, so handlers run only on a real change.
        if (name == value)
        {
            return;
        }
        name = value;
        Changed?.Invoke();
    }

    public int GetCount()
    {
        return count;
    }

    public void SetCount(int value)
    {
        if (count == value)
        {
            return;
        }
        count = value;
        Changed?.Invoke();
    }

    public bool GetEnabled()
    {
        return enabled;
    }

    public void SetEnabled(bool value)
    {
        if (enabled == value)
        {
            return;
        }
        enabled = value;
        Changed?.Invoke();
    }

    public void AddChangedHandler(CloseHandler2 handler)
    {
        Changed += handler;
    }

    public void RemoveChangedHandler(CloseHandler2 handler)
    {
        Changed -= handler;
    }
}
