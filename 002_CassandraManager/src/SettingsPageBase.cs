/*
 * Base for a settings page that shows five editable values taken from a theme entity and writes
 * them back on close. CanRun records the formatter's alternate-location state as both the current
 * and initial visible flag, fills the controls from the theme, and always returns true. Hide
 * raises Saved, then switches location if the visible flag changed since CanRun, saves the
 * controls into the theme, renames through the explorer and closes. Errors from the explorer and
 * formatter during Hide are reported, not rethrown, so saving and closing still run. Subclasses
 * may override PopulateControls and SaveControls to handle more values.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;

internal abstract class SettingsPageBase : ActionBase2, INotifyChanged, IViewBase
{
    private readonly ValueSource _modeSource;
    private readonly BooleanItem _flagItem;
    private bool _visible;
    private readonly ValueSource _fontNameSource;
    private readonly ValueSource _fontSizeSource;
    private readonly BooleanItem _optionItem;
    private event VoidAction Saved;
    private readonly IProjectExplorer _explorer;
    private readonly IValueFormatter _formatter;
    private readonly IErrorReporter _errorReporter;
    /// <summary>
    /// Snapshot taken in CanRun, used by Hide to detect whether the visible flag was changed while
    /// the page was open.
    /// </summary>
    private bool _initialVisible;

    protected SettingsPageBase(IProjectExplorer explorer, IValueFormatter formatter, IErrorReporter errorReporter)
    {
        if (explorer == null)
        {
            throw new ArgumentNullException(nameof(explorer));
        }
        if (formatter == null)
        {
            throw new ArgumentNullException(nameof(formatter));
        }
        if (errorReporter == null)
        {
            throw new ArgumentNullException(nameof(errorReporter));
        }
        _explorer = explorer;
        _formatter = formatter;
        _errorReporter = errorReporter;

        // The first entry is both the default and the only value mapped to SettingMode.Enabled.
        // Any other selection is saved as Disabled.
        _modeSource = new ValueSource(
            EmbeddedStringTable.GetString(1324667759),
            new string[] { EmbeddedStringTable.GetString(1324667759), EmbeddedStringTable.GetString(1324667714) });
        _flagItem = new BooleanItem(true);
        // The font name choices and their default come from LabelCatalog.
        _fontNameSource = new ValueSource(LabelCatalog.GetFirstLabel(), LabelCatalog.GetAllLabels());
        // SaveControls parses the selected size with int.Parse, so whatever is selected must be
        // integer text or saving throws.
        _fontSizeSource = new ValueSource(
            EmbeddedStringTable.GetString(1324667706),
            new string[]
            {
                EmbeddedStringTable.GetString(1324667706),
                EmbeddedStringTable.GetString(1324667685),
                EmbeddedStringTable.GetString(1324667692),
                EmbeddedStringTable.GetString(1324667671),
                EmbeddedStringTable.GetString(1324667678)
            });
        // The size selector starts disabled. ResetState later resets it together with the other
        // four selectors.
        GetHeaderC().SetEnabled(false);
        _optionItem = new BooleanItem(false);
    }

    public override void Hide()
    {
        // Nothing is invoked when no Saved handler has been added.
        Saved?.Invoke();
        // Compares against the value captured in CanRun. For example, captured false and now true
        // calls SwitchLocation(true); an unchanged flag skips the switch entirely.
        if (_initialVisible != IsVisible2())
        {
            try
            {
                _explorer.RenameItem(string.Empty);
                _formatter.SwitchLocation(IsVisible2());
            }
            catch (Exception ex)
            {
                _errorReporter.ReportError(EmbeddedStringTable.GetString(1324667657) + ex.Message);
            }
        }
        // This runs even when the location switch failed, because that error was caught above. An
        // exception thrown from here is not caught, and Close is then skipped.
        SaveControls();
        try
        {
            // Called again after saving, whether or not the location changed.
            _explorer.RenameItem(string.Empty);
        }
        catch (Exception ex)
        {
            _errorReporter.ReportError(EmbeddedStringTable.GetString(1324667657) + ex.Message);
        }
        Close();
    }

    protected override bool CanRun()
    {
        // Seeds the current and initial flags with the same value, so Hide sees no change unless
        // SetVisible is called in between.
        bool alternateLocation = _formatter.IsAlternateLocation();
        SetVisible(alternateLocation);
        _initialVisible = alternateLocation;
        PopulateControls();
        return true;
    }

    protected override void ResetState()
    {
        base.ResetState();
        GetHeaderA().ResetState();
        GetFooterA().ResetState();
        GetHeaderB().ResetState();
        GetHeaderC().ResetState();
        GetFooterB().ResetState();
    }

    /// <summary>
    /// Names of the installed font families. The name projection runs lazily as the result is
    /// enumerated.
    /// </summary>
    protected static IEnumerable<string> GetInstalledFontNames()
    {
        return new InstalledFontCollection().Families.Select(family => family.Name);
    }

    protected virtual void PopulateControls()
    {
        // Enabled maps to the first mode entry, and any other mode shows the second.
        GetHeaderA().SetValue(GetTheme().GetSource().GetMode() == SettingMode.Enabled
            ? EmbeddedStringTable.GetString(1324667759)
            : EmbeddedStringTable.GetString(1324667714));
        GetFooterA().SetValue(GetTheme().GetFlagThree());

        string fontName = GetTheme().GetCollection().GetName();
        // A stored font name missing from the catalog falls back to the catalog's first label, so
        // the selector never holds a name it cannot offer.
        if (LabelCatalog.GetAllLabels().FirstOrDefault(label => label == fontName) == null)
        {
            fontName = LabelCatalog.GetFirstLabel();
        }
        GetHeaderB().SetValue(fontName);
        // The count is formatted with the invariant culture.
        GetHeaderC().SetValue(GetTheme().GetCollection().GetCount().ToString(CultureInfo.InvariantCulture));
        GetFooterB().SetValue(GetTheme().GetCollection().GetEnabled());
    }

    protected virtual void SaveControls()
    {
        // This mirrors PopulateControls: only the first mode entry saves as Enabled.
        GetTheme().GetSource().SetMode(GetHeaderA().GetValue() == EmbeddedStringTable.GetString(1324667759)
            ? SettingMode.Enabled
            : SettingMode.Disabled);
        GetTheme().SetFlagThree(GetFooterA().GetValue());
        GetTheme().GetCollection().SetName(GetHeaderB().GetValue());
        // int.Parse throws FormatException or OverflowException on text that is not an integer in
        // range, and that exception leaves Hide.
        GetTheme().GetCollection().SetCount(int.Parse(GetHeaderC().GetValue()));
        GetTheme().GetCollection().SetEnabled(GetFooterB().GetValue());
    }

    public ValueSource GetHeaderA()
    {
        return _modeSource;
    }

    public BooleanItem GetFooterA()
    {
        return _flagItem;
    }

    /// <summary>
    /// Every theme access goes back to the explorer, so populate and save each work on whatever
    /// object GetSearchOptions returns at that moment.
    /// </summary>
    public IEntity GetTheme()
    {
        return _explorer.GetSearchOptions();
    }

    public bool IsVisible2()
    {
        return _visible;
    }

    /// <summary>
    /// This only changes the flag. The location switch it can trigger happens in Hide.
    /// </summary>
    public void SetVisible(bool visible)
    {
        _visible = visible;
    }

    public ValueSource GetHeaderB()
    {
        return _fontNameSource;
    }

    public ValueSource GetHeaderC()
    {
        return _fontSizeSource;
    }

    public BooleanItem GetFooterB()
    {
        return _optionItem;
    }

    public void AddSaved(VoidAction handler)
    {
        Saved += handler;
    }

    public void RemoveSaved(VoidAction handler)
    {
        Saved -= handler;
    }
}
