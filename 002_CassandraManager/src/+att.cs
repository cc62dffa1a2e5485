/// <summary>
/// Holds several separate building blocks for a Cassandra management tool: value holders that turn
/// their values into text and parse them back, an incremental MD5 HashAlgorithm, a CSV record
/// reader, a named formula key, a bulk importer, a shell view base, a regex token matcher and a
/// version-gated number option. The bulk importer takes argument rows from a command object and
/// sends them to the session's driver handle on a background task. When every column type is simple
/// it uses one prepared statement with ? placeholders; otherwise it builds a literal statement for
/// each row. Progress and errors go out through multicast delegates that are swapped with
/// compare-and-exchange loops, as are the view's show, hide and shutdown handlers. ConnectionBase
/// turns explorer and store change events into show notifications, and its static current always
/// points at the most recently constructed view.
/// </summary>
internal class TypedValue : ValueHolderBase
{
  /// <summary>
  /// The base receives the given list, and the current value is then replaced by a new
  /// NameValueList built from it, so GetInner returns that new list rather than the argument.
  /// </summary>
  internal TypedValue(string  name, NameValueList  value) :
    base(name, (object) value) =>
    this.currentValue = new NameValueList(value);

  /// <summary>
  /// Copy constructor: the base takes the other holder's state, then the current value becomes a
  /// new NameValueList built from the other holder's list.
  /// </summary>
  internal TypedValue(TypedValue  other) :
    base((ValueHolderBase)  other) =>
    this.currentValue = new NameValueList(other.GetInner());

  /// <summary>
  /// Returns false for null and for any non-TypedValue, because the is test fails for both;
  /// otherwise equality is by list content via ContentEquals, not by reference or name.
  /// </summary>
  internal override bool Equals2(object  obj)
  {
    if (!(obj is TypedValue))
      return false;
    TypedValue other = (TypedValue) obj;
    return this.GetInner().ContentEquals(other.GetInner());
  }

  /// <summary>
  /// Display text and label (GetLabel below) use the same Serialize(false, 2) output, so the two
  /// always match for a given list.
  /// </summary>
  protected override string GetDisplayText() => this.GetInner().Serialize(false, 2);

  /// <summary>
  /// Stores the parsed list through SetInner, so a parse that yields null is rejected there with
  /// ArgumentNullException.
  /// </summary>
  protected override void SetDisplayText(string  text) =>
    this.SetInner(NameValueList.Parse(text));

  protected override string GetLabel() => this.GetInner().Serialize(false, 2);

  /// <summary>
  /// The cast throws InvalidCastException if the base value holds anything other than a
  /// NameValueList.
  /// </summary>
  internal NameValueList GetInner() => (NameValueList) this.GetCurrentValue();

  internal void SetInner(NameValueList  value)
  {
    // Rejects null so that GetInner does not hand back null through this setter.
    if ((object) value == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324649230));
    this.SetCurrentValue((object) value);
  }
}
/// <summary>
/// Incremental MD5 on top of HashAlgorithm: HashCore passes each complete 64-byte block to
/// Md5Hasher.ProcessBlock and keeps any shorter tail in buffer. HashFinal then hands that tail, the
/// chaining state and the message length in bits to Md5Hasher.FinalizeHash.
/// </summary>
internal sealed class Md5Hasher2 : System.Security.Cryptography.HashAlgorithm
{
  /// <summary>
  /// Holds the 0 to 63 pending bytes between HashCore calls; bufferedCount says how many are valid.
  /// </summary>
  private byte[] buffer;
  private Margins state;
  /// <summary>
  /// Total bytes fed so far; HashFinal multiplies it by 8 and passes the result to FinalizeHash as
  /// a bit count.
  /// </summary>
  private long totalLength;
  private int bufferedCount;

  public Md5Hasher2()
  {
    // A 128-bit digest; the HashSize property reports this value.
    this.HashSizeValue = 128;
    // Sets up buffer, counters and state, so a new instance can hash without a separate Initialize
    // call.
    this.Initialize();
  }

  public override void Initialize()
  {
    this.buffer = new byte[64];
    this.bufferedCount = 0;
    this.totalLength = 0L;
    Md5Hasher2 hasher = this;
    Margins initialState = default(Margins);
    // These are the four standard MD5 initial chaining words; changing any of them changes every
    // digest.
    initialState.A = 1732584193U;
    initialState.B = 4023233417U;
    initialState.C = 2562383102U;
    initialState.D = 271733878U;
    hasher.state = initialState;
  }

