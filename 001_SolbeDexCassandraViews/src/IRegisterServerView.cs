/*
 * Declares the server registration dialog. It covers connection type or secure connect bundle,
 * hosts and port, login, command timeout, consistency level and compression. It also holds
 * optional SSL settings with server and client certificates and optional SSH settings that use a
 * password or a private key file. Buttons test the server connection and the SSH server.
 */
using System.Collections.Generic;
using ALRATO.MVP.Views;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;


namespace SolbeDex.Cassandra.Views
{
    public delegate void RegisterServerViewHostsChangedDelegate(IReadOnlyList<string> hosts);

    public interface IRegisterServerView : IDialogView
    {
        void SetEditMode(bool value);

        void SetRecentHosts(IEnumerable<string> recentHosts);

        IComboEditViewControl ConnectionType { get; }

        ITextViewControl SecureConnectBundle { get; }

        /// <summary>
        /// An IReadOnlyList, so the presenter replaces the whole list rather than editing it in
        /// place. OnHostsChanged passes the new list.
        /// </summary>
        IReadOnlyList<string> Hosts { get; set; }

        INumberViewControl Port { get; }

        ICheckViewControl UseAuthentication { get; }

        ITextViewControl Login { get; }

        ITextViewControl Password { get; }

        ICheckViewControl HideSystemKeyspaces { get; }

        INumberViewControl CommandTimeout { get; }

        IComboEditViewControl ConsistencyLevel { get; }

        ITextViewControl Alias { get; }

        ICheckViewControl UseSSL { get; }

        ICheckViewControl VerifyServerCertificate { get; }

        /// <summary>
        /// Certificate used to verify the server, taking effect when VerifyServerCertificate is
        /// set.
        /// </summary>
        ITextViewControl CertificateFile { get; }

        ITextViewControl CertificatePassword { get; }

        ICheckViewControl UseSSLAuthentication { get; }

        /// <summary>
        /// Client certificate and its password, used when UseSSLAuthentication is ticked.
        /// </summary>
        ITextViewControl UserCertificateFile { get; }

        ITextViewControl UserCertificatePassword { get; }

        ICheckViewControl AutoconnectOnStartup { get; }


        IColorViewControl WindowTabColor { get; }

        IButtonViewControl TestConnection { get; }

        IButtonViewControl TestSSHServerConnection { get; }

        ICheckViewControl UseSSH { get; }

        ITextViewControl SSHHost { get; }

        INumberViewControl SSHPort { get; }

        ITextViewControl SSHUser { get; }

        ITextViewControl SSHPassword { get; }

        /// <summary>
        /// Switches SSH login from SSHPassword to SSHPrivateKeyFile with its SSHPassphrase.
        /// </summary>
        ICheckViewControl SSHUsePrivateKeyFile { get; }

        ITextViewControl SSHPrivateKeyFile { get; }

        ITextViewControl SSHPassphrase { get; }

        IComboEditViewControl Compression { get; }

        event RegisterServerViewHostsChangedDelegate OnHostsChanged;
    }
}
