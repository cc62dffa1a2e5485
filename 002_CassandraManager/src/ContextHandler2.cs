/// <summary>
/// Re-reads the stored licence into the licence state, so a licence entered elsewhere is seen.
/// </summary>
internal sealed class ContextHandler2 : IRefreshable
{
	private readonly LicenseState licenseState;

	public ContextHandler2(LicenseState licenseState)
	{
		if (licenseState == null)
		{
			throw new System.ArgumentNullException(nameof(licenseState));
		}
		this.licenseState = licenseState;
	}

	public void RefreshView()
	{
		this.licenseState.ApplyLicense(LicenseInfo.Load());
	}
}