  /// <summary>
  /// Example with bufferedCount 10 and count 130: length is 140, so 54 bytes fill the buffer and
  /// one block is processed. The loop then hashes one more 64-byte block from data, leaving length
  /// at 12. Those last 12 bytes are copied to the start of the buffer and bufferedCount becomes 12.
  /// </summary>
  protected override void HashCore(byte[]  data, int  offset, int  count)
  {
    int position = offset;
    int length = this.bufferedCount + count;
    if (length >= 64)
    {
      System.Array.Copy((System.Array) data, position, (System.Array) this.buffer, this.bufferedCount, 64 - this.bufferedCount);
      Md5Hasher.ProcessBlock(this.buffer, ref this.state, 0);
      position += 64 - this.bufferedCount;
      for (length -= 64; length >= 64; length -= 64)
      {
        System.Array.Copy((System.Array) data, position, (System.Array) this.buffer, 0, 64);
        // Complete middle blocks are hashed directly from the input array, starting at position.
        Md5Hasher.ProcessBlock(data, ref this.state, position);
        position += 64;
      }
      // length now holds the 0 to 63 leftover bytes, which start the buffer for the next call.
      this.bufferedCount = length;
      System.Array.Copy((System.Array) data, position, (System.Array) this.buffer, 0, length);
    }
    else
    {
      // Fewer than 64 bytes in total: they are appended to the buffer and nothing is processed
      // yet.
      System.Array.Copy((System.Array) data, position, (System.Array) this.buffer, this.bufferedCount, count);
      this.bufferedCount = length;
    }
    this.totalLength += (long) count;
  }

  protected override byte[] HashFinal()
  {
    // Only the pending bytes and the state go to FinalizeHash; the digest is also stored in
    // HashValue for the Hash property.
    this.HashValue = Md5Hasher.FinalizeHash(this.buffer, 0, this.bufferedCount, this.state, this.totalLength * 8L);
    return this.HashValue;
  }
}
/// <summary>
/// Reads one logical CSV record per call. A record can cover several physical lines when a quoted
/// field has line breaks inside it. Fields keep their quotes; CsvDataReader unquotes each once.
/// </summary>
internal sealed class CsvReader
{
  private char delimiter;
  private char quoteChar;
  /// <summary>
  /// Zero-based index of the last physical line read. It is -1 before the first read and advances
  /// once for each extra line that a quoted field pulls in.
  /// </summary>
  private int lineNumber;
  private readonly System.IO.StreamReader reader;

  /// <summary>
  /// Delimiter and quote default to comma and double quote; call SetDelimiter or SetQuoteChar
  /// before ReadRecord to change them.
  /// </summary>
  public CsvReader(System.IO.Stream  stream, System.Text.Encoding  encoding)
  {
    if (stream == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324730373));
    if ((object) encoding == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324730382));
    this.SetDelimiter(',');
    this.SetQuoteChar('"');
    this.reader = new System.IO.StreamReader(stream, encoding);
    this.SetLineNumber(-1);
  }

  /// <summary>
  /// Returns null at end of stream and an empty list for an empty line. Example: a,"b,c",d gives a,
  /// "b,c" and d. A trailing delimiter, as in a, gives a and then an empty last field.
  /// </summary>
  public System.Collections.Generic.List<string> ReadRecord()
  {
    string line = this.reader.ReadLine();
    if (line == null)
      return (System.Collections.Generic.List<string>) null;
    System.Text.StringBuilder record = new System.Text.StringBuilder(line);
    int currentLine = this.GetLineNumber();
    this.SetLineNumber(currentLine + 1);
    System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
    // The first character of each field decides whether that field is quoted; a quote character
    // later in an unquoted field has no effect.
    bool atFieldStart = true;
    bool inQuotes = false;
    int fieldStart = 0;
    for (int index = 0; index < record.Length; ++index)
    {
      char ch = record[index];
      if (atFieldStart)
      {
        inQuotes = (int) ch == (int) this.GetQuoteChar();
        atFieldStart = false;
      }
      else if (inQuotes && (int) ch == (int) this.GetQuoteChar())
      {
        // A doubled quote inside a quoted field is an escaped quote. The second quote is skipped
        // so it cannot close the field, so "a""b" stays one field.
        if (index + 1 < record.Length && (int) record[index + 1] == (int) this.GetQuoteChar())
          ++index;
        else
          inQuotes = false;
      }
      // This check also runs on a field's first character, so a delimiter straight after another
      // delimiter yields an empty field.
      if (!inQuotes && (int) ch == (int) this.GetDelimiter())
      {
        // The field excludes the delimiter, and its quotes are left in place.
        string field = record.ToString(fieldStart, index - fieldStart);
        fields.Add(field);
        atFieldStart = true;
        fieldStart = index + 1;
      }
      // At the last character the record either continues onto the next line or emits its final
      // field. The loop condition rereads record.Length, so appended text is scanned in the same
      // loop.
      if (index == record.Length - 1)
      {
        bool recordComplete = true;
        if (inQuotes)
        {
          // A quote still open at end of line pulls in the next physical line, joined by a
          // separator from the string table. If the stream has ended, the unterminated field is
          // emitted as it stands.
          string nextLine = this.reader.ReadLine();
          if (nextLine != null)
          {
            int lineCount = this.GetLineNumber();
            this.SetLineNumber(lineCount + 1);
            record.Append(EmbeddedStringTable.GetString(1324675686));
            record.Append(nextLine);
            recordComplete = false;
          }
        }
        if (recordComplete)
        {
          string lastField = record.ToString(fieldStart, record.Length - fieldStart);
          fields.Add(lastField);
        }
      }
    }
    return fields;
  }

  /// <summary>
  /// StreamReader.Close also closes the stream that was passed to the constructor.
  /// </summary>
  public void Close() => this.reader.Close();

  public char GetDelimiter() => this.delimiter;

  public void SetDelimiter(char  value) => this.delimiter = (char) value;

  public char GetQuoteChar() => this.quoteChar;

  public void SetQuoteChar(char  value) => this.quoteChar = (char) value;

  public int GetLineNumber() => this.lineNumber;

  private void SetLineNumber(int  value) => this.lineNumber = value;
}
/// <summary>
/// A TypedValue with a fixed name and a list built from two string-table entries.
/// </summary>
internal sealed class DefaultTypedValue : TypedValue
{
  internal DefaultTypedValue() :
    base(EmbeddedStringTable.GetString(1324729210), new NameValueList(EmbeddedStringTable.GetString(1324718982), EmbeddedStringTable.GetString(1324718946)))
  {
  }

