/*
 * Keeps a store of entry lists and three recent-item settings: a maximum count, a mode and a list
 * of paths. It copies all four to a property bag and back from a value parser under the same four
 * keys. Accept writes them. Notify reads them, passing the current count as the default and
 * keeping the current mode unless a non-empty name parses. The constructor starts at a count of
 * 100, the UseRecent mode and an empty path list.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;

[Priority(1)]
internal sealed class RecentItemsSettings2 : IPageSink
{
    /// <summary>
    /// Readonly, and Store returns this same instance. Callers such as Notify and AddSetting change
    /// it in place.
    /// </summary>
    private readonly ItemCollection2<EntryList> items;

    private int maxRecentCount;

    private ObjectSection recentMode;

    private List<string> recentPaths;

    public RecentItemsSettings2()
    {
        items = new ItemCollection2<EntryList>();
        SetMaxRecentCount(100);
        SetRecentMode(ObjectSection.UseRecent);
        SetRecentPaths(new List<string>());
    }

    public void Accept(IPropertyBag bag)
    {
        bag.SetObject(EmbeddedStringTable.GetString(1324729516), Store());
        bag.SetNumber(EmbeddedStringTable.GetString(1324729472), MaxRecentCount(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324729484), SectionNames.SectionToName(RecentMode()), false);
        bag.SetStringList(EmbeddedStringTable.GetString(1324729470), RecentPaths());
    }

    public void Notify(IValueParser parser, int version)
    {
        parser.SaveRow(Store(), EmbeddedStringTable.GetString(1324729516), false);
        SetMaxRecentCount(parser.GetInt(EmbeddedStringTable.GetString(1324729472), MaxRecentCount()));
        string modeName = parser.GetText(EmbeddedStringTable.GetString(1324729484), string.Empty, false);
        // An empty or unparsable mode name leaves the previous mode, so a value from the
        // constructor survives a bad entry.
        if (modeName != string.Empty && SectionNames.TryParseSection(modeName, out ObjectSection mode))
        {
            SetRecentMode(mode);
        }

        parser.SaveNames(RecentPaths(), EmbeddedStringTable.GetString(1324729470));
        // This keeps at least one path after loading. An empty saved list ends up holding one
        // entry from the string table.
        if (RecentPaths().Count == 0)
        {
            RecentPaths().Add(EmbeddedStringTable.GetString(1324729433));
        }
    }

    internal void AddSetting(string oldName, string newName)
    {
        // Rewrites every oldName in the store to newName through RenameAll.
        Store().RenameAll(oldName, newName);
    }

    public ItemCollection2<EntryList> Store()
    {
        return items;
    }

    public int MaxRecentCount()
    {
        return maxRecentCount;
    }

    public void SetMaxRecentCount(int value)
    {
        maxRecentCount = value;
    }

    public ObjectSection RecentMode()
    {
        return recentMode;
    }

    public void SetRecentMode(ObjectSection value)
    {
        recentMode = value;
    }

    public List<string> RecentPaths()
    {
        // Returns the live list, not a copy, so callers' additions show up in the next Accept.
        return recentPaths;
    }

    public void SetRecentPaths(List<string> value)
    {
        recentPaths = value;
    }
}
