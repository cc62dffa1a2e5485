using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

/// <summary>
/// Resolves where the settings file lives, either under the per-user or the machine-wide
/// application data folder, and moves it between them.
/// </summary>
abstract class LocalStorageBase : IValueFormatter {
    public abstract string GetProductName();

    public abstract string GetCompanyName();

    public abstract string GetSettingsFileName();

    public abstract string GetDataFolderName();

    public abstract string GetBackupFolderName();

    public abstract string GetHelpUrl();

    public abstract string GetLicenseKey();

    public abstract string GetEditionName();

    public abstract string GetVendorName();

    public abstract string GetFileExtension();

    public abstract string GetDisplayName();

    public abstract string GetShortName();

    public abstract string GetCopyright();

    public abstract bool IsPortable();

    protected abstract string GetInstallSubfolder();

    private string BuildFolderPath(Environment.SpecialFolder a) {
        return Path.Combine(Path.Combine(Environment.GetFolderPath(a), GetCompanyName()), GetInstallSubfolder());
    }

    /// <summary>
    /// The per-user file wins when both exist; when neither exists the per-user path is returned so
    /// new files are created there.
    /// </summary>
    public string GetActiveFilePath() {
        if (File.Exists(GetUserFilePath())) {
            return GetUserFilePath();
        }

        if (File.Exists(GetCommonFilePath())) {
            return GetCommonFilePath();
        }

        return GetUserFilePath();
    }

    public bool IsAlternateLocation() {
        return GetActiveFilePath() == GetCommonFilePath();
    }

    /// <summary>
    /// Does nothing when the file is already in the requested location, and MoveDataFile does
    /// nothing when the source file is missing.
    /// </summary>
    public void SwitchLocation(bool a) {
        if (a == IsAlternateLocation()) {
            return;
        }

        if (a) {
            MoveDataFile(GetUserFilePath(), GetCommonFilePath());
        }
        else {
            MoveDataFile(GetCommonFilePath(), GetUserFilePath());
        }
    }

    /// <summary>
    /// An existing target is first renamed to a backup name, replacing any older backup, so
    /// File.Move does not fail on an existing destination.
    /// </summary>
    private static void MoveDataFile(string a, string b) {
        if (!File.Exists(a)) {
            return;
        }

        PathUtil.EnsureDirectory(b);

        if (File.Exists(b)) {
            string backupPath = b + EmbeddedStringTable.GetString(1324677972);
            if (File.Exists(backupPath)) {
                File.Delete(backupPath);
            }

            File.Move(b, backupPath);
        }

        File.Move(a, b);
    }

    public string GetSharedDataPath() {
        return Path.Combine(GetCommonDataFolder(), EmbeddedStringTable.GetString(1324677953));
    }

    public string GetSharedCachePath() {
        return Path.Combine(GetCommonDataFolder(), EmbeddedStringTable.GetString(1324677936));
    }

    public string GetUserDataPath() {
        return GetUserDataFolder();
    }

    public string GetExecutablePath() {
        return EmbeddedStringTable.GetString(1324677929);
    }

    public string GetUpdateUrl() {
        return EmbeddedStringTable.GetString(1324677894);
    }

    private static int GetNumericVersion() {
        FileVersionInfo info = FileVersionInfo.GetVersionInfo(Process.GetCurrentProcess().MainModule.FileName);
        return ((((info.FileMajorPart * 100) + info.FileMinorPart) * 100) + info.FileBuildPart) * 100 +
               info.FilePrivatePart;
    }

    public DateTime GetReleaseDate() {
        return new DateTime(2025, 5, 12);
    }

    /// <summary>
    /// Return the date the app was installed, which we guess is the create date of main config file.
    /// </summary>
    public DateTime GetInstallDate() {
        // Any file-system error leaves MinValue, which falls back to today's date.
        DateTime time = DateTime.MinValue;
        try {
            if (File.Exists(GetActiveFilePath())) {
                time = File.GetCreationTime(GetActiveFilePath());
            }
        }
        catch (Exception) {
        }

        if (time == DateTime.MinValue) {
            return DateTime.Now.Date;
        }

        return time;
    }

    public string GetVersionLabel() {
        FileVersionInfo info = FileVersionInfo.GetVersionInfo(Process.GetCurrentProcess().MainModule.FileName);

        string label = $"{info.ProductMajorPart}{EmbeddedStringTable.GetString(1324673714)}{info.ProductMinorPart}";
        if (info.ProductBuildPart != 0 || info.ProductPrivatePart != 0) {
            label += $"{EmbeddedStringTable.GetString(1324673714)}{info.ProductBuildPart}";
        }

        if (info.ProductPrivatePart != 0) {
            label += $"{EmbeddedStringTable.GetString(1324673714)}{info.ProductPrivatePart}";
        }

        return label + EmbeddedStringTable.GetString(1324678341) + GetReleaseDate().ToShortDateString() + EmbeddedStringTable.GetString(1324673698);
    }

    public string BuildAboutText(bool a, bool b, int c) {
        int version = GetNumericVersion();
        string scope;
        if (a)
            scope = b ? EmbeddedStringTable.GetString(1324678328) : EmbeddedStringTable.GetString(1324678348);
        else
            scope = EmbeddedStringTable.GetString(1324678306);

        TimeSpan elapsed = (DateTime.Now - GetInstallDate());
        // Whole ten-day periods since install; 25 days gives 2.
        int trialUsed = (int)(elapsed.TotalDays / 10);

        return string.Format(CultureInfo.InvariantCulture, EmbeddedStringTable.GetString(1324678319), GetProductName(), version, scope, trialUsed,
            c);
    }

    public static string BuildInstanceKey(string path, bool a) {
        string version = AppEnvironment.GetVersion().ToString().Replace('.', '_');

        string key = EmbeddedStringTable.GetString(1324678198) + path + EmbeddedStringTable.GetString(1324678648) + version;
        if (a) {
            key += EmbeddedStringTable.GetString(1324678628);
        }

        return key;
    }

    public virtual int GetRetentionDays() {
        return 30;
    }

    public bool IsAvailable() {
        return true;
    }

    public string GetDisplayTitle() {
        return GetProductName();
    }

    private string GetCommonDataFolder() {
        return BuildFolderPath(Environment.SpecialFolder.CommonApplicationData);
    }

    private string GetUserDataFolder() {
        return BuildFolderPath(Environment.SpecialFolder.ApplicationData);
    }

    private string GetUserFilePath() {
        return Path.Combine(GetUserDataFolder(), EmbeddedStringTable.GetString(1324678608));
    }

    private string GetCommonFilePath() {
        return Path.Combine(GetCommonDataFolder(), EmbeddedStringTable.GetString(1324678608));
    }
}
