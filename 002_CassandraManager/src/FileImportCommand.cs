/*
 * A disposable command whose Dispose call performs the whole action. It labels a string setting
 * and lets the setting validate and possibly rewrite a path. It then checks that a file exists at
 * that path, passes the path to the project explorer and asks the navigator to show a follow-up.
 * Failures after construction go to the error reporter instead of being thrown; only null
 * constructor arguments throw.
 */
using System;

internal sealed class FileImportCommand : IDisposable2
{
    private readonly IProjectExplorer explorer;
    private readonly IStringSetting setting;
    private readonly INavigator navigator;
    private readonly IErrorReporter errorReporter;

    public FileImportCommand(IProjectExplorer explorer, IStringSetting setting, INavigator navigator, IErrorReporter errorReporter)
    {
        if (explorer == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692206));
        if (setting == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692187));
        if (navigator == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692164));
        if (errorReporter == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692145));

        this.explorer = explorer;
        this.setting = setting;
        this.navigator = navigator;
        this.errorReporter = errorReporter;
    }

    public void Dispose()
    {
        setting.SetDescription(EmbeddedStringTable.GetString(1324670415));
        setting.SetDisplayName(EmbeddedStringTable.GetString(1324670337));

        string path = EmbeddedStringTable.GetString(1324678608);

        // TryValidate takes the path by reference, so the existence check below sees whatever
        // value the setting left in it; a false result stops silently.
        if (!setting.TryValidate(ref path)) return;

        // A missing file is reported rather than thrown, and the explorer is never called.
        if (!System.IO.File.Exists(path))
        {
            errorReporter.ReportError(EmbeddedStringTable.GetString(1324726356) + path + EmbeddedStringTable.GetString(1324692154));
            return;
        }

        try
        {
            explorer.CreateFolder(path);
            navigator.FormatThree(EmbeddedStringTable.GetString(1324692143), EmbeddedStringTable.GetString(1324671570), EmbeddedStringTable.GetString(1324678054));
        }
        catch (Exception ex)
        {
            // Only the message reaches the user; the exception's type and stack trace are dropped.
            errorReporter.ReportError(ex.Message);
        }
    }
}
