/*
 * Drives one write run: WriteAll resets the count and stop flag, calls OnOpen, passes each
 * document to OnWrite, and lets registered handlers end the run after any document. Once the loop
 * is entered, OnClose runs whether the run ends normally, by a stop or by an exception. Handlers
 * are added and removed with an atomic compare-and-swap retry loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using MongoDB.Bson;

/// <summary>
/// Writes a sequence of documents and lets handlers stop the run.
/// </summary>
internal abstract class SyncHost
{
    private RecordHandler recordHandler;
    private volatile bool stopRequested;
    private int writtenCount;

    protected abstract void OnOpen();

    protected abstract void OnClose();

    protected abstract void OnWrite(BsonDocument document);

    protected SyncHost()
    {
    }

    public void WriteAll(IEnumerable<BsonDocument> documents)
    {
        writtenCount = 0;
        stopRequested = false;
        // OnOpen sits outside the try, so if it throws, OnClose is not called.
        OnOpen();
        try
        {
            foreach (BsonDocument document in documents)
            {
                OnWrite(document);
                // The count includes the document on which a stop is requested, since it rises
                // before the stop check.
                writtenCount++;
                if (recordHandler != null)
                {
                    bool stop;
                    // With several handlers combined, each one writes the same out variable, so
                    // the last handler's answer decides.
                    recordHandler.Invoke(document, out stop);
                    if (stop)
                    {
                        stopRequested = true;
                    }
                }
                // stopRequested is volatile and reset at the start of each run, so a stop requested
                // from another thread ends only the current run.
                if (stopRequested)
                {
                    return;
                }
            }
        }
        finally
        {
            OnClose();
        }
    }

    /// <summary>
    /// Takes effect once the document being written is finished.
    /// </summary>
    public void RequestStop()
    {
        stopRequested = true;
    }

    public void AddHandler(RecordHandler handler)
    {
        // Retries until no other thread replaced the delegate between the read and the swap, so
        // concurrent adds are not lost.
        RecordHandler current = recordHandler;
        RecordHandler previous;
        do
        {
            previous = current;
            RecordHandler combined = (RecordHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref recordHandler, combined, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    public void RemoveHandler(RecordHandler handler)
    {
        RecordHandler current = recordHandler;
        RecordHandler previous;
        do
        {
            previous = current;
            RecordHandler remaining = (RecordHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref recordHandler, remaining, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    protected int GetWrittenCount()
    {
        return writtenCount;
    }
}
