/*
 * A size and label pair that writes itself into a property bag and reads itself back from a value
 * parser, using the same two keys both ways; when a value is absent, the size reads as 0 and the
 * label as an empty string.
 */
using System;

[Priority(1)]
internal sealed class ColumnEntry : IPageSink
{
    private int size;
    private string label;

    public ColumnEntry()
    {
        this.SetLabel(string.Empty);
    }

    /// <summary>
    /// Any int is taken as the size, but a null label throws.
    /// </summary>
    public ColumnEntry(int size, string label)
    {
        if (label == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324732179));
        }
        this.SetSize(size);
        this.SetLabel(label);
    }

    public void Accept(IPropertyBag bag)
    {
        bag.SetNumber(EmbeddedStringTable.GetString(1324732334), this.GetSize(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324676228), this.GetLabel(), false);
    }

    public void Notify(IValueParser parser, int version)
    {
        this.SetSize(parser.GetInt(EmbeddedStringTable.GetString(1324732334), 0));
        this.SetLabel(parser.GetText(EmbeddedStringTable.GetString(1324676228), string.Empty, false));
    }

    public int GetSize()
    {
        return this.size;
    }

    public void SetSize(int value)
    {
        this.size = value;
    }

    public string GetLabel()
    {
        return this.label;
    }

    public void SetLabel(string value)
    {
        this.label = value;
    }
}