  internal DefaultTypedValue(DefaultTypedValue  other) :
    base((TypedValue) other)
  {
  }
}
/// <summary>
/// A named item whose value is a FormulaNode; a new key starts as a default FormulaNode.
/// </summary>
internal sealed class ClusterKey : NamedItem
{
  private FormulaNode key;

  internal ClusterKey(string  name) : base(name)
  {
    // Only the empty string is rejected here; null passes this check and goes on to the base.
    if (name == string.Empty)
      throw new System.ArgumentException(EmbeddedStringTable.GetString(1324716543), EmbeddedStringTable.GetString(1324707184));
    this.SetKey(new FormulaNode());
  }

  /// <summary>
  /// Runs the name constructor first, so the name check applies, then replaces the default key with
  /// a new FormulaNode built from the other key.
  /// </summary>
  internal ClusterKey(ClusterKey  other) : this(other.GetName()) =>
    this.SetKey(new FormulaNode(other.GetKey()));

  public override object Clone() => (object) new ClusterKey(this);

  /// <summary>
  /// The cast throws InvalidCastException when other is a different NamedItem type.
  /// </summary>
  internal override bool IsEquivalentTo(NamedItem  other) =>
    this.IsEqualTo((ClusterKey) other);

  /// <summary>
  /// Two keys are equal when their names match under ordinal string == and their keys pass
  /// IsSameAs.
  /// </summary>
  internal bool IsEqualTo(ClusterKey  other) =>
    this.GetName() == other.GetName() && this.GetKey().IsSameAs(other.GetKey());

  /// <summary>
  /// The text is parsed together with the names of the model's current table nodes.
  /// </summary>
  internal void SetKeyFromText(string  text, IDocumentModel  model) =>
    this.SetKey(FormulaNode.Parse(text, model.GetTableNodes().GetNames()));

  internal string GetKeyText() => this.GetKey().Render();

  internal FormulaNode GetKey() => this.key;

  internal void SetKey(FormulaNode  value) => this.key = value;
}
/// <summary>
/// ExecuteAsync resets the counters and builds the statement text on the caller's thread.
/// ImportWorker.Run then executes the rows on a task.
/// </summary>
internal sealed class BulkImporter
{
  /// <summary>
  /// Starts true; when it is false, BuildStatements appends one more string-table fragment to the
  /// statement text.
  /// </summary>
  private bool prepared;
  /// <summary>
  /// The worker task updates these counters. rowsStarted counts rows that pass the all-DBNull skip,
  /// rowsCompleted counts rows that executed without an exception, and errorCount counts the
  /// failures caught.
  /// </summary>
  private int rowsStarted;
  private int rowsCompleted;
  private int errorCount;
  private ImportProgressHandler progressHandler;
  private CanCloseHandler errorHandler;
  private readonly SessionNode session;
  /// <summary>
  /// Holds one driver type per column, in the order of the columns list given to ExecuteAsync;
  /// AppendInsert and Run index it by column position.
  /// </summary>
  private readonly System.Collections.Generic.List<CqlType> columnTypes;
  /// <summary>
  /// Used only when some column type is not simple: each row's statement is insertPrefix, then the
  /// comma-joined literals, then insertSuffix.
  /// </summary>
  private string insertPrefix;
  private string insertSuffix;
  /// <summary>
  /// Non-empty only when every column type is simple; Run prepares it once and binds each row to
  /// it.
  /// </summary>
  private string preparedQuery;

