/*
 * Specializes the remote configuration loader with fixed answers: the catalog default name as
 * bundled content, and no subtitle, accent color or row base. It also supplies a required flag
 * taken from the controller's search options. RefreshState adds a new text-keyed item through the
 * controller.
 */
using System;
using System.Drawing;

internal sealed class ViewModel : RemoteConfigLoader
{
    public ViewModel(IValueFormatter formatter, IDocumentController documentController, IDesignSurface designSurface, IColorProvider colorProvider, IKeyedLookup lookup, LicenseState licenseState, IIdentityInfo identityInfo) :
        base(formatter, documentController, designSurface, colorProvider, lookup, licenseState, identityInfo)
    {
        if (documentController==null)
            throw new ArgumentNullException(nameof(documentController));
        this.documentController=documentController;
    }
    protected override string GetBundledContent() => IconCatalog.GetDefaultName();
    /// <summary>
    /// The cast throws InvalidCastException unless the controller also implements IProjectExplorer.
    /// </summary>
    protected override void RefreshState() => ((IProjectExplorer)documentController).AddItem(new TextKeyedItem());
    protected override string GetSubtitleCore() => string.Empty;

    /// <summary>
    /// True while the search options hold three or fewer entries, including none.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsFieldRequired() => documentController.GetSearchOptions().Entries().Count <= 3;

    [System.Runtime.CompilerServices.SpecialName]
    public override System.Drawing.Color? GetAccentColor() => null;

    [System.Runtime.CompilerServices.SpecialName]
    public override DocumentSource GetRowBase() => null;

    private readonly IDocumentController documentController;
}
