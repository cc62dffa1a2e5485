/*
 * Holds connection options: an enabled flag, host and user names, a secure flag, a certificate
 * path and a key password. The default constructor sets all four strings to empty while both flags
 * stay false; the copy constructor reads every field from another instance, which must not be
 * null, and Clone returns such a copy typed as object.
 */
using System;

public sealed class SessionOptions : ICloneable
{
    private bool isEnabled;

    private string hostName;

    private string userName;

    private bool isSecure;

    private string certificatePath;

    private string keyPassword;

    public SessionOptions()
    {
        SetHostName(string.Empty);
        SetUserName(string.Empty);
        SetCertificatePath(string.Empty);
        SetKeyPassword(string.Empty);
    }

    /// <summary>
    /// Strings are shared by reference, which is enough since strings are immutable; the copy can
    /// then be changed without touching the source.
    /// </summary>
    public SessionOptions(SessionOptions other)
    {
        SetIsEnabled(other.GetIsEnabled());
        SetHostName(other.GetHostName());
        SetUserName(other.GetUserName());
        SetIsSecure(other.GetIsSecure());
        SetCertificatePath(other.GetCertificatePath());
        SetKeyPassword(other.GetKeyPassword());
    }

    public object Clone()
    {
        return new SessionOptions(this);
    }

    public bool GetIsEnabled()
    {
        return isEnabled;
    }

    public void SetIsEnabled(bool value)
    {
        isEnabled = value;
    }

    public string GetHostName()
    {
        return hostName;
    }

    public void SetHostName(string value)
    {
        hostName = value;
    }

    public string GetUserName()
    {
        return userName;
    }

    public void SetUserName(string value)
    {
        userName = value;
    }

    public bool GetIsSecure()
    {
        return isSecure;
    }

    public void SetIsSecure(bool value)
    {
        isSecure = value;
    }

    public string GetCertificatePath()
    {
        return certificatePath;
    }

    public void SetCertificatePath(string value)
    {
        certificatePath = value;
    }

    public string GetKeyPassword()
    {
        return keyPassword;
    }

    public void SetKeyPassword(string value)
    {
        keyPassword = value;
    }
}
