/*
 * Writes a UTF-8 text export of a session to a caller-supplied stream on a background task. The
 * output is an optional header, then five sections of statements rendered from the parse results,
 * then one statement per row for each named table. Run fixes the section order. Each section
 * checks the cancellation token, skips itself when its list is empty, and brackets its output with
 * a start message and a count message to the progress listeners. The caller keeps the stream, and
 * nothing here flushes or closes it.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

internal sealed class ExportWriter
{
    private TextHandler progressHandler;

    private readonly Encoding encoding = Encoding.UTF8;

    private SessionNode session;

    private FileStream stream;

    private ParseResults results;

    private CancellationToken cancellationToken;

    private object state;

    public ExportWriter()
    {
    }

    internal Task BeginExport(IDocumentModel document, FileStream stream, ParseResults results, CancellationToken token)
    {
        // The document must be a SessionNode. Any other model fails the as-cast and throws
        // ArgumentNullException, just as null does.
        session = document as SessionNode ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324723820));
        this.stream = stream ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324723801));
        this.results = results ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324723778));
        cancellationToken = token;
        // The fields are set before Task.Run so that the background Run sees them. The token isn't
        // passed to Task.Run, so cancellation takes effect only at the
        // ThrowIfCancellationRequested checks, and the exception thrown there ends the returned
        // task.
        return Task.Run(Run);
    }

    private void WriteHeader()
    {
        var stringBuilder = new StringBuilder();
        var report = new SqlReportBuilder(true);
        // Two independent flags from the results choose the header parts. When neither is set,
        // nothing is written.
        if (results.GetTrimValues())
        {
            stringBuilder.AppendLine(report.FormatLine(session.GetName(), true));
            stringBuilder.AppendLine(EmbeddedStringTable.GetString(1324675686));
        }
        if (results.GetIgnoreCase())
        {
            stringBuilder.AppendLine(report.BuildDetails(session.GetModel(), session.GetCluster().GetSchema().GetPolicy()));
            stringBuilder.AppendLine(EmbeddedStringTable.GetString(1324675686));
            stringBuilder.AppendLine(report.FormatNote(session.GetName()));
            stringBuilder.AppendLine(EmbeddedStringTable.GetString(1324675686));
        }
        if (stringBuilder.Length != 0)
        {
            Write(stringBuilder.ToString());
        }
    }

    private void WriteDirectives()
    {
        cancellationToken.ThrowIfCancellationRequested();
        if (results.GetDirectives().Count == 0)
        {
            return;
        }
        ReportProgress(EmbeddedStringTable.GetString(1324723791));
        // Names come back in the order SortProviders returns them. Each name is mapped back to its
        // entity with a linear Find, which takes the first entity with that name.
        var list = DependencyOrdering.SortProviders(results.GetDirectives());
        var formatter = new SchemaFormatter();
        foreach (var name in list)
        {
            var entity = results.GetDirectives().Find(item => item.GetName() == name);
            WriteStatement(formatter.RenderEntity(entity));
        }
        // The count reported is the length of the sorted name list, not the length of the
        // directive list.
        ReportProgress($"{list.Count}{EmbeddedStringTable.GetString(1324723749)}");
    }

    private void WriteElements()
    {
        cancellationToken.ThrowIfCancellationRequested();
        if (results.GetElements().Count == 0)
        {
            return;
        }
        ReportProgress(EmbeddedStringTable.GetString(1324723737));
        var builder = new ReportBuilder();
        foreach (var element in results.GetElements())
        {
            WriteStatement(builder.BuildReport(element));
        }
        ReportProgress($"{results.GetElements().Count}{EmbeddedStringTable.GetString(1324723727)}");
    }

    private void WriteNodes()
    {
        cancellationToken.ThrowIfCancellationRequested();
        if (results.GetNodes().Count == 0)
        {
            return;
        }
        ReportProgress(EmbeddedStringTable.GetString(1324724195));
        var builder = new ReportBuilder2();
        foreach (var node in results.GetNodes())
        {
            WriteStatement(builder.CreateReport(node));
        }
        ReportProgress($"{results.GetNodes().Count}{EmbeddedStringTable.GetString(1324724166)}");
    }

    private void WriteBlocks()
    {
        cancellationToken.ThrowIfCancellationRequested();
        if (results.GetBlocks().Count == 0)
        {
            return;
        }
        ReportProgress(EmbeddedStringTable.GetString(1324724139));
        var builder = new SqlScriptBuilder(session.GetOptions());
        foreach (var block in results.GetBlocks())
        {
            WriteStatement(builder.BuildScript(block));
        }
        ReportProgress($"{results.GetBlocks().Count}{EmbeddedStringTable.GetString(1324724106)}");
    }

    private void WriteContents()
    {
        cancellationToken.ThrowIfCancellationRequested();
        if (results.GetContents().Count == 0)
        {
            return;
        }
        ReportProgress(EmbeddedStringTable.GetString(1324724064));
        var formatter = new CqlScriptFormatter();
        foreach (var content in results.GetContents())
        {
            WriteStatement(formatter.BuildTableScript(content));
        }
        ReportProgress($"{results.GetContents().Count}{EmbeddedStringTable.GetString(1324724057)}");
    }

    private void WriteTableData()
    {
        if (results.GetNames().Count == 0)
        {
            return;
        }
        foreach (var table in results.GetNames())
        {
            // Cancellation is checked per table here and per row inside WriteRows, so a cancel can
            // stop the export between tables or partway through a table.
            cancellationToken.ThrowIfCancellationRequested();
            ReportProgress(EmbeddedStringTable.GetString(1324724044) + table + EmbeddedStringTable.GetString(1324724028));
            WriteRows(table);
        }
        ReportProgress($"{results.GetNames().Count}{EmbeddedStringTable.GetString(1324724106)}");
    }

    private void WriteRows(string table)
    {
        // The builder starts with room for ten million characters, the same as the flush threshold
        // below, so it normally doesn't need to grow before the first flush.
        var stringBuilder = new StringBuilder(10000000);
        var text = string.Empty;
        // The query text is a fixed prefix plus the quoted table name. The result supplies both
        // the rows and the Columns metadata used below for column names and types.
        var tableIds = session.GetSessionHandle().Execute(EmbeddedStringTable.GetString(1324670487) + CqlText.QuoteString(table));
        foreach (var row in tableIds)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // text stays empty until the first row, so it doubles as a first-row flag. The column
            // list is built once from the first row's width and then reused as the prefix of every
            // row.
            if (text.Length == 0)
            {
                var stringBuilder2 = new StringBuilder();
                for (var i = 0; i < row.Length; i++)
                {
                    if (i != 0)
                    {
                        stringBuilder2.Append(',');
                    }
                    stringBuilder2.Append(CqlText.QuoteString(tableIds.Columns[i].Name));
                }
                text = $"{EmbeddedStringTable.GetString(1324722415)}{CqlText.QuoteString(table)}{EmbeddedStringTable.GetString(1324673722)}{stringBuilder2}{EmbeddedStringTable.GetString(1324723986)}";
                // This per-table lead-in is appended only when at least one row exists. An empty
                // table gets a different line after the loop instead.
                stringBuilder.Append(EmbeddedStringTable.GetString(1324723970) + table + EmbeddedStringTable.GetString(1324723980));
            }
            stringBuilder.Append(text);
            for (var j = 0; j < row.Length; j++)
            {
                if (j != 0)
                {
                    stringBuilder.Append(',');
                }
                var column = tableIds.Columns[j];
                // Each raw value is first converted using the column's type code and type info,
                // then formatted as a literal for the data type mapped from the column.
                var value = CqlLiteralFormatter.FormatForType(CqlLiteralFormatter.ConvertForColumn(row[j], column.TypeCode, column.TypeInfo), CqlTypeMapper.ToDataType(column));
                stringBuilder.Append(value);
            }
            stringBuilder.Append(EmbeddedStringTable.GetString(1324720355));
            // Flushing once the buffer passes ten million characters bounds memory. For example, a
            // row that takes the length to 10,000,050 is written out with everything before it,
            // and the builder restarts at zero. Rows still buffered when cancellation throws are
            // never written.
            if (stringBuilder.Length > 10000000)
            {
                Write(stringBuilder.ToString());
                stringBuilder.Length = 0;
            }
        }
        if (stringBuilder.Length != 0)
        {
            Write(stringBuilder.ToString());
        }
        if (text.Length == 0)
        {
            Write(EmbeddedStringTable.GetString(1324723970) + table + EmbeddedStringTable.GetString(1324720364));
        }
        // This closing text is written for every table, with or without rows.
        Write(EmbeddedStringTable.GetString(1324638433));
    }

    private void ReportProgress(string message)
    {
        // Listeners run on the export task's thread. With none registered, the message is dropped.
        progressHandler?.Invoke(message);
    }

    private void WriteStatement(CqlStatement statement)
    {
        Write(statement.Build() + EmbeddedStringTable.GetString(1324675686));
    }

    private void Write(string text)
    {
        // Each chunk is encoded and written straight to the stream, so the output order follows
        // the call order.
        var bytes = encoding.GetBytes(text);
        stream.Write(bytes, 0, bytes.Length);
    }

    internal void AddProgressListener(TextHandler handler)
    {
        // Lock-free add: the handler is combined with the observed delegate and published only if
        // the field still holds that delegate. Otherwise the loop retries with the value another
        // thread stored.
        TextHandler observed = progressHandler;
        TextHandler current;
        do
        {
            current = observed;
            var combined = (TextHandler)Delegate.Combine(current, handler);
            observed = Interlocked.CompareExchange(ref progressHandler, combined, current);
        }
        while (observed != current);
    }

    internal void RemoveProgressListener(TextHandler handler)
    {
        TextHandler observed = progressHandler;
        TextHandler current;
        do
        {
            current = observed;
            // Delegate.Remove drops the last occurrence of the handler. It leaves the list
            // unchanged if the handler isn't present.
            var remaining = (TextHandler)Delegate.Remove(current, handler);
            observed = Interlocked.CompareExchange(ref progressHandler, remaining, current);
        }
        while (observed != current);
    }

    public object GetState()
    {
        return state;
    }

    private void SetState(object value)
    {
        state = value;
    }

    private void Run()
    {
        WriteHeader();
        WriteDirectives();
        WriteElements();
        WriteNodes();
        WriteBlocks();
        WriteContents();
        WriteTableData();
    }
}
