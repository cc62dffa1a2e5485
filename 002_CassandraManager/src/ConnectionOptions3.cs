/*
 * Holds seven connection settings and moves them to and from a property bag under matching keys.
 * Accept writes each value, and Notify reads each one back, passing an empty string or false as
 * its default. The full constructor requires non-null strings, and the default constructor
 * supplies empty strings and false.
 */
using System;

[Priority(1)]
internal sealed class ConnectionOptions3 : IPageSink
{
    private string server;
    private string database;
    private string user;
    private string password;
    private string keyspace;
    private string region;
    private bool secure;

    public ConnectionOptions3()
        : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, false)
    {
    }

    public ConnectionOptions3(string server, string database, string user, string password, string keyspace, string region, bool secure)
    {
        if (server == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324728730));
        }

        if (database == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324728711));
        }

        if (user == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324728688));
        }

        if (password == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324728701));
        }

        if (keyspace == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324728678));
        }

        if (region == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324728659));
        }

        SetServer(server);
        SetDatabase(database);
        SetUser(user);
        SetPassword(password);
        SetKeyspace(keyspace);
        SetRegion(region);
        SetSecure(secure);
    }

    public void Accept(IPropertyBag bag)
    {
        bag.SetText(EmbeddedStringTable.GetString(1324728668), GetServer(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324728648), GetDatabase(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324728634), GetUser(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324728621), GetPassword(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324728607), GetKeyspace(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324729072), GetRegion(), false);
        // The secure flag goes through SetBool here and is read back with GetFlag, not through the
        // text calls.
        bag.SetBool(EmbeddedStringTable.GetString(1324729057), GetSecure());
    }

    public void Notify(IValueParser parser, int version)
    {
        // Every field is overwritten, so a setting the parser lacks falls back to the empty-string
        // or false default given here rather than keeping its current value.
        SetServer(parser.GetText(EmbeddedStringTable.GetString(1324728668), string.Empty, false));
        SetDatabase(parser.GetText(EmbeddedStringTable.GetString(1324728648), string.Empty, false));
        SetUser(parser.GetText(EmbeddedStringTable.GetString(1324728634), string.Empty, false));
        SetPassword(parser.GetText(EmbeddedStringTable.GetString(1324728621), string.Empty, false));
        SetKeyspace(parser.GetText(EmbeddedStringTable.GetString(1324728607), string.Empty, false));
        SetRegion(parser.GetText(EmbeddedStringTable.GetString(1324729072), string.Empty, false));
        SetSecure(parser.GetFlag(EmbeddedStringTable.GetString(1324729057), false));
    }

    public string GetServer()
    {
        return server;
    }

    public void SetServer(string value)
    {
        server = value;
    }

    public string GetDatabase()
    {
        return database;
    }

    public void SetDatabase(string value)
    {
        database = value;
    }

    public string GetUser()
    {
        return user;
    }

    public void SetUser(string value)
    {
        user = value;
    }

    public string GetPassword()
    {
        return password;
    }

    public void SetPassword(string value)
    {
        password = value;
    }

    public string GetKeyspace()
    {
        return keyspace;
    }

    public void SetKeyspace(string value)
    {
        keyspace = value;
    }

    public string GetRegion()
    {
        return region;
    }

    public void SetRegion(string value)
    {
        region = value;
    }

    public bool GetSecure()
    {
        return secure;
    }

    public void SetSecure(bool value)
    {
        secure = value;
    }
}
