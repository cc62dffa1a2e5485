/*
 * Opens grid records in presenter views and keeps at most one view per record in a static table
 * shared by every router instance. Execute reuses a registered view, or resolves a new presenter,
 * registers it and selects the record, and then activates the view on the design surface.
 * Registration attaches a handler through which a closing view removes its own entry by searching
 * the table for its presenter.
 */
using System;
using System.Collections;
using System.Linq;

internal sealed class EventRouter : LinkCommandSink
{
    private readonly AppConfig appConfig;
    private readonly IDesignSurface designSurface;
    /// <summary>
    /// Static, so it is shared across instances; keyed by record, so the record's equality decides
    /// whether a view is reused.
    /// </summary>
    private static readonly Hashtable registeredViews = new();

    public EventRouter(AppConfig settings, IDesignSurface explorerSettings)
    {
        if (settings == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704761));
        }

        if (explorerSettings == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704738));
        }

        appConfig = settings;
        designSurface = explorerSettings;
    }

    /// <summary>
    /// A record already open is brought forward; otherwise a new presenter is shown and opens it.
    /// </summary>
    public void Execute(IGridRowRecord record)
    {
        // The Hashtable indexer yields null for a missing key, which sends control to the creation
        // branch.
        IBatchProcessor open = (IBatchProcessor)registeredViews[record];
        if (open == null)
        {
            // The presenter pairs the new view with its panel; selecting the record shows both.
            open = ((IResultPair<IBatchProcessor, IFieldGroup>)appConfig.Resolve<IConnectable>()).GetFirst();
            // The view is registered before the record is selected, so the table already holds it
            // while it loads.
            ExecuteWith(record, open);
            open.Select(record);
        }
        designSurface.SetActiveControl(open);
    }

    public void ExecuteWith(IGridRowRecord viewId, IBatchProcessor viewPresenter)
    {
        viewPresenter.AddViewHandler(
            new ViewHandler(Unasssignsession));

        // Hashtable.Add throws ArgumentException if the record is already registered.
        registeredViews.Add(viewId, viewPresenter);
    }

    private static void Unasssignsession(IViewItem wid)
    {
        var presenter = wid;
        // A new delegate over the same static method compares equal to the one that was added.
        presenter.RemoveViewHandler(
            new ViewHandler(Unasssignsession));

        // Linear reverse lookup; because entry.Value is typed object, == compares by reference.
        var tabId = registeredViews.Cast<DictionaryEntry>()
                                .Where(entry => entry.Value == presenter)
                                .Select(entry => (IGridRowRecord)entry.Key)
                                .FirstOrDefault();
        registeredViews.Remove(tabId);
    }
}
