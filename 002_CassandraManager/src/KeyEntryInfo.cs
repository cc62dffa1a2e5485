/*
 * Holds a key entry's name, password and encrypted flag, all fixed once the constructor runs.
 */
using System;

internal sealed class KeyEntryInfo
{
    private readonly string name;
    private readonly string password;
    private readonly bool isEncrypted;

    public KeyEntryInfo(string name, string password, bool isEncrypted)
    {
        // Both strings must be non-null or an ArgumentNullException is thrown, while the encrypted
        // flag accepts either value.
        if (name == null)
        {
            throw new ArgumentNullException("backslash can't be null");
        }
        if (password == null)
        {
            throw new ArgumentNullException("forwardslash can't be null");
        }
        this.name = name;
        this.password = password;
        this.isEncrypted = isEncrypted;
    }

    public string GetName()
    {
        return name;
    }

    public string GetPassword()
    {
        return password;
    }

    public bool GetIsEncrypted()
    {
        return isEncrypted;
    }
}
