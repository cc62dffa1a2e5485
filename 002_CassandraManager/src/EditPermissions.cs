/*
 * Decides which editor actions are allowed from a fixed version and editor mode given at
 * construction, and the version must not be null. Local mode and the three remote modes (FTP
 * server, AWS S3, Azure Blob) each gate actions on different version checks.
 */
using System;

internal sealed class EditPermissions
{
    private readonly SemanticVersion _version;
    private readonly EditorMode _mode;

    public EditPermissions(SemanticVersion version, EditorMode mode)
    {
        _version = version ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324730794));
        _mode = mode;
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, this reads as (local and first check) or (remote
    /// and second check).
    /// </summary>
    public bool CanWrite()
    {
        return Mode() == EditorMode.Local && State().IsAtLeast6_0() ||
               IsRestricted() && State().IsAtLeast100_10();
    }

    public bool CanCreate()
    {
        return State().IsAtLeast4_1() && Mode() == EditorMode.Local;
    }

    public bool CanRead()
    {
        return Mode() == EditorMode.Local && State().IsAtLeast3_6();
    }

    public bool CanExport()
    {
        return IsRestricted() && State().IsExactly100_2();
    }

    public bool CanShare()
    {
        return Mode() == EditorMode.Local && State().IsAtLeast100();
    }

    public bool IsRestricted()
    {
        return Mode() == EditorMode.FtpServer || Mode() == EditorMode.AwsS3 ||
               Mode() == EditorMode.AzureBlob;
    }

    public SemanticVersion State()
    {
        return _version;
    }

    public EditorMode Mode()
    {
        return _mode;
    }
}
