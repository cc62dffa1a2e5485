using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Cassandra;

/// <summary>
/// Copies rows from a source session to a target session through a bounded queue drained by several
/// parallel workers.
/// </summary>
internal sealed class RowPipeline
{
    private CopyProgressSink progressHandler;
    private readonly SessionNode sourceNode;
    private readonly SessionNode targetNode;
    private Task[] workers;
    private ConcurrentQueue<Row> queue;
    private volatile bool aborted;
    private volatile bool producerDone;
    private volatile int processedCount;
    private int workerCount = 4;
    private int prefetchCount = 1;
    private readonly ManualResetEvent rowsAvailable = new ManualResetEvent(initialState: false);
    private readonly AutoResetEvent spaceAvailable = new AutoResetEvent(initialState: false);

    internal RowPipeline(IDocumentModel source, IDocumentModel target)
    {
        sourceNode = (source as SessionNode) ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324723471));
        targetNode = (target as SessionNode) ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324723960));
    }

    /// <summary>
    /// Returns the number of rows handed to workers, or 0 when the source yields no rows; any
    /// exception sets the abort flag so workers stop, then propagates.
    /// </summary>
    internal long StreamRows(ClientOptions options, string targetTable, CancellationToken token)
    {
        RowSet rowSet = ReadSourceRows(options);
        processedCount = 0;
        aborted = false;
        // A fresh queue and reset events per call let the same pipeline run more than one copy.
        queue = new ConcurrentQueue<Row>();
        rowsAvailable.Reset();
        spaceAvailable.Reset();
        try
        {
            IEnumerator<Row> enumerator = rowSet.GetEnumerator();
            try
            {
                // Workers are only started once there is at least one row, so an empty source
                // starts no tasks.
                if (!enumerator.MoveNext())
                {
                    return 0L;
                }
                producerDone = false;
                StartWorkers(options, targetTable);
                Row row = enumerator.Current;
                while (row != null)
                {
                    token.ThrowIfCancellationRequested();
                    // The queue is capped at 1000 rows; the producer waits up to 10 ms for a
                    // dequeue signal, then rechecks rather than blocking for good.
                    if (queue.Count >= 1000)
                    {
                        spaceAvailable.WaitOne(10);
                    }
                    if (queue.Count < 1000)
                    {
                        queue.Enqueue(row);
                        // The next row is fetched only after the current one is queued, so a full
                        // queue retries the same row on the next pass.
                        row = (enumerator.MoveNext() ? enumerator.Current : null);
                    }
                    Task[] running = workers;
                    foreach (Task task in running)
                    {
                        // A faulted worker stops the producer at once instead of filling the queue
                        // for tasks that will never drain it.
                        if (task.Exception != null)
                        {
                            throw task.Exception;
                        }
                    }
                    rowsAvailable.Set();
                }
                // Must be set only after the last enqueue; workers treat an empty queue plus this
                // flag as the end of input.
                producerDone = true;
                Task.WaitAll(workers);
            }
            finally
            {
                enumerator?.Dispose();
            }
        }
        catch
        {
            aborted = true;
            throw;
        }
        return processedCount;
    }

    /// <summary>
    /// Any counter column switches the whole copy to an update statement, since counter tables do
    /// not accept inserts.
    /// </summary>
    private void StartWorkers(ClientOptions options, string targetTable)
    {
        workers = new Task[GetWorkerCount()];
        bool hasCounter = options.GetHandlers().Where(delegate (ItemValue column)
        {
            return column.GetItems().IsCounter();
        }).FirstOrDefault() != null;
        // positions maps each source column index to its bind marker index in the generated
        // statement.
        int[] positions = new int[options.GetHandlers().GetCount()];
        string statement = ((!hasCounter) ? BuildInsertStatement(options, targetTable, positions) : BuildUpdateStatement(options, targetTable, positions));
        for (int i = 0; i < GetWorkerCount(); i++)
        {
            PreparedBatchRunner runner = new PreparedBatchRunner(targetNode.GetSessionHandle(), statement, positions);
            runner.SetSink(new RowProducer(NextRow));
            runner.SetSource(new FetchDoneHandler(DetachWorker));
            PreparedBatchRunner started = runner;
            workers[i] = started.RunAsync();
        }
    }

    /// <summary>
    /// Non-key columns go into the assignment list first and key columns into the condition list
    /// after, so positions follow that order; with key columns k and non-keys a, b, a and b get 0
    /// and 1 and k gets 2.
    /// </summary>
    private string BuildUpdateStatement(ClientOptions options, string targetTable, int[] positions)
    {
        int num = 0;
        StringBuilder stringBuilder = new StringBuilder();
        IList<string> keys = options.GetFilters().GetNames();
        for (int i = 0; i < options.GetHandlers().GetCount(); i++)
        {
            ItemValue column = options.GetHandlers()[i];
            if (keys.IndexOf(column.GetName()) == -1)
            {
                string text = CqlText.QuoteString(column.GetName());
                if (stringBuilder.Length != 0)
                {
                    stringBuilder.Append(',');
                }
                if (column.GetItems().IsCounter())
                {
                    stringBuilder.Append(text + EmbeddedStringTable.GetString(1324723941) + text + EmbeddedStringTable.GetString(1324723951));
                }
                else
                {
                    stringBuilder.Append(text + EmbeddedStringTable.GetString(1324723928));
                }
                positions[i] = num;
                num++;
            }
        }
        StringBuilder stringBuilder2 = new StringBuilder();
        for (int j = 0; j < options.GetHandlers().GetCount(); j++)
        {
            ItemValue keyColumn = options.GetHandlers()[j];
            if (keys.IndexOf(keyColumn.GetName()) != -1)
            {
                if (stringBuilder2.Length != 0)
                {
                    stringBuilder2.Append(EmbeddedStringTable.GetString(1324723909));
                }
                stringBuilder2.Append(CqlText.QuoteString(keyColumn.GetName()) + EmbeddedStringTable.GetString(1324723928));
                positions[j] = num;
                num++;
            }
        }
        return $"{EmbeddedStringTable.GetString(1324723889)}{CqlText.QuoteString(targetTable)}{EmbeddedStringTable.GetString(1324723903)}{stringBuilder}{EmbeddedStringTable.GetString(1324723883)}{stringBuilder2}";
    }

    /// <summary>
    /// Clears a finished worker's callbacks so it holds no reference back to this pipeline.
    /// </summary>
    private void DetachWorker(WorkerBase worker)
    {
        worker.SetSource(null);
        worker.SetSink(null);
    }

    /// <summary>
    /// Returns null when the copy is aborted, or when the producer is done and the queue is empty;
    /// null ends the worker.
    /// </summary>
    private Row NextRow()
    {
        while (!aborted)
        {
            if (queue.TryDequeue(out var result))
            {
                // Signals the producer that space has freed up below the 1000-row cap.
                spaceAvailable.Set();
                int count = Interlocked.Increment(ref processedCount);
                progressHandler?.Invoke(count);
                return result;
            }
            if (producerDone)
            {
                break;
            }
            // Reset before waiting so a worker sleeps until the producer enqueues again, at most
            // 10 ms.
            rowsAvailable.Reset();
            rowsAvailable.WaitOne(10);
        }
        return null;
    }

    private RowSet ReadSourceRows(ClientOptions options)
    {
        StringBuilder stringBuilder = new StringBuilder();
        foreach (ItemValue item in options.GetHandlers())
        {
            if (stringBuilder.Length != 0)
            {
                stringBuilder.Append(',');
            }
            stringBuilder.Append(CqlText.QuoteString(item.GetName()));
        }
        string cql = $"{EmbeddedStringTable.GetString(1324723865)}{stringBuilder}{EmbeddedStringTable.GetString(1324723847)}{CqlText.QuoteString(options.GetName())}";
        return sourceNode.GetSessionHandle().Execute(cql);
    }

    /// <summary>
    /// Bind markers follow column order one to one, so each position equals its column index.
    /// </summary>
    private string BuildInsertStatement(ClientOptions options, string targetTable, int[] positions)
    {
        StringBuilder stringBuilder = new StringBuilder();
        StringBuilder stringBuilder2 = new StringBuilder();
        for (int i = 0; i < options.GetHandlers().GetCount(); i++)
        {
            if (stringBuilder.Length != 0)
            {
                stringBuilder.Append(',');
            }
            stringBuilder.Append(CqlText.QuoteString(options.GetHandlers()[i].GetName()));
            if (stringBuilder2.Length != 0)
            {
                stringBuilder2.Append(',');
            }
            stringBuilder2.Append('?');
            positions[i] = i;
        }
        return $"{EmbeddedStringTable.GetString(1324722415)}{CqlText.QuoteString(targetTable)}{EmbeddedStringTable.GetString(1324678341)}{stringBuilder}{EmbeddedStringTable.GetString(1324722368)}{stringBuilder2}{EmbeddedStringTable.GetString(1324673698)}";
    }

    internal int GetWorkerCount()
    {
        return workerCount;
    }

    internal void SetWorkerCount(int count)
    {
        workerCount = count;
    }

    internal int GetPrefetchCount()
    {
        return prefetchCount;
    }

    internal void SetPrefetchCount(int count)
    {
        prefetchCount = count;
    }

    /// <summary>
    /// Lock-free add: retries the combine until no other thread swapped the delegate in between.
    /// </summary>
    internal void AddProgressHandler(CopyProgressSink handler)
    {
        CopyProgressSink current = progressHandler;
        CopyProgressSink previous;
        do
        {
            previous = current;
            CopyProgressSink value = (CopyProgressSink)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref progressHandler, value, previous);
        }
        while (current != previous);
    }

    internal void RemoveProgressHandler(CopyProgressSink handler)
    {
        CopyProgressSink current = progressHandler;
        CopyProgressSink previous;
        do
        {
            previous = current;
            CopyProgressSink value = (CopyProgressSink)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref progressHandler, value, previous);
        }
        while (current != previous);
    }
}
