/*
 * Builds the title, text and button states of a license activation page from a LicenseState, and
 * closes the page once the license is valid. CanRun resets the page on each run, then takes one of
 * two paths: ShowOnlineCheckRequired when the state asks for an online check, otherwise
 * ShowLicenseStatus. ShowLicenseStatus picks among the unlicensed, trial-expired and two
 * GetExpiredDays cases, and sets showRenewLink in the licensed ones. The left options later read
 * that flag in OpenPurchasePage to decide what to open. The right options refresh the view and
 * close the page only when the refreshed state passes the license test.
 */
using System.Text;

internal sealed class ActivationPage : ActionBase2, ITextOptions, IViewBase
{
    private string title;
    private string description;
    private int width;
    private int height;
    private bool borderVisible;
    private IOptionsSet leftOptions;
    private IOptionsSet rightOptions;
    private readonly IValueFormatter settings;
    private readonly LicenseState licenseState;
    private readonly IProjectExplorer explorer;
    private readonly IRefreshable refreshable;
    private readonly IIdentityInfo identity;
    /// <summary>
    /// Set only in the licensed branches of ShowLicenseStatus and cleared at the start of CanRun.
    /// OpenPurchasePage reads it at click time to choose between a URL built from the search text
    /// and the license key value.
    /// </summary>
    private bool showRenewLink;

