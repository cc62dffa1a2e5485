/*
 * Holds a port, host and user and moves them to and from storage. Accept writes the three values
 * into a property bag under three keys, and Notify reads them back with the same keys, defaulting
 * the port to 0 and the user to an empty string.
 */
using System;
using System.Text;

[Priority(1)]
internal sealed class GridSettingEntry : IPageSink
{
    #region 属性
    private int port;
    private string user;
    private string host;
    public int GetPort()
    {
        return this.port;
    }
    public void SetPort(int value)
    {
        this.port = value;
    }
    public string GetUser()
    {
        return this.user;
    }
    public void SetUser(string value)
    {
        this.user = value;
    }
    public string GetHost()
    {
        return this.host;
    }
    public void SetHost(string value)
    {
        this.host = value;
    }
    #endregion

    #region Ctor
    /// <summary>
    /// Host and user start as empty strings, so their getters do not return null after default
    /// construction.
    /// </summary>
    public GridSettingEntry()
    {
        this.SetUser(string.Empty);
        this.SetHost(string.Empty);
    }
    /// <summary>
    /// Null host or user raises ArgumentNullException before any field is set; any int is accepted
    /// as the port.
    /// </summary>
    public GridSettingEntry(int port, string host, string user)
    {
        if (host == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324732344));
        }
        if (user == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324732325));
        }
        this.SetPort(port);
        this.SetHost(host);
        this.SetUser(user);
    }
    #endregion

    public void Accept(IPropertyBag bag)
    {
        bag.SetNumber(EmbeddedStringTable.GetString(1324732334), this.GetPort(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324732313), this.GetHost(), false);
        bag.SetText(EmbeddedStringTable.GetString(1324676228), this.GetUser(), false);
    }
    public void Notify(IValueParser parser, int version)
    {
        // Uses the same keys Accept writes, so a stored entry reads back into the same fields.
        this.SetPort(parser.GetInt(EmbeddedStringTable.GetString(1324732334), 0));
        this.SetHost(parser.GetString(EmbeddedStringTable.GetString(1324732313), false));
        this.SetUser(parser.GetText(EmbeddedStringTable.GetString(1324676228), string.Empty, false));
    }
}
