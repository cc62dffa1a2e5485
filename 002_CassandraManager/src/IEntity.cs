/*
 * Abstract base for persisted entities: it keeps flags, texts, dates, counters, nested settings
 * objects and a list of named entries, writes them to an IPropertyBag in Accept and reads them
 * back in Notify. Notify reads some keys only from certain format versions, falls back to defaults
 * for missing or out-of-range values, and records the version, which IsVersionAtLeastThree
 * reports. Subclasses supply RenameSymbol and may override Prepare, Accept and Notify.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Base class of persisted entities with their settings.
/// </summary>
internal abstract class IEntity : IPageSink
{
    private bool flagOne;
    private bool flagTwo;
    private bool flagThree;
    private ProjectState options;
    private readonly PersistedOptionBase source;
    private readonly IntegerSetting2 target;
    private readonly SettingsStore collection;
    private string text;
    private string errorLog;
    private DateTime dateOne;
    private bool flagFour;
    private bool flagFive;
    private bool flagSix;
    private DateTime dateTwo;
    private int intOne;
    private DateTime dateThree;
    /// <summary>
    /// Format version passed to the last Notify; it is 0 until one runs, so IsVersionAtLeastThree
    /// is false for a new entity.
    /// </summary>
    private int version;
    private int intTwo;
    private readonly List<NamedEntry> entries;

    public abstract void RenameSymbol(string oldName, string newName);

    /// <summary>
    /// Sets the defaults that Notify falls back to: three flags and flagFive true, intOne 5,
    /// dateThree a fixed date, the other two dates DateTime.MinValue and intTwo -1. Source and
    /// target are required and never replaced afterwards.
    /// </summary>
    protected IEntity(PersistedOptionBase source, IntegerSetting2 target)
    {
        SetOptions(new ProjectState());
        this.source = source ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324669922));
        this.target = target ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324669935));
        SetFlagOne(true);
        SetFlagTwo(true);
        SetFlagThree(true);
        collection = new SettingsStore();
        SetDateOne(DateTime.MinValue);
        SetText(string.Empty);
        SetErrorLog(string.Empty);
        SetDateTwo(DateTime.MinValue);
        SetFlagFive(true);
        SetIntOne(5);
        SetDateThree(new DateTime(2015, 1, 1));
        // -1 marks intTwo as not yet assigned; Notify turns any negative value into elapsed
        // seconds.
        SetIntTwo(-1);
        entries = new List<NamedEntry>();
    }

    public virtual void Prepare()
    {
    }

    public virtual void Accept(IPropertyBag bag)
    {
        bag.SetObject(EmbeddedStringTable.GetString(1324669912), GetOptions());
        bag.SetObject(EmbeddedStringTable.GetString(1324669902), GetSource());
        bag.SetObject(EmbeddedStringTable.GetString(1324669862), GetTarget());
        bag.SetBool(EmbeddedStringTable.GetString(1324669824), GetFlagOne());
        bag.SetBool(EmbeddedStringTable.GetString(1324669810), GetFlagTwo());
        bag.SetBool(EmbeddedStringTable.GetString(1324669798), GetFlagThree());
        bag.SetObject(EmbeddedStringTable.GetString(1324669763), GetCollection());
        bag.SetText(EmbeddedStringTable.GetString(1324669751), GetText(), false);
        bag.SetText("ErrorLog", GetErrorLog(), false);
        bag.SetTimestamp(EmbeddedStringTable.GetString(1324669734), GetDateOne());
        // DateTime.MinValue means dateTwo is unset, so its key is left out; Notify then keeps the
        // current value as the default.
        if (GetDateTwo() != DateTime.MinValue)
        {
            bag.SetTimestamp(EmbeddedStringTable.GetString(1324669719), GetDateTwo());
        }
        bag.SetBool(EmbeddedStringTable.GetString(1324670193), false);
        bag.SetBool(EmbeddedStringTable.GetString(1324670191), GetFlagSix());
        bag.SetNumber(EmbeddedStringTable.GetString(1324670133), GetIntOne(), false);
        bag.SetTimestamp(EmbeddedStringTable.GetString(1324670126), GetDateThree());
        bag.SetNumber(EmbeddedStringTable.GetString(1324670088), GetIntTwo(), false);
        bag.SetObjectList<NamedEntry>(EmbeddedStringTable.GetString(1324670066), entries);
    }

    public virtual void Notify(IValueParser parser, int formatVersion)
    {
        // The options, target and collection objects already exist, so they are handed to the
        // parser with their keys rather than replaced.
        parser.SaveRow(GetOptions(), EmbeddedStringTable.GetString(1324669912), false);
        // The source key is read only from format version 4 on; older data leaves the source as
        // constructed.
        if (formatVersion >= 4)
        {
            parser.SaveRow(GetSource(), EmbeddedStringTable.GetString(1324669902), false);
        }
        parser.SaveRow(GetTarget(), EmbeddedStringTable.GetString(1324669862), false);
        SetFlagOne(parser.GetFlag(EmbeddedStringTable.GetString(1324669824), true));
        SetFlagTwo(parser.GetFlag(EmbeddedStringTable.GetString(1324669810), true));
        SetFlagThree(parser.GetFlag(EmbeddedStringTable.GetString(1324669798), true));
        parser.SaveRow(GetCollection(), EmbeddedStringTable.GetString(1324669763), false);
        SetText(parser.GetText(EmbeddedStringTable.GetString(1324669751), string.Empty, false));
        SetErrorLog(parser.GetText("ErrorLog", string.Empty, false));
        // Below version 3 the current dates and flagFive stay as they are. Both dates keep only
        // their date part, dropping any time of day.
        if (formatVersion >= 3)
        {
            SetDateOne(parser.GetDateOr(EmbeddedStringTable.GetString(1324669734), DateTime.MinValue).Date);
            SetDateTwo(parser.GetDate(EmbeddedStringTable.GetString(1324669719), GetDateTwo()).Date);
            SetFlagFive(parser.GetFlag(EmbeddedStringTable.GetString(1324670193), true));
        }
        SetFlagSix(parser.GetFlag(EmbeddedStringTable.GetString(1324670191), false));
        SetIntOne(parser.GetInt(EmbeddedStringTable.GetString(1324670133), GetIntOne()));
        // A stored count below 1 falls back to 5; for example 0 and -3 both become 5.
        if (GetIntOne() < 1)
        {
            SetIntOne(5);
        }
        // DateTime.Now is passed as the fallback for this key.
        SetDateThree(parser.GetDateOr(EmbeddedStringTable.GetString(1324670126), DateTime.Now));
        SetIntTwo(parser.GetInt(EmbeddedStringTable.GetString(1324670088), -1));
        // A missing or negative value becomes the seconds elapsed since a fixed start, so every
        // loaded entity ends with a non-negative number here.
        if (GetIntTwo() < 0)
        {
            SetIntTwo(SecondsSince2021());
        }
        parser.SaveRows<NamedEntry>(entries, EmbeddedStringTable.GetString(1324670066));
        // Recorded last, so an exception from an earlier read leaves the previous version in
        // place.
        SetVersion(formatVersion);
    }

    public bool IsVersionAtLeastThree()
    {
        return GetVersion() >= 3;
    }

    public bool GetFlagOne()
    {
        return flagOne;
    }

    public void SetFlagOne(bool value)
    {
        flagOne = value;
    }

    public bool GetFlagTwo()
    {
        return flagTwo;
    }

    public void SetFlagTwo(bool value)
    {
        flagTwo = value;
    }

    public bool GetFlagThree()
    {
        return flagThree;
    }

    public void SetFlagThree(bool value)
    {
        flagThree = value;
    }

    public ProjectState GetOptions()
    {
        return options;
    }

    public void SetOptions(ProjectState value)
    {
        options = value;
    }

    public PersistedOptionBase GetSource()
    {
        return source;
    }

    public IntegerSetting2 GetTarget()
    {
        return target;
    }

    public SettingsStore GetCollection()
    {
        return collection;
    }

    public string GetText()
    {
        return text;
    }

    public void SetText(string value)
    {
        text = value;
    }

    /// <summary>
    /// The last agent log file that AppBootstrap copied in; kept apart from the key text.
    /// </summary>
    public string GetErrorLog()
    {
        return errorLog;
    }

    public void SetErrorLog(string value)
    {
        errorLog = value;
    }

    public DateTime GetDateOne()
    {
        return dateOne;
    }

    public void SetDateOne(DateTime value)
    {
        dateOne = value;
    }

    public bool GetFlagFour()
    {
        return flagFour;
    }

    public void SetFlagFour(bool value)
    {
        flagFour = value;
    }

    public bool GetFlagFive()
    {
        return flagFive;
    }

    private void SetFlagFive(bool value)
    {
        flagFive = value;
    }

    public bool GetFlagSix()
    {
        return flagSix;
    }

    public void SetFlagSix(bool value)
    {
        flagSix = value;
    }

    public DateTime GetDateTwo()
    {
        return dateTwo;
    }

    public void SetDateTwo(DateTime value)
    {
        dateTwo = value;
    }

    public int GetIntOne()
    {
        return intOne;
    }

    public void SetIntOne(int value)
    {
        intOne = value;
    }

    public DateTime GetDateThree()
    {
        return dateThree;
    }

    public void SetDateThree(DateTime value)
    {
        dateThree = value;
    }

    public int GetVersion()
    {
        return version;
    }

    private void SetVersion(int value)
    {
        version = value;
    }

    public int GetIntTwo()
    {
        return intTwo;
    }

    private void SetIntTwo(int value)
    {
        intTwo = value;
    }

    public ICollection<NamedEntry> GetEntries()
    {
        return entries;
    }

    /// <summary>
    /// Whole seconds of local time since the fixed start date, fractions cut off; at or before that
    /// date the result is 0. For example, one day after it gives 86400.
    /// </summary>
    private static int SecondsSince2021()
    {
        TimeSpan elapsed = DateTime.Now - new DateTime(2021, 1, 1);
        if (!(elapsed.TotalSeconds > 0d))
        {
            return 0;
        }
        return (int)elapsed.TotalSeconds;
    }
}
