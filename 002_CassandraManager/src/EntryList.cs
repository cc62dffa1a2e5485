/*
 * Holds a list of export settings keyed by profile name and passes it, after the base class does
 * its own part, both to a property bag and to a parser's SaveRows under the same embedded key.
 */
using System.Collections.Generic;

[Priority(1)]
internal sealed class EntryList : ConnectionSettingsBase
{
    private readonly List<ExportSettings> entries;

    public EntryList()
    {
        entries = new List<ExportSettings>();
    }

    public override void Accept(IPropertyBag bag)
    {
        base.Accept(bag);
        bag.SetObjectList(EmbeddedStringTable.GetString(1324729516), entries);
    }

    public override void Notify(IValueParser parser, int version)
    {
        base.Notify(parser, version);
        parser.SaveRows(entries, EmbeddedStringTable.GetString(1324729516));
    }

    public ExportSettings FindEntry(string key)
    {
        // Linear search by profile name; returns the first match, or the default value of
        // ExportSettings when nothing matches.
        return entries.Find(MatchesKey);

        bool MatchesKey(ExportSettings candidate)
        {
            return candidate.GetProfileName() == key;
        }
    }

    public void AddOrReplace(ExportSettings entry)
    {
        // Profile name acts as the unique key: an entry with the same name is overwritten in place
        // and keeps its position, otherwise the new entry goes at the end, so the list never holds
        // two entries with one name.
        int index = entries.FindIndex(MatchesEntry);

        if (index != -1)
        {
            entries[index] = entry;
        }
        else
        {
            entries.Add(entry);
        }

        bool MatchesEntry(ExportSettings candidate)
        {
            return candidate.GetProfileName() == entry.GetProfileName();
        }
    }
}
