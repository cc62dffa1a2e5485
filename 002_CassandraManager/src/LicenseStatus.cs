/*
 * Gathers the text lines for a license view from three injected sources: identity info, a value
 * formatter and the license state. The plain getters pass values straight through. GetTextF,
 * GetTextG and GetTextH share one order of checks: portable mode first, then whether the install
 * is licensed, then subscription details. Hide closes the view.
 */
using System;

internal sealed class LicenseStatus : ActionBase2, IConnectionSettings, IViewBase
{
    private readonly IValueFormatter _formCassandraManager;
    private readonly LicenseState _updateHelper;
    private readonly IIdentityInfo _versionHelper;

    /// <summary>
    /// All three dependencies are required, and a null argument throws before any field is
    /// assigned.
    /// </summary>
    public LicenseStatus(IValueFormatter formCassandraManager, LicenseState updateHelper, IIdentityInfo versionHelper)
    {
        if (formCassandraManager == null)
            throw new ArgumentNullException("formCassandraManager");

        if (updateHelper == null)
            throw new ArgumentNullException("updateHelper");

        if (versionHelper == null)
            throw new ArgumentNullException("versionHelper");

        _formCassandraManager = formCassandraManager;
        _updateHelper = updateHelper;
        _versionHelper = versionHelper;
    }

    public override void Hide()
    {
        Close();
    }

    protected override bool CanRun()
    {
        return true;
    }

    public string GetTextA() => _versionHelper.GetIdentifier();

    public string GetTextB() => _formCassandraManager.GetBackupFolderName();

    public string GetTextC() => _formCassandraManager.GetHelpUrl();

    public string GetTextD() => _versionHelper.GetOwner();

    public string GetTextE() => _formCassandraManager.GetVersionLabel();

    public string GetTextF()
    {
        // In portable mode every license line is blank, so F, G and H each make this check first.
        if (_formCassandraManager.IsPortable())
            return String.Empty;

        if (!_updateHelper.IsLicensed())
            return "Unlicensed";
        return "Licensed";
    }

    public string GetTextG()
    {
        if (_formCassandraManager.IsPortable())
            return String.Empty;

        // Unlicensed installs show the countdown instead; for example, 12 remaining days gives "12
        // days remain".
        if (!_updateHelper.IsLicensed())
            return $"{_updateHelper.GetRemainingDays()} days remain";
        return _updateHelper.GetSubscription().Describe();
    }

    public string GetTextH()
    {
        if (_formCassandraManager.IsPortable())
            return String.Empty;

        if (!_updateHelper.IsLicensed())
            return "Unlicensed";
        // NeedsRefresh only changes the wording, because both branches print the subscription's
        // issue date in the current culture's short date format.
        if (_updateHelper.NeedsRefresh())
            return "Expires on " + _updateHelper.GetSubscription().GetIssueDate().ToShortDateString();
        return "Valid until " + _updateHelper.GetSubscription().GetIssueDate().ToShortDateString() + ".";
    }
}
