using Renci.SshNet;
using System;

/// <summary>
/// Tests that an SSH server can be reached. The configuration is required and fixed once the object
/// is built.
/// </summary>
internal sealed class SshConnectionTest : ISettingsSink
{
    /// <summary>
    /// The configuration for this operation.
    /// </summary>
    private readonly AppConfig config;

    /// <summary>
    /// The owning form controller.
    /// </summary>
    private IFormController controller;

    /// <summary>
    /// Creates a new instance of the <see cref="SshConnectionTest"/> class.
    /// </summary>
    public SshConnectionTest(AppConfig appConfig)
    {
        // Fails at construction, so later calls can rely on config being set.
        if (appConfig == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692964));

        config = appConfig;
    }

    /// <summary>
    /// Runs the probe for the given settings through a progress form, which shows its statuses.
    /// </summary>
    public void Apply(ExportOptions2 options)
    {
        ConnectionProbe probe = new ConnectionProbe();
        probe.settings = options;
        controller = config.Resolve<IPropertyProvider>().GetSource();
        controller.AttachForm(new RunBody(probe.RunTest));
    }

    private sealed class ConnectionProbe
    {
        /// <summary>
        /// The connection settings.
        /// </summary>
        public ExportOptions2 settings;

        /// <summary>
        /// Reports one status before connecting and another after. If Connect throws, the second
        /// status is never sent and the exception reaches the caller.
        /// </summary>
        internal void RunTest(IStatusReporter reporter)
        {
            reporter.Report(EmbeddedStringTable.GetString(1324692517), false);

            // Enabled chooses private-key authentication over password. FontSize is cast to int
            // and used as the port, so any fraction is cut off. The using declaration disposes the
            // client even when Connect fails.
            using var client = !settings.Enabled ?
                new SshClient(settings.Label, (int)settings.FontSize, settings.Path, settings.Author) :
                new SshClient(settings.Label, (int)settings.FontSize, settings.Path, new PrivateKeyFile(settings.Comment, settings.Tag));

            client.Connect();

            reporter.Report(EmbeddedStringTable.GetString(1324692485), false);

            // Disconnect is only reached after a successful connect.
            client.Disconnect();
        }
    }
}
