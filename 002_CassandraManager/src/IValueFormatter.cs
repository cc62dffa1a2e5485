/*
 * Getter contract of string, DateTime, int and bool values for product, path, folder, URL, licence
 * and build details. BuildAboutText composes text from two booleans and an int. SwitchLocation,
 * which takes a bool, is its one void member.
 */
using System;

internal interface IValueFormatter {
	string GetVersionLabel();

	string BuildAboutText(bool p0, bool p1, int p2);

	string GetCompanyName();

	string GetSettingsFileName();

	string GetActiveFilePath();

	bool IsAlternateLocation();

	void SwitchLocation(bool p0);

	string GetSharedDataPath();

	string GetSharedCachePath();

	string GetLogPath();

	string GetDataFolderName();

	string GetBackupFolderName();

	string GetHelpUrl();

	string GetLicenseKey();

	string GetProductName();

	string GetVendorName();

	string GetFileExtension();

	string GetDisplayName();

	string GetDescription();

	string GetTrademark();

	string GetCopyright();

	string GetBaseUrl();

	DateTime GetBuildDate();

	DateTime GetInstallDate();

	int GetRetentionDays();

	bool IsPortable();

	bool IsPreview();

	string GetDisplayTitle();
}
