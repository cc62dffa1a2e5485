/*
 * Reads the whole input text, hands it to an exporter that reports tokens through a callback, and
 * runs each token through a validator on one worker task. The callback enqueues tokens under a
 * shared lock, and the worker dequeues and executes them while the export is still running, then
 * drains what is left. Two events link the sides: one wakes the idle worker, the other blocks the
 * producer when the backlog grows. A continuation on the caller's synchronization context builds a
 * summary with success and failure counts, notifies subscribers and writes the summary to the
 * optional writer before closing it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

internal sealed class LineProcessor
{
    private CompletedHandler? m_completed;
    private LabelHandler2? m_lineHandler;

    /// <summary>
    /// The reader is read to its end once and closed when the worker finishes. The writer is
    /// optional and receives failure lines, non-empty responses and the final summary.
    /// </summary>
    private readonly StreamReader m_reader;
    private readonly StreamWriter? m_writer;
    private readonly bool m_stopOnFirstError;
    private readonly IAsyncExporter m_provider;
    private readonly LineValidator m_processor;

    private CancellationToken m_cancellationToken;

    private readonly Queue<Token> m_scriptQueue = new();
    /// <summary>
    /// Starts unsignaled. The producer signals it on each enqueue, so an idle worker wakes before
    /// its 50 ms timeout runs out.
    /// </summary>
    private readonly ManualResetEvent m_resetEvent = new(false);
    /// <summary>
    /// Starts signaled so the first enqueue does not block. Only the worker resets it, and only the
    /// worker or the finally block sets it again.
    /// </summary>
    private readonly ManualResetEvent m_pauseResetEvent = new(true);
    private readonly object m_lock = new();

    /// <summary>
    /// Both counts change only on the worker thread. The continuation reads them after the task has
    /// ended.
    /// </summary>
    private int m_totalCount;
    private int m_failCount;

    //-- Constructor ---------------------------------------------------------

    public LineProcessor
        (
            StreamReader reader,
            StreamWriter? writer,
            bool stopOnFirstError,
            IAsyncExporter provider,
            LineValidator processor
        )
    {
        // Reader, provider and validator are required. The writer may be null, and every write to
        // it is then skipped.
        if (reader == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324657551));
        }

        if (provider == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324657528));
        }

        if (processor == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324657509));
        }

        m_reader = reader;
        m_writer = writer;
        m_stopOnFirstError = stopOnFirstError;
        m_provider = provider;
        m_processor = processor;
    }

    //-- Methods -------------------------------------------------------------

    internal void Run(CancellationToken token)
    {
        m_cancellationToken = token;

        // Throws InvalidOperationException when the calling thread has no synchronization context,
        // so Run must be called from one, such as the UI thread.
        var taskScheduler =
            TaskScheduler.FromCurrentSynchronizationContext();

        m_totalCount = m_failCount = 0;
        var hasErrors = false;

        var task = new Task
        (
            () =>
            {
                // The handler is attached before ExportAsync starts, so tokens produced at once
                // are not lost. It is removed in the finally block.
                m_provider.AddExportHandler(QueueInScriptQueue);

                try
                {
                    var work = m_provider.ExportAsync(m_reader.ReadToEnd(), m_cancellationToken);

                    // The loop runs only while the export is unfinished. Tokens still queued when
                    // it ends are handled by the drain below.
                    while (!work.IsCompleted)
                    {
                        m_cancellationToken.ThrowIfCancellationRequested();

                        Token? req;
                        lock (m_lock)
                        {
                            if (m_scriptQueue.Count == 0)
                            {
                                req = null;
                                m_resetEvent.Reset();
                            }
                            else
                            {
                                req = m_scriptQueue.Dequeue();
                                // Backpressure is checked after each dequeue. With 1000 or more
                                // still queued, the producer blocks in QueueInScriptQueue until a
                                // later dequeue leaves 999 or fewer.
                                if (m_scriptQueue.Count >= 1000)
                                {
                                    m_pauseResetEvent.Reset();
                                }
                                else
                                {
                                    m_pauseResetEvent.Set();
                                }
                            }
                        }

                        if (req != null)
                        {
                            ExecuteCQL(req);
                        }
                        else
                        {
                            // The timeout keeps the loop checking work.IsCompleted and
                            // cancellation even when no token arrives.
                            m_resetEvent.WaitOne(50);
                        }
                    }

                    if (work.IsCanceled)
                    {
                        throw new OperationCanceledException(m_cancellationToken);
                    }

                    // This sets hasErrors only for an export failure, so the continuation can tell
                    // it apart from a failure while executing a statement.
                    hasErrors = work.Exception != null;
                    if (hasErrors)
                    {
                        throw work.Exception!;
                    }

                    lock (m_lock)
                    {
                        // Este spracujem vsetky CQL-tky v qe pomocou jedneho 
                        // pracovneho vlakna. Nebudem robit nad CQLProcessorom
                        // skutocne asynchronne.

                        while (m_scriptQueue.Count != 0)
                        {
                            m_cancellationToken.ThrowIfCancellationRequested();
                            ExecuteCQL(m_scriptQueue.Dequeue());
                        }
                    }
                }
                finally
                {
                    // Setting the pause event here releases a producer that is blocked on a full
                    // queue, so the export cannot stay stuck after the worker stops.
                    m_pauseResetEvent.Set();
                    m_provider.RemoveExportHandler(QueueInScriptQueue);
                    if (m_reader != null)
                    {
                        m_reader.Close();
                    }
                }
            },
            m_cancellationToken
        );

        task.ContinueWith
        (
            t =>
            {
                string messages;
                bool failure;
                // A cancelled token, whether seen by the worker or by the export, ends the task as
                // cancelled and is reported as a failure.
                if (t.IsCanceled)
                {
                    messages = EmbeddedStringTable.GetString(1324672637);
                    failure = true;
                }
                else
                {
                    failure = t.Exception != null;
                    if (failure)
                    {
                        messages = hasErrors ? EmbeddedStringTable.GetString(1324657652) : string.Empty;
                        // Cele to len preto aby sme z aggregate exception vytiahli textove spravy...
                        messages += AppEnvironment.GetAggregateText(t.Exception!);
                    }
                    else
                    {
                        messages = EmbeddedStringTable.GetString(1324670764);
                    }
                }

                // Successes are total minus failures. For example, 10 executed with 2 failed
                // reports 8 and 2.
                messages +=
                    $"{EmbeddedStringTable.GetString(1324657606)}{m_totalCount - m_failCount}" +
                    $"{EmbeddedStringTable.GetString(1324657555)}{m_failCount}";

                // Notifikuj klienta.
                m_completed?.Invoke(messages, failure);

                if (m_writer != null)
                {
                    m_writer.WriteLine(messages);
                    m_writer.Close();
                }
            },
            taskScheduler
        );

        task.Start();
    }

    private void QueueInScriptQueue(Token request)
    {
        // Blocks the exporter's thread while the worker has reset the pause event.
        m_pauseResetEvent.WaitOne(); // Ak zaplavim pamat, tak pockam.
        lock (m_lock)
        {
            m_scriptQueue.Enqueue(request);
            m_resetEvent.Set();
        }
    }

    private void ExecuteCQL(Token request)
    {
        // The total count rises before execution, so statements that throw still count toward the
        // total.
        ++m_totalCount;

        try
        {
            var response = m_processor.LoadAsync(request, m_cancellationToken);

            // An active response marks a failed statement. Position and length are shown plus one,
            // so position 0 prints as 1.
            if (response.IsActive())
            {
                ++m_failCount;
                var message =
                    $"{EmbeddedStringTable.GetString(1324657518)}{request.GetPosition() + 1}" +
                    $"{EmbeddedStringTable.GetString(1324665157)}{request.GetLength() + 1}" +
                    $"{EmbeddedStringTable.GetString(1324657498)}{EmbeddedStringTable.GetString(1324657461)}" +
                    $"{response.GetName()}";

                m_writer?.WriteLine(message);

                // Notifikuj klienta.
                m_lineHandler?.Invoke(message);

                if (m_stopOnFirstError)
                {
                    // Ends the run after the first failed statement. The catch below rethrows it
                    // without counting the failure twice.
                    throw new InvalidStateException();
                }
            }
            else if (response.GetName() != string.Empty)
            {
                m_writer?.WriteLine(response.GetName());
            }
        }
        catch (InvalidStateException)
        {
            throw;
        }
        catch
        {
            // Any other exception from the validator counts as a failure and propagates, which
            // ends the worker task as faulted.
            ++m_failCount;
            throw;
        }
    }

    //-- Events --------------------------------------------------------------

    internal void AddCompletedHandler(CompletedHandler value)
    {
        var prevValue = m_completed;

        CompletedHandler? expected;
        do
        {
            expected = prevValue;
            var newValue = (CompletedHandler?)Delegate.Combine(expected, value);
            prevValue = Interlocked.CompareExchange(ref m_completed, newValue, expected);
        }
        while (prevValue != expected);
    }

    internal void RemoveCompletedHandler(CompletedHandler value)
    {
        var prevValue = m_completed;

        CompletedHandler? expected;
        do
        {
            expected = prevValue;
            var newValue = (CompletedHandler?)Delegate.Remove(expected, value);
            prevValue = Interlocked.CompareExchange(ref m_completed, newValue, expected);
        }
        while (prevValue != expected);
    }

    public void AddLineHandler(LabelHandler2 value)
    {
        var prevValue = m_lineHandler;

        LabelHandler2? expected;
        do
        {
            expected = prevValue;
            var newValue = (LabelHandler2?)Delegate.Combine(expected, value);
            prevValue = Interlocked.CompareExchange(ref m_lineHandler, newValue, expected);
        }
        while (prevValue != expected);
    }

    public void RemoveLineHandler(LabelHandler2 value)
    {
        var prevValue = m_lineHandler;

        LabelHandler2? expected;
        do
        {
            expected = prevValue;
            var newValue = (LabelHandler2?)Delegate.Remove(expected, value);
            prevValue = Interlocked.CompareExchange(ref m_lineHandler, newValue, expected);
        }
        while (prevValue != expected);
    }
}
