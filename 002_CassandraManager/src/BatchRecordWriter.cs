/*
 * Writes rows from IDataReader sources into one Cassandra table through a prepared statement whose
 * columns come from the ClientOptions target. SetLimit must run before Load: it resets the
 * counters, prepares the statement and chooses between per-row execution and logged batches. Load
 * converts each row's values and either executes the row at once or queues it, sending the batch
 * when it reaches the limit; SetEnabled(false) sends a partial batch. Success and failure counts
 * build up in two fields exposed as GetCount and GetIndex, and GetTotal adds them.
 */
using System;

internal sealed class BatchRecordWriter : BatchWriterBase
{
    private int succeeded;
    private int failed;
    private readonly ClientOptions options;
    private int batchSize;
    private readonly SessionNode session;
    private Cassandra.BatchStatement batch;
    private Cassandra.PreparedStatement prepared;
    private int pending;

    /// <summary>
    /// Throws unless the model is a SessionNode, because the writer needs that node's session
    /// handle for Prepare and Execute.
    /// </summary>
    internal BatchRecordWriter(IDocumentModel model, ClientOptions clientOptions)
    {
        session = (model as SessionNode) ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734271));
        options = clientOptions ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734248));
    }

    /// <summary>
    /// A limit of 0 or 1 sends every row on its own, and a larger limit groups rows into logged
    /// batches of that size. Calling it again restarts the counts and prepares the statement again.
    /// </summary>
    public void SetLimit(int limit)
    {
        batchSize = limit;

        SetSucceeded(0);
        SetFailed(0);
        pending = 0;
        prepared = session.GetSessionHandle().Prepare(BuildInsertStatement());

        if (IsBatched())
        {
            batch = new();
            batch.SetBatchType(Cassandra.BatchType.Logged);
        }
        else
        {
            batch = null;
        }
    }

    public void Load(System.Data.IDataReader reader)
    {
        object value;
        int index;
        object[] values;
        // Values are bound by position, so field i of the reader fills the i-th marker, whose
        // column is the i-th handler of the target.
        values = new object[reader.FieldCount];
        for (index = 0; index < reader.FieldCount; index++)
        {
            value = reader[index];

            if (value is System.DBNull)
            {
                value = null;
            }
            else
            {
                // Small and unsigned integer types are converted to a wider signed type, e.g. a
                // byte 200 becomes short 200 and ushort 65535 becomes int 65535.
                if (value is byte)
                {
                    byte byteValue = (byte)value;
                    value = (short)byteValue;
                }
                else if (value is short)
                {
                    short shortValue = (short)value;
                    value = (int)shortValue;
                }
                else if (value is ushort)
                {
                    ushort ushortValue = (ushort)value;
                    value = (int)ushortValue;
                }
                else if (value is uint)
                {
                    uint uintValue = (uint)value;
                    value = (long)uintValue;
                }
                else if (value is ulong)
                {
                    ulong ulongValue = (ulong)value;
                    value = (long)ulongValue;
                }
                else if (value is System.TimeSpan)
                {
                    System.TimeSpan span = (System.TimeSpan)value;
                    value = CqlText.FromTimeSpan(span);
                }
                else
                {
                    string typeName = value.GetType().Name;
                    // A value whose runtime type name matches one of three embedded names is sent
                    // as its ToString text.
                    if (typeName == EmbeddedStringTable.GetString(1324734229) || typeName == EmbeddedStringTable.GetString(1324734216) || typeName == EmbeddedStringTable.GetString(1324722429))
                    {
                        value = value.ToString();
                    }
                }
            }

            values[index] = value;
        }

        if (IsBatched())
        {
            batch.Add(prepared.Bind(values));
            pending++;

            // With a limit of 100, the 100th queued row triggers execution; any smaller remainder
            // waits for SetEnabled(false).
            if (pending == batchSize)
            {
                ExecuteBatch();
            }
        }
        else
        {
            ExecuteSingle(values);
        }
    }

    /// <summary>
    /// Only a false argument in batch mode has an effect, and it sends whatever is still queued.
    /// </summary>
    public void SetEnabled(bool enabled)
    {
        if (IsBatched())
        {
            if (!enabled)
            {
                if (pending > 0)
                {
                    // Not full batch is residual.
                    ExecuteBatch();
                }
            }
        }
    }

    /// <summary>
    /// Joins the quoted target name, the comma-separated quoted handler names and one '?' per
    /// handler using fixed embedded fragments; two handlers give two quoted names and '?,?'.
    /// </summary>
    private string BuildInsertStatement()
    {
        System.Text.StringBuilder columns = new();
        System.Text.StringBuilder markers = new();

        foreach (ItemValue item in Target().GetHandlers())
        {
            if (columns.Length != 0)
            {
                columns.Append(',');
                markers.Append(',');
            }

            columns.Append(CqlText.QuoteString(item.GetName()));
            markers.Append('?');
        }

        return $"{EmbeddedStringTable.GetString(1324722415)}{CqlText.QuoteString(Target().GetName())}{EmbeddedStringTable.GetString(1324678341)}{columns}{EmbeddedStringTable.GetString(1324722368)}{markers}{EmbeddedStringTable.GetString(1324673698)}";
    }

    private void ExecuteSingle(object[] values)
    {
        Cassandra.BoundStatement statement;
        int current;
        try
        {
            statement = prepared.Bind(values);
            session.GetSessionHandle().Execute(statement);
            current = GetCount();
            SetSucceeded(current + 1);
        }
        catch
        {
            // A failed row adds one to the failed count, and the exception is rethrown to the
            // caller.
            current = GetIndex();
            SetFailed(current + 1);
            throw;
        }
    }

    private void ExecuteBatch()
    {
        // pending is cleared before execution, so a failure does not leave the rows counted as
        // queued, and the finally block starts a fresh batch either way. The whole batch counts as
        // succeeded or as failed together.
        int executed = pending;
        pending = 0;
        try
        {
            try
            {
                session.GetSessionHandle().Execute(batch);
            }
            finally
            {
                batch = new();
            }
            SetSucceeded(GetCount() + executed);
        }
        catch
        {
            SetFailed(GetIndex() + executed);
            throw;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int GetCount() => succeeded;
    private void SetSucceeded(int value) => succeeded = value;
    [System.Runtime.CompilerServices.SpecialName]
    public int GetIndex() => failed;
    private void SetFailed(int value) => failed = value;
    [System.Runtime.CompilerServices.SpecialName]
    public int GetTotal() => GetCount() + GetIndex();
    internal ClientOptions Target() => options;
    private bool IsBatched() => batchSize > 1;
}
