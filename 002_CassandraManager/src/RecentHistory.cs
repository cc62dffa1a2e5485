using System.Collections.Generic;

/// <summary>
/// Most-recent-first search history, persisted through the property bag.
/// </summary>
[Priority(1)]
internal sealed class RecentHistory : ConnectionSettingsBase
{
    private readonly List<string> recent;

    public RecentHistory()
    {
        recent = new List<string>();
    }

    public override void Accept(IPropertyBag bag)
    {
        base.Accept(bag);
        bag.SetStringList(EmbeddedStringTable.GetString(1324732354), recent);
    }

    public override void Notify(IValueParser parser, int version)
    {
        base.Notify(parser, version);
        parser.SaveNames(recent, EmbeddedStringTable.GetString(1324732354));
    }

    /// <summary>
    /// Empty or null text is ignored; a repeat moves to the front rather than duplicating, and the
    /// list keeps at most 10 entries.
    /// </summary>
    public void AddRecent(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        int num = recent.IndexOf(text);
        if (num != -1)
        {
            recent.RemoveAt(num);
        }
        recent.Insert(0, text);
        while (recent.Count > 10)
        {
            List<string> list = recent;
            recent.RemoveAt(list.Count - 1);
        }
    }

    public List<string> GetRecent()
    {
        return recent;
    }
}