  internal BulkImporter(IDocumentModel  model)
  {
    this.session = (SessionNode) model;
    this.SetPrepared(true);
    this.columnTypes = new System.Collections.Generic.List<CqlType>();
  }

  internal System.Threading.Tasks.Task ExecuteAsync(
    ClientOptions  options,
    CommandBase  statements,
    System.Collections.Generic.IList<ItemInfo>  columns,
    System.Threading.CancellationToken  cancellationToken)
  {
    // The worker carries the arguments into the task. Its fields are filled before the null
    // checks, but any throw here comes before a task starts.
    BulkImporter.ImportWorker worker = new BulkImporter.ImportWorker();
    worker.owner = this;
    worker.statements = statements;
    worker.cancellationToken = cancellationToken;
    worker.columns = columns;
    if (options == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324726887));
    if (worker.statements == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324726864));
    if (worker.columns == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324726877));
    this.SetRowsStarted(0);
    this.SetRowsCompleted(0);
    this.SetErrorCount(0);
    // A failed column lookup inside BuildStatements also throws straight from ExecuteAsync, not
    // through the returned task.
    this.BuildStatements(options, worker.columns);
    worker.commandBuilder = new System.Text.StringBuilder();
    // If the token is already cancelled, StartNew returns a cancelled task and Run never starts.
    return System.Threading.Tasks.Task.Factory.StartNew(new System.Action(worker.Run), worker.cancellationToken);
  }

  /// <summary>
  /// columns[index].GetOrder() picks the source slot in values, while index picks the type.
  /// Example: columns b (order 2) then a (order 0) with values x, y, z append the literal of z,
  /// converted with columnTypes[0], and then the literal of x, converted with columnTypes[1].
  /// </summary>
  private void AppendInsert(
    System.Collections.Generic.IList<ItemInfo>  columns,
    object[]  values,
    System.Text.StringBuilder  builder)
  {
    builder.Append(this.insertPrefix);
    for (int index = 0; index < columns.Count; ++index)
    {
      object value = values[columns[index].GetOrder()];
      if (index != 0)
        builder.Append(',');
      builder.Append(CqlValueConverter.ToCqlLiteral(value, this.columnTypes[index]));
    }
    builder.Append(this.insertSuffix);
  }

  private void BuildStatements(ClientOptions  options, System.Collections.Generic.IList<ItemInfo>  columns)
  {
    this.columnTypes.Clear();
    this.insertSuffix = string.Empty;
    this.insertPrefix = string.Empty;
    // The table name from options is quoted with CqlText.QuoteString, as each column label is
    // below.
    System.Text.StringBuilder insertBuilder = new System.Text.StringBuilder(EmbeddedStringTable.GetString(1324722415) + CqlText.QuoteString(options.GetName()) + EmbeddedStringTable.GetString(1324678341));
    this.preparedQuery = string.Empty;
    System.Text.StringBuilder placeholders = new System.Text.StringBuilder();
    bool allSimple = true;
    for (int index = 0; index < columns.Count; ++index)
    {
      // Every column label must name a handler in options; otherwise the import fails before any
      // row is sent.
      ItemValue column = options.GetHandlers().Find(columns[index].GetLabel());
      if (column == null)
        throw new System.Exception(EmbeddedStringTable.GetString(1324726854) + columns[index].GetLabel() + EmbeddedStringTable.GetString(1324726845));
      CqlType type = CqlTypes.ToDriverType(column.GetItems().GetKind());
      // A single column that is not simple switches the whole import to literal statements per
      // row.
      if (allSimple && !this.IsSimpleType(type))
        allSimple = false;
      this.columnTypes.Add(type);
      if (index != 0)
      {
        insertBuilder.Append(',');
        placeholders.Append(',');
      }
      insertBuilder.Append(CqlText.QuoteString(columns[index].GetLabel()));
      placeholders.Append('?');
    }
    // Exactly one form is set: insertPrefix and insertSuffix for literals, or preparedQuery with
    // one ? per column. All three fields are cleared first, so the form from an earlier run cannot
    // carry over.
    if (!allSimple)
    {
      insertBuilder.Append(EmbeddedStringTable.GetString(1324723986));
      this.insertPrefix = insertBuilder.ToString();
      this.insertSuffix = EmbeddedStringTable.GetString(1324673698);
      if (!this.IsPrepared())
        this.insertSuffix += EmbeddedStringTable.GetString(1324726802);
    }
    else
    {
      this.preparedQuery = $"{insertBuilder}{EmbeddedStringTable.GetString(1324723986)}{placeholders}{EmbeddedStringTable.GetString(1324673698)}";
      if (!this.IsPrepared())
        this.preparedQuery += EmbeddedStringTable.GetString(1324726802);
    }
  }

  /// <summary>
  /// Scalar and geometry types go to the prepared-statement path. Collections, user types, tuples,
  /// custom types, duration, vector and any unlisted type go to the literal path.
  /// </summary>
  private bool IsSimpleType(CqlType  type)
  {
    switch (type)
    {
      case CqlType.Ascii:
      case CqlType.Bigint:
      case CqlType.Blob:
      case CqlType.Boolean:
      case CqlType.Counter:
      case CqlType.Decimal:
      case CqlType.Double:
      case CqlType.Float:
      case CqlType.Int:
      case CqlType.Text:
      case CqlType.Timestamp:
      case CqlType.Uuid:
      case CqlType.Varchar:
      case CqlType.Varint:
      case CqlType.Timeuuid:
      case CqlType.Inet:
      case CqlType.Smallint:
      case CqlType.Tinyint:
      case CqlType.Date:
      case CqlType.Time:
      case CqlType.Point:
      case CqlType.LineString:
      case CqlType.Polygon:
        return true;
      case CqlType.List:
      case CqlType.Map:
      case CqlType.Set:
      case CqlType.UserType:
      case CqlType.Tuple:
      case CqlType.Custom:
      case CqlType.Duration:
      case CqlType.Vector:
        return false;
      default:
        return false;
    }
  }

  internal bool IsPrepared() => this.prepared;

  internal void SetPrepared(bool  value) => this.prepared = (bool) value;

  internal int GetRowsStarted() => this.rowsStarted;

  private void SetRowsStarted(int  value) => this.rowsStarted = (int) value;

  internal int GetRowsCompleted() => this.rowsCompleted;

  private void SetRowsCompleted(int  value) => this.rowsCompleted = (int) value;

  internal int GetErrorCount() => this.errorCount;

  private void SetErrorCount(int  value) => this.errorCount = (int) value;

  /// <summary>
  /// Lock-free add: if another thread replaced the delegate between the read and CompareExchange,
  /// the loop retries with the newer value. The other Add and Remove methods use the same pattern.
  /// </summary>
  internal void AddProgressHandler(ImportProgressHandler  handler)
  {
    ImportProgressHandler current = this.progressHandler;
    ImportProgressHandler previous;
    do
    {
      previous = current;
      ImportProgressHandler combined = (ImportProgressHandler) System.Delegate.Combine((System.Delegate) previous, (System.Delegate) handler);
      current = System.Threading.Interlocked.CompareExchange<ImportProgressHandler>(ref this.progressHandler, combined, previous);
    }
    while (current != previous);
  }

  internal void RemoveProgressHandler(ImportProgressHandler  handler)
  {
    ImportProgressHandler current = this.progressHandler;
    ImportProgressHandler previous;
    do
    {
      previous = current;
      ImportProgressHandler remaining = (ImportProgressHandler) System.Delegate.Remove((System.Delegate) previous, (System.Delegate) handler);
      current = System.Threading.Interlocked.CompareExchange<ImportProgressHandler>(ref this.progressHandler, remaining, previous);
    }
    while (current != previous);
  }

  internal void AddErrorHandler(CanCloseHandler  handler)
  {
    CanCloseHandler current = this.errorHandler;
    CanCloseHandler previous;
    do
    {
      previous = current;
      CanCloseHandler combined = (CanCloseHandler) System.Delegate.Combine((System.Delegate) previous, (System.Delegate) handler);
      current = System.Threading.Interlocked.CompareExchange<CanCloseHandler>(ref this.errorHandler, combined, previous);
    }
    while (current != previous);
  }

  internal void RemoveErrorHandler(CanCloseHandler  handler)
  {
    CanCloseHandler current = this.errorHandler;
    CanCloseHandler previous;
    do
    {
      previous = current;
      CanCloseHandler remaining = (CanCloseHandler) System.Delegate.Remove((System.Delegate) previous, (System.Delegate) handler);
      current = System.Threading.Interlocked.CompareExchange<CanCloseHandler>(ref this.errorHandler, remaining, previous);
    }
    while (current != previous);
  }

  /// <summary>
  /// Holds the arguments of one ExecuteAsync call so that Run can be passed as a parameterless
  /// Action.
  /// </summary>
  private sealed class ImportWorker
  {
    public BulkImporter owner;
    public CommandBase statements;
    public System.Threading.CancellationToken cancellationToken;
    public System.Text.StringBuilder commandBuilder;
    public System.Collections.Generic.IList<ItemInfo> columns;

    internal void Run()
    {
      // The statement is prepared once per run, before the loop, and only when BuildStatements
      // chose the placeholder form.
      Cassandra.PreparedStatement preparedStatement = this.owner.preparedQuery != string.Empty ? this.owner.session.GetSessionHandle().Prepare(this.owner.preparedQuery) : null;
      while (true)
      {
        try
        {
          // A null array ends the import; this is the loop's only normal exit.
          object[] values = this.statements.GetArguments();
          if (values == null)
            break;
          int nullCount = 0;
          foreach (object value in values)
          {
            if (value == (object) System.DBNull.Value)
              ++nullCount;
          }
          // A row whose values are all DBNull is skipped without being counted; an empty array is
          // skipped too, since zero equals its length.
          if (nullCount == values.Length)
            continue;
          this.owner.SetRowsStarted(this.owner.GetRowsStarted() + 1);
          // Cancellation is checked after the row is counted as started, so a cancelled row is
          // counted in rowsStarted but in neither rowsCompleted nor errorCount.
          this.cancellationToken.ThrowIfCancellationRequested();
          if (preparedStatement == null)
          {
            this.commandBuilder.Clear();
            this.owner.AppendInsert(this.columns, values, this.commandBuilder);
            this.owner.session.GetSessionHandle().Execute(this.commandBuilder.ToString());
          }
          else
          {
            // Bound values follow column order, which matches the order of the ? placeholders.
            object[] boundValues = new object[this.columns.Count];
            for (int index = 0; index < this.columns.Count; ++index)
              boundValues[index] = CqlValueConverter.ToCqlValue(values[this.columns[index].GetOrder()], this.owner.columnTypes[index]);
            Cassandra.BoundStatement boundStatement = preparedStatement.Bind(boundValues);
            this.owner.session.GetSessionHandle().Execute((Cassandra.IStatement) boundStatement);
          }
          this.owner.SetRowsCompleted(this.owner.GetRowsCompleted() + 1);
          // Progress is raised once per successful row, on the worker thread.
          this.owner.progressHandler?.Invoke(this.owner);
        }
        catch (System.OperationCanceledException)
        {
          // Cancellation ends the task instead of being counted as a row error.
          throw;
        }
        catch (System.Exception ex)
        {
          this.owner.SetErrorCount(this.owner.GetErrorCount() + 1);
          bool cancel = false;
          string message = ex.Message;
          // GetCurrentLine is zero-based and -1 when there is no line; the message shows the line
          // plus one.
          if (this.statements.GetCurrentLine() != -1)
            message += EmbeddedStringTable.GetString(1324726896) + (this.statements.GetCurrentLine() + 1) + EmbeddedStringTable.GetString(1324673698);
          // When several error handlers are subscribed, the out value from the last one decides
          // cancel. A handler that sets cancel stops the import through the cancellation path.
          this.owner.errorHandler?.Invoke(this.owner, message, out cancel);
          if (cancel)
            throw new System.OperationCanceledException();
          // A short pause comes after each failure before the next row is read.
          System.Threading.Thread.Sleep(10);
        }
      }
    }
  }
}
internal abstract partial class ConnectionBase : IShellView
{
  /// <summary>
  /// Show handlers receive ReportInfo values (Closed, Activated, Modified); shutdown handlers fire
  /// when the search collection reports a change.
  /// </summary>
  private ReportHandler2 showHandlers;
  private ResetHandler hideHandlers;
  private ShutdownHandler shutdownHandlers;
  private IIdentityInfo identity;
  private readonly IProjectExplorer explorer;
  private readonly IBlockStore blockStore;
  private readonly IDesignSurface designSurface;
  private readonly IValueFormatter formatter;
  private readonly AppConfig config;
  /// <summary>
  /// A static reference to the most recently constructed view; each constructor call overwrites it.
  /// </summary>
  private static ConnectionBase current;

