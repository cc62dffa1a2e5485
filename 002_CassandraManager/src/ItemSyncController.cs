/*
 * Keeps two presented objects in step: a field list (first) and a form context (second). The
 * constructor subscribes to name-change and sort events on the first object and wires six option
 * or settings bindings and five value bindings between them. Detach later releases each of these
 * in the same order. Synchronize and each sort rebuild the theme options from the current fields.
 * A map from each option to its source entry lets the second object's add and remove callbacks act
 * on the original fields.
 */
using System.Collections.Generic;

internal sealed class ItemSyncController : PresenterBase<IListView, IFormContext>, ISyncController
{
    public ItemSyncController(IListView view, IFormContext context, IAcceptor acceptor) : base(view, context, acceptor)
    {
        GetFirst().AddNameHandler(OnNameChanged);
        GetFirst().AddSorter(OnSorted);
        BindingExtensions2.BindTo(GetFirst().GetFieldOptions(), GetSecond().GetBrowseAction());
        BindingExtensions2.BindTo(GetFirst().GetNameOptions(), GetSecond().GetHelpAction());
        BindingExtensions2.BindTo(GetFirst().GetRangeOptions(), GetSecond().GetResetAction());
        BindingExtensions2.BindTo(GetFirst().GetFormatOptions(), GetSecond().GetApplyAction());
        BindingExtensions2.BindTo(GetFirst().GetStyleOptions(), GetSecond().GetCancelAction());
        BindingExtensions.Bind(GetFirst().GetFieldText(), GetSecond().GetNameSource());
        BindingExtensions.Bind(GetFirst().GetFieldLabel(), GetSecond().GetVersionSource());
        BindingExtensions.Bind(GetFirst().GetFieldCaption(), GetSecond().GetPathSource());
        BindingExtensions.Bind(GetFirst().GetFieldColumn(), GetSecond().GetFirstCheck());
        BindingExtensions.Bind(GetFirst().GetFieldKey(), GetSecond().GetSecondCheck());
        BindingExtensions2.BindTo(GetFirst().GetFieldSettings(), GetSecond().GetCloseAction());
        GetSecond().AddItemAdded(OnOptionAdded);
        GetSecond().AddNodeHandler(OnOptionRemoved);
        optionEntries=new Dictionary<ThemeOption,LegendEntry>();
    }
    /// <summary>
    /// Pushes the field name as title and the required flag as busy state, then rebuilds the theme
    /// list, which also resets the option lookup map.
    /// </summary>
    protected override void Synchronize()
    {
        GetSecond().SetTitle(GetFirst().GetFieldName());
        GetSecond().SetBusy(GetFirst().IsFieldRequired());
        RefreshThemeOptions();
    }
    /// <summary>
    /// Releases each subscription and binding made in the constructor: option and settings bindings
    /// through Refresh, value bindings through Unbind, then the second object's add and remove
    /// handlers.
    /// </summary>
    protected override void Detach()
    {
        GetFirst().RemoveNameHandler(OnNameChanged);
        GetFirst().RemoveSorter(OnSorted);
        GetFirst().GetFieldOptions().Refresh();
        GetFirst().GetNameOptions().Refresh();
        GetFirst().GetRangeOptions().Refresh();
        GetFirst().GetFormatOptions().Refresh();
        GetFirst().GetStyleOptions().Refresh();
        GetFirst().GetFieldText().Unbind();
        GetFirst().GetFieldLabel().Unbind();
        GetFirst().GetFieldCaption().Unbind();
        GetFirst().GetFieldColumn().Unbind();
        GetFirst().GetFieldKey().Unbind();
        GetFirst().GetFieldSettings().Refresh();
        GetSecond().RemoveItemAdded(OnOptionAdded);
        GetSecond().RemoveNodeHandler(OnOptionRemoved);
    }
    /// <summary>
    /// A non-empty name becomes the description. An empty name leaves the description as it is and
    /// resets the title to the field name, as Synchronize does.
    /// </summary>
    private void OnNameChanged(string name)
    {
        if(name!=string.Empty)
            GetSecond().SetDescription(name);
        else
            GetSecond().SetTitle(GetFirst().GetFieldName());
    }
    /// <summary>
    /// Rebuilds the whole list so the second object receives the fields in the order GetFields
    /// returns after the sort.
    /// </summary>
    private void OnSorted()
    {
        RefreshThemeOptions();
    }
    private void RefreshThemeOptions()
    {
        // Clearing first means options from an earlier refresh no longer resolve, so the add and
        // remove callbacks only accept options from this build.
        optionEntries.Clear();
        List<ThemeOption> options=new();
        foreach(var entry in GetFirst().GetFields())
        {
            ThemeOption option=new(entry.GetTitle(), entry.GetSubtitle(), entry.GetTooltip(), entry.GetColor(), entry.IsVisible());
            options.Add(option);
            // Dictionary.Add throws ArgumentException if an equal option is already a key, which
            // would stop the refresh partway through.
            optionEntries.Add(option,entry);
        }
        GetSecond().SetThemes(options);
    }
    private void OnOptionAdded(ThemeOption option)
    {
        // The indexer throws KeyNotFoundException for any option not produced by the latest
        // refresh.
        var entry=optionEntries[option];
        GetFirst().AddField(entry);
    }
    private void OnOptionRemoved(ThemeOption option)
    {
        var entry=optionEntries[option];
        GetFirst().RemoveField(entry);
    }
    private readonly Dictionary<ThemeOption,LegendEntry> optionEntries;
}
