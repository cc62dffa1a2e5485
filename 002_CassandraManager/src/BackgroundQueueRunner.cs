/*
 * Runs a chain of BatchProcessor items one after another on a thread-pool task, starting from the
 * processor given to Start. After each item, whether it finished or threw, the item-requested
 * handlers are asked for the next processor. A null answer, or no handlers at all, ends the chain.
 * Callers can read the current item and the last item's exception from fields while the task runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

internal sealed class BackgroundQueueRunner
{
    private Exception failure;

    private BatchProcessor currentItem;

    private ResolveHandler itemRequested;

    public BackgroundQueueRunner()
    {
    }

    internal void Start(BatchProcessor processor, CancellationToken token)
    {
        CancellationToken cancellationToken = token;
        // The first item is stored before the task is queued, so CurrentItem is already non-null
        // when Start returns. If the token is already cancelled, Task.Run does not start the
        // delegate, and the item stays set.
        this.SetCurrentItem(processor ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324726534)));
        Task.Run(delegate()
        {
            while (this.CurrentItem() != null)
            {
                // Cleared for each item, so Failure only describes the most recently finished
                // item.
                this.SetFailure(null);
                try
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    this.CurrentItem().Execute(cancellationToken);
                }
                catch (Exception ex)
                {
                    // Any exception, including the cancellation thrown above, is kept rather than
                    // rethrown, and the loop still asks for a next item.
                    this.SetFailure(ex);
                }
                BatchProcessor next = null;
                if (this.itemRequested != null)
                {
                    // With several handlers combined, each one writes the same out variable, so
                    // the last handler invoked decides the next item.
                    this.itemRequested(this, out next);
                }
                this.SetCurrentItem(next);
            }
        }, cancellationToken);
    }

    internal Exception Failure()
    {
        return this.failure;
    }

    private void SetFailure(Exception exception)
    {
        this.failure = exception;
    }

    internal BatchProcessor CurrentItem()
    {
        return this.currentItem;
    }

    private void SetCurrentItem(BatchProcessor processor)
    {
        this.currentItem = processor;
    }

    internal void AddItemRequested(ResolveHandler handler)
    {
        // Lock-free add: the combine is retried until no other thread has replaced the delegate
        // between the read and the swap.
        ResolveHandler current = this.itemRequested;
        ResolveHandler original;
        do
        {
            original = current;
            ResolveHandler value = (ResolveHandler)System.Delegate.Combine(original, handler);
            current = System.Threading.Interlocked.CompareExchange<ResolveHandler>(ref this.itemRequested, value, original);
        }
        while (current != original);
    }

    internal void RemoveItemRequested(ResolveHandler handler)
    {
        ResolveHandler current = this.itemRequested;
        ResolveHandler original;
        do
        {
            original = current;
            ResolveHandler value = (ResolveHandler)System.Delegate.Remove(original, handler);
            current = System.Threading.Interlocked.CompareExchange<ResolveHandler>(ref this.itemRequested, value, original);
        }
        while (current != original);
    }
}