  public abstract ItemList2 GetDocument();

  protected ConnectionBase(IProjectExplorer  explorer, IBlockStore  blockStore, IDesignSurface  designSurface, IValueFormatter  formatter, AppConfig  config)
  {
    if (explorer == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324666905));
    if (blockStore == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324666882));
    if (designSurface == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324666895));
    if (formatter == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324667384));
    if (config == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324667365));
    ConnectionBase.current = this;
    this.explorer = explorer;
    this.blockStore = blockStore;
    this.designSurface = designSurface;
    this.formatter = formatter;
    this.config = config;
    // These subscriptions stay in place until Close gets past both of its early returns.
    this.explorer.AddDropHandler(new DropHandler(this.OnNodeChanged));
    this.blockStore.AddObserver(new DataChangedHandler(this.OnPlanChanged));
  }

  /// <summary>
  /// This must run before GetTitle, which reads identity; Close removes the RaiseShutdown
  /// subscription added here.
  /// </summary>
  public void OpenDocument(IIdentityInfo  identity)
  {
    if (identity == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324667374));
    this.identity = identity;
    this.explorer.GetSearchOptions().GetCollection().AddChangedHandler(new CloseHandler2(this.RaiseShutdown));
  }

  public void AddPanel(MenuItem  item) =>
    this.explorer.AddItem(item);

  public void Close()
  {
    // Close stops here when CanClose refuses, and again below if EndEdit leaves controls open; in
    // both cases every subscription stays in place.
    if (!this.CanClose())
      return;
    this.designSurface.EndEdit();
    if (this.designSurface.GetControls().Length != 0)
      return;
    // The new delegates have the same target and method as those added earlier, so they compare
    // equal to them under delegate equality.
    this.explorer.RemoveDropHandler(new DropHandler(this.OnNodeChanged));
    this.blockStore.RemoveObserver(new DataChangedHandler(this.OnPlanChanged));
    this.explorer.GetSearchOptions().GetCollection().RemoveChangedHandler(new CloseHandler2(this.RaiseShutdown));
    // What changed without a save of its own (folders, moves, the state ShellHost.OnSave wrote
    // back) is saved as the shell closes.
    this.explorer.RenameItem(string.Empty);
    // Closed is reported last, after the handlers are removed and the save has run.
    this.showHandlers?.Invoke(ReportInfo.Closed);
  }

  public void Activate()
  {
    this.explorer.RefreshTree();
    this.showHandlers?.Invoke(ReportInfo.Activated);
  }

  /// <summary>
  /// Only Changed marks the view as modified; the other listed kinds are ignored, and an unlisted
  /// value throws ArgumentOutOfRangeException.
  /// </summary>
  private void OnPlanChanged(ImportPlan  plan)
  {
    switch (plan.GetMapping())
    {
      case ChangeKind2.Changed:
        this.showHandlers?.Invoke(ReportInfo.Modified);
        break;
      case ChangeKind2.Added:
      case ChangeKind2.Removed:
      case ChangeKind2.Renamed:
      case ChangeKind2.Moved:
      case ChangeKind2.Loaded:
      case ChangeKind2.Saved:
      case ChangeKind2.Cleared:
        break;
      default:
        throw new System.ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324667308));
    }
  }

  /// <summary>
  /// Added and Removed mark the view as modified, Selected and Expanded do not, and any other kind
  /// throws.
  /// </summary>
  private void OnNodeChanged(IDocumentNode  node, ChangeKind  kind)
  {
    switch (kind)
    {
      case ChangeKind.Selected:
      case ChangeKind.Expanded:
        break;
      case ChangeKind.Added:
      case ChangeKind.Removed:
        this.showHandlers?.Invoke(ReportInfo.Modified);
        break;
      default:
        throw new System.ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324667289));
    }
  }

  private void RaiseShutdown() => this.shutdownHandlers?.Invoke();

  // Hook for subclasses that must refuse closing; the base view always allows it.
  protected virtual bool CanClose() => true;

  /// <summary>
  /// The store's first record serves as the active node.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public IDocumentNode GetActiveNode() => this.blockStore.GetFirstRecord();

  [System.Runtime.CompilerServices.SpecialName]
  public string GetTitle() => this.identity.GetLocation();

  [System.Runtime.CompilerServices.SpecialName]
  public ProjectState GetProjectState() =>
    this.explorer.GetSearchOptions().GetOptions();

  [System.Runtime.CompilerServices.SpecialName]
  public string GetStatusText() =>
    this.explorer.GetSearchOptions().GetCollection().GetName();

  [System.Runtime.CompilerServices.SpecialName]
  public int GetProgress() =>
    this.explorer.GetSearchOptions().GetCollection().GetCount();

  [System.Runtime.CompilerServices.SpecialName]
  public bool IsBusy() =>
    this.explorer.GetSearchOptions().GetCollection().GetEnabled();

  protected IValueFormatter GetConfig() => this.formatter;

  protected IProjectExplorer GetCluster() => this.explorer;

  /// <summary>
  /// This uses the same compare-and-exchange retry loop as the other handler lists, so an add and a
  /// remove racing on another thread do not lose subscriptions.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  public void AddShowHandler(ReportHandler2  handler)
  {
    ReportHandler2 currentHandlers = this.showHandlers;
    ReportHandler2 previous;
    do
    {
      previous = currentHandlers;
      ReportHandler2 combined = (ReportHandler2) System.Delegate.Combine((System.Delegate) previous, (System.Delegate) handler);
      currentHandlers = System.Threading.Interlocked.CompareExchange<ReportHandler2>(ref this.showHandlers, combined, previous);
    }
    while (currentHandlers != previous);
  }

  [System.Runtime.CompilerServices.SpecialName]
  public void RemoveShowHandler(ReportHandler2  handler)
  {
    ReportHandler2 currentHandlers = this.showHandlers;
    ReportHandler2 previous;
    do
    {
      previous = currentHandlers;
      ReportHandler2 remaining = (ReportHandler2) System.Delegate.Remove((System.Delegate) previous, (System.Delegate) handler);
      currentHandlers = System.Threading.Interlocked.CompareExchange<ReportHandler2>(ref this.showHandlers, remaining, previous);
    }
    while (currentHandlers != previous);
  }

  [System.Runtime.CompilerServices.SpecialName]
  public void AddHideHandler(ResetHandler  handler)
  {
    ResetHandler currentHandlers = this.hideHandlers;
    ResetHandler previous;
    do
    {
      previous = currentHandlers;
      ResetHandler combined = (ResetHandler) System.Delegate.Combine((System.Delegate) previous, (System.Delegate) handler);
      currentHandlers = System.Threading.Interlocked.CompareExchange<ResetHandler>(ref this.hideHandlers, combined, previous);
    }
    while (currentHandlers != previous);
  }

  [System.Runtime.CompilerServices.SpecialName]
  public void RemoveHideHandler(ResetHandler  handler)
  {
    ResetHandler currentHandlers = this.hideHandlers;
    ResetHandler previous;
    do
    {
      previous = currentHandlers;
      ResetHandler remaining = (ResetHandler) System.Delegate.Remove((System.Delegate) previous, (System.Delegate) handler);
      currentHandlers = System.Threading.Interlocked.CompareExchange<ResetHandler>(ref this.hideHandlers, remaining, previous);
    }
    while (currentHandlers != previous);
  }

  [System.Runtime.CompilerServices.SpecialName]
  public void AddShutdownHandler(ShutdownHandler  handler)
  {
    ShutdownHandler currentHandlers = this.shutdownHandlers;
    ShutdownHandler previous;
    do
    {
      previous = currentHandlers;
      ShutdownHandler combined = (ShutdownHandler) System.Delegate.Combine((System.Delegate) previous, (System.Delegate) handler);
      currentHandlers = System.Threading.Interlocked.CompareExchange<ShutdownHandler>(ref this.shutdownHandlers, combined, previous);
    }
    while (currentHandlers != previous);
  }

  [System.Runtime.CompilerServices.SpecialName]
  public void RemoveShutdownHandler(ShutdownHandler  handler)
  {
    ShutdownHandler currentHandlers = this.shutdownHandlers;
    ShutdownHandler previous;
    do
    {
      previous = currentHandlers;
      ShutdownHandler remaining = (ShutdownHandler) System.Delegate.Remove((System.Delegate) previous, (System.Delegate) handler);
      currentHandlers = System.Threading.Interlocked.CompareExchange<ShutdownHandler>(ref this.shutdownHandlers, remaining, previous);
    }
    while (currentHandlers != previous);
  }
}
/// <summary>
/// A regex tokenizer whose results drop the first and last character of each match.
/// </summary>
internal sealed class QuotedTokenMatcher : RegexTokenizer
{
  public QuotedTokenMatcher() : base(EmbeddedStringTable.GetString(1324730899), false)
  {
  }

