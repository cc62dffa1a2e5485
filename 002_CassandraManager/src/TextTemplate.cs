/// <summary>
/// Supplies fixed strings and flags to the LocalStorageBase overrides. Nothing is computed and no
/// state is held. Several overrides share a return value: GetSettingsFileName and
/// GetInstallSubfolder, GetDisplayName and GetCopyright, and GetVendorName and GetDescription.
/// </summary>
internal sealed class TextTemplate : LocalStorageBase, IStorageInfo, IValueFormatter
{
	public TextTemplate()
	{
	}

	public override string GetProductName()
	{
		return "w.k.k";
	}

	public override string GetCompanyName()
	{
		return "alderen";
	}

	public override string GetSettingsFileName()
	{
		return "alderen-file";
	}

	public override string GetDataFolderName()
	{
		return "alderen.helpers.FileDialogHelper";
	}

	public override string GetBackupFolderName()
	{
		return "alderen.Properties.Settings";
	}

	public override string GetHelpUrl()
	{
		return "alderen.Properties.Resources";
	}

	public override string GetLicenseKey()
	{
		return "Cassandra_Manager.Images";
	}

	public override string GetTrademark()
	{
		return "Cassandra_Manager.Images.Resources";
	}

	public override string GetVendorName()
	{
		return "Cassandra_Manager";
	}

	public override string GetFileExtension()
	{
		return "alderen.Resource1";
	}

	public override string GetDisplayName()
	{
		return "Cassandra_Manager.Images.04.png";
	}

	public override string GetDescription()
	{
		return "Cassandra_Manager";
	}

	public override string GetCopyright()
	{
		return "Cassandra_Manager.Images.04.png";
	}

	/// <summary>
	/// Always false.
	/// </summary>
	public override bool IsPortable()
	{
		return false;
	}

	protected override string GetInstallSubfolder()
	{
		return "alderen-file";
	}
}
