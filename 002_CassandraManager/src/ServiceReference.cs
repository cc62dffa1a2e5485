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
}
