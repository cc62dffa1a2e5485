/*
 * Builds identity text from a settings file name and a license state. GetLocation joins the file
 * name, an embedded separator and the owner label that GetOwner picks from the license state.
 */
using System;

internal sealed class StatusLine : IIdentityInfo
{
	private readonly IValueFormatter formatter;

	private readonly LicenseState licenseState;

	public StatusLine(IValueFormatter formatter, LicenseState licenseState)
	{
		// Both dependencies are required up front, so later calls never have to check for null.
		if (formatter == null) {
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324731485));
		}

		if (licenseState == null) {
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324731462));
		}

		this.formatter = formatter;
		this.licenseState = licenseState;
	}

	public string GetIdentifier()
	{
		return formatter.GetSettingsFileName();
	}

	public string GetLocation()
	{
		return formatter.GetSettingsFileName() + EmbeddedStringTable.GetString(1324675284) + GetOwner();
	}

	/// <summary>
	/// The checks run in order: the online-check requirement comes first, then a missing
	/// subscription, which gets the same label as the SUCCESS edition. Any edition value not listed
	/// returns an empty string.
	/// </summary>
	public string GetOwner()
	{
		if (licenseState.RequiresOnlineCheck()) {
			return EmbeddedStringTable.GetString(1324731443);
		}

		if (licenseState.GetSubscription() == null) {
			return EmbeddedStringTable.GetString(1324731418);
		}

		switch (licenseState.GetSubscription().GetEdition()) {
			case DisplayMode.SUCCESS:
				return EmbeddedStringTable.GetString(1324731418);
			case DisplayMode.WARNING:
				return EmbeddedStringTable.GetString(1324731407);
			case DisplayMode.FAILURE:
				return EmbeddedStringTable.GetString(1324731900);
			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// Returns the same flag that GetOwner checks first.
	/// </summary>
	public bool IsTrusted()
	{
		return licenseState.RequiresOnlineCheck();
	}
}