    /// <summary>
    /// All five dependencies are required: each null throws ArgumentNullException before any field
    /// is assigned. The page starts with its border hidden and an empty description.
    /// </summary>
    public ActivationPage(IValueFormatter settings, LicenseState licenseState, IProjectExplorer explorer, IRefreshable refreshable, IIdentityInfo identity)
    {
        if (settings == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324658000));
        }
        if (licenseState == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324658013));
        }
        if (explorer == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324657990));
        }
        if (refreshable == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324657971));
        }
        if (identity == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324657980));
        }
        this.settings = settings;
        this.licenseState = licenseState;
        this.explorer = explorer;
        this.refreshable = refreshable;
        this.identity = identity;
        SetBorderVisible(false);
        SetDescription(string.Empty);
        // The handler reads showRenewLink when it runs, so the target follows the most recent
        // CanRun, not the state at construction.
        SetLeftOptions(new StateModel(new StopHandler(OpenPurchasePage)));
        // The refresh comes first, so the test reads the state after the refresh. The page closes
        // when it is licensed and not trial-expired, or subscribed with remaining days. Otherwise
        // it stays open with its current text.
        SetRightOptions(new StateModel(new StopHandler(() =>
        {
            this.refreshable.RefreshView();
            if (this.licenseState.IsLicensed() && !this.licenseState.IsTrialExpired() || this.licenseState.IsSubscribed() && !this.licenseState.HasNoDaysLeft())
            {
                SetBorderVisible(true);
                Close();
            }
        })));
        showRenewLink = false;
    }

    /// <summary>
    /// Turns the border back on before closing, the same as the success path of the right options.
    /// </summary>
    public override void Hide()
    {
        SetBorderVisible(true);
        Close();
    }

    /// <summary>
    /// Title, border and renew flag are reset on every run, so values from an earlier run do not
    /// carry over. It always returns true.
    /// </summary>
    protected override bool CanRun()
    {
        showRenewLink = false;
        SetTitle(identity.GetLocation());
        SetBorderVisible(false);
        // An online check takes priority over every other license case.
        if (licenseState.RequiresOnlineCheck())
        {
            ShowOnlineCheckRequired();
        }
        else
        {
            ShowLicenseStatus();
        }
        return true;
    }

    /// <summary>
    /// Enables the accept command with its own title and hides the right options. It then builds
    /// the description from fixed text, the settings file name and the license key.
    /// </summary>
    private void ShowOnlineCheckRequired()
    {
        GetAcceptCommand().SetTitle(EmbeddedStringTable.GetString(1324657961));
        GetAcceptCommand().SetEnabled(true);
        GetRightOptions().SetVisible(false);
        StringBuilder text = new StringBuilder(EmbeddedStringTable.GetString(1324657940));
        text.Append(EmbeddedStringTable.GetString(1324658388) + settings.GetSettingsFileName() + EmbeddedStringTable.GetString(1324658361));
        text.Append(EmbeddedStringTable.GetString(1324658646));
        text.AppendFormat(EmbeddedStringTable.GetString(1324658456), settings.GetLicenseKey());
        text.Append(EmbeddedStringTable.GetString(1324654592));
        text.Append(EmbeddedStringTable.GetString(1324655004));
        text.Append(EmbeddedStringTable.GetString(1324654971));
        SetDescription(text.ToString());
    }

    private void ShowLicenseStatus()
    {
        // Example: a licensed state whose issue date is before the trial end is trial-expired, so
        // accept is disabled. An unlicensed state with zero remaining days also disables it.
        GetAcceptCommand().SetEnabled((licenseState.IsLicensed() && !licenseState.IsTrialExpired()) || (!licenseState.IsLicensed() && !licenseState.HasNoDaysLeft()));
        StringBuilder text = new StringBuilder();
        if (!licenseState.IsLicensed())
        {
            SetTitle(EmbeddedStringTable.GetString(1324654906));
            // Zero remaining days is tested before the explorer flag, so an exhausted trial gets
            // this text whatever the flag is.
            if (licenseState.GetRemainingDays() == 0)
            {
                text.Append(EmbeddedStringTable.GetString(1324654866));
                GetAcceptCommand().SetTitle(EmbeddedStringTable.GetString(1324672604));
            }
            else if (explorer.GetSearchOptions().GetFlagSix())
            {
                text.Append(EmbeddedStringTable.GetString(1324655322));
                IOptionsSet options = GetAcceptCommand();
                options.SetTitle(EmbeddedStringTable.GetString(1324655258) + licenseState.GetDaysLeft() + EmbeddedStringTable.GetString(1324655239));
            }
            else
            {
                text.AppendFormat(EmbeddedStringTable.GetString(1324655225), settings.GetSettingsFileName());
                GetAcceptCommand().SetTitle(EmbeddedStringTable.GetString(1324655162));
            }
            text.AppendFormat(EmbeddedStringTable.GetString(1324655147), licenseState.GetDaysLeft(), identity.GetLocation());
            text.AppendFormat(EmbeddedStringTable.GetString(1324655840), settings.GetLicenseKey());
            text.Append(EmbeddedStringTable.GetString(1324654592));
            text.Append(EmbeddedStringTable.GetString(1324656097));
            text.Append(EmbeddedStringTable.GetString(1324654971));
            // Width and height carry day counts here: remaining days, and the allowance from
            // GetDaysLeft after any multiplier.
            SetWidth(licenseState.GetRemainingDays());
            SetHeight2(licenseState.GetDaysLeft());
        }
        else if (licenseState.IsTrialExpired())
        {
            text.Append(EmbeddedStringTable.GetString(1324656064));
            text.AppendFormat(EmbeddedStringTable.GetString(1324656001), licenseState.GetSubscription().GetIssueDate().ToShortDateString(), licenseState.GetTrialEnd().ToShortDateString());
            text.Append(EmbeddedStringTable.GetString(1324655872));
            text.AppendFormat(EmbeddedStringTable.GetString(1324656171), settings.GetBaseUrl());
            text.Append(EmbeddedStringTable.GetString(1324654592));
            text.Append(EmbeddedStringTable.GetString(1324654971));
            showRenewLink = true;
        }
        else if (licenseState.GetExpiredDays() == 0)
        {
            text.Append(EmbeddedStringTable.GetString(1324656402));
            text.AppendFormat(EmbeddedStringTable.GetString(1324660956), licenseState.GetSubscription().GetIssueDate().ToShortDateString());
            text.Append(EmbeddedStringTable.GetString(1324661188));
            text.AppendFormat(EmbeddedStringTable.GetString(1324656171), settings.GetBaseUrl());
            text.Append(EmbeddedStringTable.GetString(1324654592));
            text.Append(EmbeddedStringTable.GetString(1324661103));
            text.Append(EmbeddedStringTable.GetString(1324654971));
            showRenewLink = true;
        }
        else
        {
            // Here GetExpiredDays is at least 1. For example, an issue date 3.5 days after the
            // reference date prints as 3.
            text.AppendFormat(EmbeddedStringTable.GetString(1324661084), licenseState.GetExpiredDays());
            text.AppendFormat(EmbeddedStringTable.GetString(1324661497), licenseState.GetSubscription().GetIssueDate().ToShortDateString());
            text.Append(EmbeddedStringTable.GetString(1324661754));
            text.AppendFormat(EmbeddedStringTable.GetString(1324656171), settings.GetBaseUrl());
            text.Append(EmbeddedStringTable.GetString(1324654592));
            text.Append(EmbeddedStringTable.GetString(1324661103));
            text.Append(EmbeddedStringTable.GetString(1324654971));
            showRenewLink = true;
        }
        // Only the licensed branches set the flag, so this title tells them apart from the
        // unlicensed case.
        GetLeftOptions().SetTitle(showRenewLink ? EmbeddedStringTable.GetString(1324661675) : EmbeddedStringTable.GetString(1324661693));
        SetDescription(text.ToString());
    }

    /// <summary>
    /// In the renew case, three substrings are removed from the search text, and the rest is
    /// escaped with Uri.EscapeDataString before it is appended to the base URL. Otherwise the
    /// license key value from settings is opened as it is. ShareLinkCommand.Accept builds the same
    /// URL.
    /// </summary>
    private void OpenPurchasePage()
    {
        string key, target;
        if (showRenewLink)
        {
            key = explorer.GetSearchOptions().GetText().Replace(EmbeddedStringTable.GetString(1324675292), string.Empty).Replace(EmbeddedStringTable.GetString(1324675268), string.Empty).Replace(EmbeddedStringTable.GetString(1324675284), string.Empty);
            target = settings.GetBaseUrl() + EmbeddedStringTable.GetString(1324661635) + System.Uri.EscapeDataString(key);
        }
        else
        {
            target = settings.GetLicenseKey();
        }
        AppEnvironment.OpenFile(target);
    }

    public string GetTitle()
    {
        return title;
    }

    private void SetTitle(string value)
    {
        title = value;
    }

    public string GetDescription()
    {
        return description;
    }

    private void SetDescription(string value)
    {
        description = value;
    }

    public int GetWidth()
    {
        return width;
    }

    private void SetWidth(int value)
    {
        width = value;
    }

    public int GetHeight2()
    {
        return height;
    }

    private void SetHeight2(int value)
    {
        height = value;
    }

    public bool IsBorderVisible()
    {
        return borderVisible;
    }

    private void SetBorderVisible(bool value)
    {
        borderVisible = value;
    }

    public IOptionsSet GetLeftOptions()
    {
        return leftOptions;
    }

    private void SetLeftOptions(IOptionsSet value)
    {
        leftOptions = value;
    }

    public IOptionsSet GetRightOptions()
    {
        return rightOptions;
    }

    private void SetRightOptions(IOptionsSet value)
    {
        rightOptions = value;
    }

    /// <summary>
    /// Whether the page is editable follows the settings' portable flag, not the license state.
    /// </summary>
    public bool IsEditable()
    {
        return settings.IsPortable();
    }
}
