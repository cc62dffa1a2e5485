using MongoDB.Bson;

/// <summary>
/// Writes each document as JSON; with the terminator flag set, the output is wrapped in brackets
/// and each document is followed by a comma.
/// </summary>
internal sealed class BsonLineWriter : ExporterBase
{
    private bool emitHeader;
    private bool emitIndex;
    private bool emitTerminator;
    private BsonValueFormatter parser;

    public BsonLineWriter(string filename) : base(filename)
    {
        SetEmitHeader(true);
        SetEmitIndex(false);
        SetEmitTerminator(false);
    }

    /// <summary>
    /// Header and index settings are read only here, so changing them after opening has no effect
    /// on the open formatter.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        var formatter = new BsonValueFormatter(GetFormat(), GetTimeKind());
        formatter.SetEmitHeader(GetEmitHeader());
        formatter.SetEmitIndex(GetEmitIndex());
        parser = formatter;
        if (GetEmitTerminator())
            GetStreamWriter().Write("[");
    }

    protected override void OnClose()
    {
        if (GetEmitTerminator())
            GetStreamWriter().Write("]");

        base.OnClose();
    }

    protected override void OnWrite(BsonDocument doc)
    {
        // Every document gets a trailing comma, including the last one before the closing bracket.
        string seperator = GetEmitTerminator() ? "," : "";
        GetStreamWriter().Write(parser.ToJson(doc) + seperator);
    }

    public bool GetEmitHeader()
    {
        return emitHeader;
    }

    public void SetEmitHeader(bool b)
    {
        emitHeader = b;
    }

    public bool GetEmitIndex()
    {
        return emitIndex;
    }

    public void SetEmitIndex(bool b)
    {
        emitIndex = b;
    }

    public bool GetEmitTerminator()
    {
        return emitTerminator;
    }

    public void SetEmitTerminator(bool b)
    {
        emitTerminator = b;
    }
}
