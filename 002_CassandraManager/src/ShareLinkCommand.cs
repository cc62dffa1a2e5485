/// <summary>
/// Menu sink that opens a URL made of the settings' base URL, a fixed path and the explorer's
/// search text. Three substrings are removed from the text and the rest is escaped with
/// Uri.EscapeDataString. Accept uses neither the node nor the item it receives.
/// ActivationPage.OpenPurchasePage builds the same URL in its renew case.
/// </summary>
internal sealed class ShareLinkCommand : IItemSink
{
    private readonly IProjectExplorer explorer;
    private readonly IValueFormatter settings;

    public ShareLinkCommand(IProjectExplorer explorer, IValueFormatter settings)
    {
        if (explorer == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692608));
        }
        if (settings == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692621));
        }
        this.explorer = explorer;
        this.settings = settings;
    }

    public void Accept(IDocumentNode node, MenuItem item)
    {
        string key = explorer.GetSearchOptions().GetText().Replace(EmbeddedStringTable.GetString(1324675292), string.Empty).Replace(EmbeddedStringTable.GetString(1324675268), string.Empty).Replace(EmbeddedStringTable.GetString(1324675284), string.Empty);
        AppEnvironment.OpenFile(settings.GetBaseUrl() + EmbeddedStringTable.GetString(1324661635) + System.Uri.EscapeDataString(key));
    }
}
