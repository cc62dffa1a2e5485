/*
 * Runs a BlockParser over a file path on a thread-pool task and forwards each parsed token to the
 * subscribed handlers, checking the caller's cancellation token before each one. Handlers are
 * added and removed without locks, and IsExporting reports whether the last started task is still
 * running.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

internal sealed class AsyncExporter : IAsyncExporter
{
    private EnqueueHandler exportHandler;

    private Task task;

    private CancellationToken cancellationToken;

    public AsyncExporter()
    {
    }

    public Task ExportAsync(string path, CancellationToken token)
    {
        if (path == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324733807));
        }
        // The token is stored before the task starts so that HandleToken, running on the worker,
        // sees this call's token. Each call replaces the previous token and task.
        cancellationToken = token;
        var parser = new BlockParser();
        task = Task.Run(Run, token);
        return task;

        void Run()
        {
            parser.ParseInto(path, HandleToken);
        }
    }

    private void HandleToken(Token token)
    {
        // Throwing here unwinds out of ParseInto, so a cancel stops parsing at the next token
        // rather than at the end of the file.
        cancellationToken.ThrowIfCancellationRequested();
        exportHandler?.Invoke(token);
    }

    public bool IsExporting()
    {
        return task != null && !task.IsCompleted;
    }

    public void AddExportHandler(EnqueueHandler handler)
    {
        EnqueueHandler observed = exportHandler;
        EnqueueHandler current;
        do
        {
            current = observed;
            var combined = (EnqueueHandler)Delegate.Combine(current, handler);
            observed = Interlocked.CompareExchange(ref exportHandler, combined, current);
        }
        while (observed != current);
    }

    public void RemoveExportHandler(EnqueueHandler handler)
    {
        EnqueueHandler observed = exportHandler;
        EnqueueHandler current;
        do
        {
            current = observed;
            var remaining = (EnqueueHandler)Delegate.Remove(current, handler);
            observed = Interlocked.CompareExchange(ref exportHandler, remaining, current);
        }
        while (observed != current);
    }
}