  protected override NamedEntity CreateResult(System.Text.RegularExpressions.Match  match)
  {
    string str = match.Value;
    // Example: a 5-character match 'abc' becomes abc, while a match of 0 or 1 characters is kept
    // whole. The token also keeps the raw match as its first argument.
    if (str.Length >= 2)
      str = str.Substring(1, str.Length - 2);
    return (NamedEntity) new NamedToken(match.Value, str);
  }
}
internal sealed class GuidValue : ValueHolderBase
{
  /// <summary>
  /// The value starts at Guid.Empty.
  /// </summary>
  internal GuidValue(string  name) : base(name, (object) System.Guid.Empty)
  {
  }

  internal GuidValue(GuidValue  other) : base((ValueHolderBase) other)
  {
  }

  /// <summary>
  /// The display text is the formatted GUID wrapped by QuoteSingle. GetLabel gives the same text
  /// without quoting, and SetDisplayText removes the quoting before parsing.
  /// </summary>
  protected override string GetDisplayText() => CqlText.QuoteSingle(CqlLiteralFormatter.FormatGuid(this.GetGuid()));

  /// <summary>
  /// If ValueParser.ParseUuid throws, SetGuid is never reached and the stored value is unchanged.
  /// </summary>
  protected override void SetDisplayText(string  text) =>
    this.SetGuid(ValueParser.ParseUuid(CqlText.UnescapeSingleQuotes(text)));

  protected override string GetLabel() => CqlLiteralFormatter.FormatGuid(this.GetGuid());

  internal System.Guid GetGuid() => (System.Guid) this.GetCurrentValue();

  internal void SetGuid(System.Guid  value) => this.SetCurrentValue((object) value);
}
/// <summary>
/// A number option with a default of 0.01.
/// </summary>
internal sealed class FastRetryPolicy : NumberOption
{
  internal FastRetryPolicy() : base(EmbeddedStringTable.GetString(1324715476), 0.01)
  {
  }

  internal FastRetryPolicy(FastRetryPolicy  other) : base((NumberOption) other)
  {
  }

  /// <summary>
  /// The option is allowed only when IsAtLeastV4 returns false.
  /// </summary>
  internal override bool IsAllowed(VersionChecks  checks) => !checks.IsAtLeastV4();
}
