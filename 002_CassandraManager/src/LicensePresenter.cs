using System;
using System.Net;
using System.Threading;

/// <summary>
/// Presents the entry and activation of a license key.
/// </summary>
internal sealed class LicensePresenter : ActionBase2, INamedConnection, IViewBase
{
    /// <summary>
    /// The license key text.
    /// </summary>
    private ObservableText licenseKeyText_;

    /// <summary>
    /// The command that opens the license file.
    /// </summary>
    private IOptionsSet openLicenseCommand_;
    private readonly IProjectExplorer explorer_;
    private readonly IValueFormatter settings_;
    private readonly LicenseState licenseState_;
    private readonly LicenseStore licenseStore_;
    private readonly IErrorReporter errorReporter_;
    private readonly INavigator navigator_;

    /// <summary>
    /// Initializes a new instance of the LicensePresenter class.
    /// </summary>
    /// <param name="explorer">The project explorer.</param>
    /// <param name="settings">The application settings.</param>
    /// <param name="licenseState">The current license state.</param>
    /// <param name="licenseStore">The license store.</param>
    /// <param name="errorReporter">The error reporter.</param>
    /// <param name="navigator">The navigator.</param>
    public LicensePresenter(IProjectExplorer explorer, IValueFormatter settings, LicenseState licenseState, LicenseStore licenseStore, IErrorReporter errorReporter, INavigator navigator)
    {
        if (explorer == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324664671));
        }

        if (settings == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324664648));
        }

        if (licenseState == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324664629));
        }

        if (licenseStore == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324664638));
        }

        if (errorReporter == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324664619));
        }

        if (navigator == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324664596));
        }

        explorer_ = explorer;
        settings_ = settings;
        licenseState_ = licenseState;
        licenseStore_ = licenseStore;
        errorReporter_ = errorReporter;
        navigator_ = navigator;

        SetLicenseKeyText(new ObservableText());

        // The handler is attached before UpdateAcceptState runs, so every later edit re-evaluates
        // whether Accept is enabled.
        GetNameEditor().Subscribe(new Callback<string>(delegate(string s) { UpdateAcceptState(); }));
        SetOpenLicenseCommand(new StateModel(new StopHandler(OpenLicenseFile)));

        UpdateAcceptState();
    }

    public override void Hide()
    {
        // Parsing and the activation ping happen before the active check, so every key that is
        // accepted is pinged, inactive ones included.
        LicenseInfo license = this.licenseStore_.Parse(GetNameEditor().GetValue());
        // The ping runs on its own thread and does not delay or change the result shown to the
        // user.
        PingActivation(GetNameEditor().GetValue(), license.IsVerified());
        if (!license.IsActive())
        {
            // A verified but inactive key gets a message that includes the product name. An
            // unverified key gets a generic message instead.
            string message = license.IsVerified()
                ? EmbeddedStringTable.GetString(1324669150) + this.settings_.GetProductName() + EmbeddedStringTable.GetString(1324673714)
                : EmbeddedStringTable.GetString(1324664577);

            this.errorReporter_.ReportError(message);
            return;
        }

        // The current subscription is kept so that it can be restored when the new license fails
        // one of the checks below.
        LicenseInfo previous = this.licenseState_.GetSubscription();
        // The new license is applied before the checks because they read their answers from
        // licenseState_, not from the parsed license.
        this.licenseState_.ApplyLicense(license);

        if (this.licenseState_.IsSubscribed() && this.licenseState_.HasNoDaysLeft())
        {
            this.errorReporter_.ReportError($"{this.licenseState_.GetDaysLeft()}{EmbeddedStringTable.GetString(1324669064)}");
            // The previous license is restored so that a rejected key leaves the state as it was
            // before.
            this.licenseState_.ApplyLicense(previous);
            return;
        }

        if (this.licenseState_.IsLicensed() && this.licenseState_.IsTrialExpired())
        {
            this.errorReporter_.ReportError(string.Format(
                EmbeddedStringTable.GetString(1324669038),
                license.GetIssueDate().ToShortDateString(),
                this.settings_.GetBuildDate().ToShortDateString()));
            // Same rollback as above, for a key that fails the trial/issue-date check against the
            // build date.
            this.licenseState_.ApplyLicense(previous);
            return;
        }

        string notice;
        // Three possible notices: a refresh notice for a basic key, an issue-date notice when not
        // subscribed, or a days-left notice.
        if (this.licenseState_.IsLicensed() && license.IsBasic() && this.licenseState_.NeedsRefresh())
        {
            notice = EmbeddedStringTable.GetString(1324669314)
                        + license.GetIssueDate().ToShortDateString()
                        + EmbeddedStringTable.GetString(1324669264);
        }
        else if (!this.licenseState_.IsSubscribed())
        {
            notice = EmbeddedStringTable.GetString(1324669572)
                        + license.GetIssueDate().ToShortDateString()
                        + EmbeddedStringTable.GetString(1324673714);
        }
        else
        {
            notice = $"{this.licenseState_.GetDaysLeft()}{EmbeddedStringTable.GetString(1324669485)}{this.licenseState_.GetRemainingDays()}{EmbeddedStringTable.GetString(1324669936)}";
        }

        this.navigator_.FormatThree(notice, EmbeddedStringTable.GetString(1324671570), EmbeddedStringTable.GetString(1324678054));

        // This still reads the entered key text, so it must run before Close().
        this.explorer_.DeleteItem(GetNameEditor().GetValue());
        this.explorer_.RenameItem(string.Empty);
        this.Close();
    }

    /// <summary>
    /// Determine whether the presenter can be refreshed.
    /// </summary>
    /// <returns>The result value.</returns>
    protected override bool CanRun()
    {
        return true;
    }

    /// <summary>
    /// Ping the activation address of a license key in the background.
    /// </summary>
    /// <param name="key">The license key.</param>
    /// <param name="verified">A value indicating whether the key is verified.</param>
    private static void PingActivation(string key, bool verified)
    {
        // PingActivation is static and captures only the url, so the thread keeps no reference to
        // the presenter.
        LicensePresenter.ActivationPinger pinger = new LicensePresenter.ActivationPinger();
        string normalized = HashHelper.Normalize(key);
        pinger.url = LocalStorageBase.BuildInstanceKey(normalized, verified);
        // A new Thread is a foreground thread by default, so an unfinished ping can keep the
        // process alive until it returns.
        Thread thread = new Thread(new ThreadStart(pinger.PingUrl));
        thread.Start();
    }

    /// <summary>
    /// Open the license file.
    /// </summary>
    private void OpenLicenseFile()
    {
        AppEnvironment.OpenFile(settings_.GetLicenseKey());
    }

    /// <summary>
    /// Enable the accept command when a key is entered.
    /// </summary>
    private void UpdateAcceptState()
    {
        // Accept is enabled only while the key text is non-empty. The constructor calls this once
        // more after wiring the handler, so the initial state is correct.
        GetAcceptCommand().SetEnabled(!GetNameEditor().IsEmpty());
    }

    /// <summary>
    /// Gets the connection name.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public string GetConnectionName()
    {
        return settings_.GetSettingsFileName();
    }

    /// <summary>
    /// Gets the license key text.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public ObservableText GetNameEditor()
    {
        return this.licenseKeyText_;
    }

    /// <summary>
    /// Sets the license key text.
    /// </summary>
    private void SetLicenseKeyText(ObservableText a)
    {
        this.licenseKeyText_ = a;
    }

    /// <summary>
    /// Gets the command that opens the license file.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public IOptionsSet GetConnectionSettings()
    {
        return this.openLicenseCommand_;
    }

    /// <summary>
    /// Sets the command that opens the license file.
    /// </summary>
    private void SetOpenLicenseCommand(IOptionsSet a)
    {
        this.openLicenseCommand_ = a;
    }

    private sealed class ActivationPinger
    {
        public string url;
        public ActivationPinger()
        {
        }

        /// <summary>
        /// Open the activation address and ignore any failure.
        /// </summary>
        internal void PingUrl()
        {
            try
            {
                WebClient webClient = new WebClient();
                // TLS is configured before the request is opened, so the request uses those
                // settings.
                TlsConfigurator.ConfigureTls();
                // Only the opening of the response matters. Any failure, including a malformed
                // url, is swallowed by the empty catch.
                webClient.OpenRead(new Uri(this.url));
            }
            catch
            {
            }
        }
    }
}
