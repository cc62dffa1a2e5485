using MongoDB.Bson;

/// <summary>
/// Writes each document as JSON; with the terminator flag set, the output is wrapped in brackets
/// and documents are separated by commas.
/// </summary>
internal sealed class BsonLineWriter : ExporterBase
{
    private bool emitHeader;
    private bool emitIndex;
    private bool emitTerminator;
    private BsonValueFormatter parser;
    private bool wroteDocument;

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
        wroteDocument = false;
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
        // Every document after the first is preceded by a comma.
        string seperator = GetEmitTerminator() && wroteDocument ? "," : "";
        GetStreamWriter().Write(seperator + parser.ToJson(doc));
        wroteDocument = true;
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
