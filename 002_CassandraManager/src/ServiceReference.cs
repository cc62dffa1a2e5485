using System;

sealed class ServiceReference : Logger {
    private readonly AppConfig config;

    /// <summary>
    /// A null configuration is rejected immediately rather than failing on later use.
    /// </summary>
    public ServiceReference(AppConfig appConfig) {
        if (appConfig == null) {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692559));
        }
        config = appConfig;
    }

    // Nothing shows where the text goes; it is written to the trace log.
    public void Write(string text) {
        System.Diagnostics.Trace.WriteLine(text);
    }
}
