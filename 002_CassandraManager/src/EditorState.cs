/*
 * Holds the editor's persisted settings: export entries, several settings objects, connection
 * options and aliases, plus a revision counter. Accept writes every part into a property bag, and
 * Notify reads them back, skipping or defaulting parts that older stored versions lack.
 * RenameSymbol pushes a name change into each child settings object and into the connection
 * options. The accessors return the live objects and lists, so callers change this state directly.
 */
using System.Collections.Generic;
using System.Globalization;

[Priority(12)]
internal sealed class EditorState : IEntity
{
    private readonly SyncSettings _metadata;
    private readonly ViewHostBase _labels;
    private readonly SessionBridge _bookmarks;
    private readonly PathSettings _tags;
    private readonly RecentItemsSettings2 _histories;
    private int _revision;
    private readonly List<ExportOptions> _entries;
    private readonly List<ConnectionOptions3> _notes;
    private readonly List<string> _aliases;
    // Host and user that the import target keeps for the session.
    private readonly GridSettingEntry _importSettings = new GridSettingEntry();

    public EditorState() : base(new PersistedFlag(), new DefaultIntegerSetting())
    {
        _entries = new List<ExportOptions>();
        _metadata = new SyncSettings();
        _labels = new ViewHostBase();
        _bookmarks = new SessionBridge();
        _tags = new PathSettings();
        _notes = new List<ConnectionOptions3>();
        _histories = new RecentItemsSettings2();
        _aliases = new List<string>();
    }

    /// <summary>
    /// Entries are written under both the older and the newer key, so Notify finds them whichever
    /// key the stored version selects.
    /// </summary>
    public override void Accept(IPropertyBag bag)
    {
        base.Accept(bag);
        bag.SetObjectList<ExportOptions>(EmbeddedStringTable.GetString(1324633364), _entries);
        bag.SetObjectList<ExportOptions>(EmbeddedStringTable.GetString(1324732172), _entries);
        bag.SetObject(EmbeddedStringTable.GetString(1324728575), Metadata());
        bag.SetObject(EmbeddedStringTable.GetString(1324728532), Labels());
        bag.SetObject(EmbeddedStringTable.GetString(1324728523), Bookmarks());
        bag.SetObject(EmbeddedStringTable.GetString(1324728483), Tags());
        bag.SetObjectList<ConnectionOptions3>(EmbeddedStringTable.GetString(1324728470), _notes);
        bag.SetObject(EmbeddedStringTable.GetString(1324728458), Histories());
        bag.SetStringList(EmbeddedStringTable.GetString(1324728421), _aliases);
        bag.SetNumber(EmbeddedStringTable.GetString(1324728407), Revision(), false);
    }

    public override void Notify(IValueParser parser, int version)
    {
        base.Notify(parser, version);
        // Cleared first so a repeated load replaces the entries instead of appending to them.
        _entries.Clear();
            
        if (version < 12)
        {
            parser.SaveRows<ExportOptions>(_entries, EmbeddedStringTable.GetString(1324633364));
        }
        else
        {
            parser.SaveRows<ExportOptions>(_entries, EmbeddedStringTable.GetString(1324732172));
        }

        parser.SaveRow(Metadata(), EmbeddedStringTable.GetString(1324728575), false);
        parser.SaveRow(Labels(), EmbeddedStringTable.GetString(1324728532), false);
        parser.SaveRow(Bookmarks(), EmbeddedStringTable.GetString(1324728523), false);
        // Tags exist only from version 4, and for older data the tags object keeps its current
        // contents.
        if (version >= 4)
        {
            parser.SaveRow(Tags(), EmbeddedStringTable.GetString(1324728483), false);
        }

        parser.SaveRows<ConnectionOptions3>(_notes, EmbeddedStringTable.GetString(1324728470));
        // Versions 5 and later carry histories and aliases, and older data instead gets one
        // default alias from the string table.
        if (version >= 5)
        {
            parser.SaveRow(Histories(), EmbeddedStringTable.GetString(1324728458), false);
            parser.SaveNames(_aliases, EmbeddedStringTable.GetString(1324728421));
        }
        else
        {
            _aliases.Add(EmbeddedStringTable.GetString(1324667557));
        }

        // Runs when flag five is set or the data is version 10 or older. The collection is enabled
        // only if the current UI language's three-letter ISO code matches one of four table
        // strings, and an absent culture yields an empty code.
        if (GetFlagFive() || version <= 10)
        {
            var languageName = CultureInfo.CurrentUICulture != null
                ? CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName
                : string.Empty;

            GetCollection().SetEnabled(
                languageName == EmbeddedStringTable.GetString(1324728396)
             || languageName == EmbeddedStringTable.GetString(1324728374)
             || languageName == EmbeddedStringTable.GetString(1324728352)
             || languageName == EmbeddedStringTable.GetString(1324728362));
        }

        // The stored revision, default 0, is incremented on each load, and Accept writes it back:
        // a value saved as 3 loads as 4, and data without it loads as 1.
        SetRevision(parser.GetInt(EmbeddedStringTable.GetString(1324728407), 0) + 1);
    }

    /// <summary>
    /// Forwards the rename to four settings objects, then updates connection options whose password
    /// value equals the old name.
    /// </summary>
    public override void RenameSymbol(string oldName, string newName)
    {
        Metadata().SetSectionValue(oldName, newName);
        Histories().AddSetting(oldName, newName);
        Labels().Forward(oldName, newName);
        Bookmarks().ForwardMessage(oldName, newName);

        foreach (ConnectionOptions3 option in _notes)
        {
            if (option.GetPassword() == oldName)
            {
                option.SetPassword(newName);
            }
        }
    }

    public IList<ExportOptions> Entries()
    {
        return _entries;
    }

    public SyncSettings Metadata()
    {
        return _metadata;
    }

    public ViewHostBase Labels()
    {
        return _labels;
    }

    public SessionBridge Bookmarks()
    {
        return _bookmarks;
    }

    public PathSettings Tags()
    {
        return _tags;
    }

    public RecentItemsSettings2 Histories()
    {
        return _histories;
    }

    public List<ConnectionOptions3> Notes()
    {
        return _notes;
    }

    public IList<string> Aliases()
    {
        return _aliases;
    }

    public int Revision()
    {
        return _revision;
    }

    private void SetRevision(int revision)
    {
        _revision = revision;
    }

    public GridSettingEntry GetImportSettings()
    {
        return _importSettings;
    }

    /// <summary>
    /// Returns null if the base source is not a PersistedFlag, though the constructor supplies one.
    /// </summary>
    public PersistedFlag Host()
    {
        return GetSource() as PersistedFlag;
    }
}
