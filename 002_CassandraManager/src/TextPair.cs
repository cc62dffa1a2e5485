/// <summary>
/// Holds two strings, and the second defaults to empty. The constructors reject null arguments,
/// while the setters perform no check.
/// </summary>
internal sealed class TextPair
{
    private string first;

    private string second;

    /// <summary>
    /// The second value starts empty when only the first is given.
    /// </summary>
    internal TextPair(string sqlText)
    {
        if (sqlText == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324717481));
        }

        this.SetFirst(sqlText);
        this.SetSecond(string.Empty);
    }

    internal TextPair()
    {
        this.SetFirst(string.Empty);
        this.SetSecond(string.Empty);
    }

    /// <summary>
    /// Each argument is checked separately, so each null case gets its own exception message.
    /// </summary>
    internal TextPair(string sqlText, string toolTipText)
    {
        if (sqlText == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324717458));
        }

        if (toolTipText == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324717471));
        }

        this.SetFirst(sqlText);
        this.SetSecond(toolTipText);
    }

    internal string GetFirst()
    {
        return this.first;
    }

    internal void SetFirst(string value)
    {
        this.first = value;
    }

    internal string GetSecond()
    {
        return this.second;
    }

    internal void SetSecond(string value)
    {
        this.second = value;
    }
}
