/*
 * Writes each logged message by resolving the IRecordRoot from AppConfig on every call and passing
 * the text to that pair's view through SetMessage.
 */
using System;

internal sealed class SourceWrapper : ItemWriter
{
    private readonly AppConfig config;

    public SourceWrapper(AppConfig appConfig)
    {
        // Rejecting null here lets Log use config without checking it.
        if (appConfig == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692536));
        }
        config = appConfig;
    }

    // Shows the text in the copyable message dialog.
    public void Log(string message)
    {
        ((IProviderPair<IStatusHost, INamedSource2>)config.Resolve<IRecordRoot>()).GetView().SetMessage(message);
    }
}
