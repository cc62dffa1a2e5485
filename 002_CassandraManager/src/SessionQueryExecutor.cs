/*
 * Runs a token's text as a statement on a Cassandra session and wraps the outcome in a NamedFlag.
 * On success the flag holds the server warnings, one per line, with false. On failure it holds the
 * exception message with true. Registered callbacks run before each statement, and they are added
 * and removed lock-free.
 */
using Cassandra;
using ISession = Cassandra.ISession;

internal sealed class SessionQueryExecutor : LineValidator
{
    /// <summary>
    /// Multicast delegate that is changed only through the compare-and-swap loops below, so
    /// concurrent add and remove calls don't drop each other's handlers.
    /// </summary>
    private ExitHandler executeCommandEvent;
    private readonly ISession session;

    public SessionQueryExecutor(ISession session)
    {
        this.session = session ?? throw new System.ArgumentNullException(nameof(session));
    }

    public NamedFlag LoadAsync(Token execution, System.Threading.CancellationToken cancellationToken)
    {
        // The callbacks fire before the statement is sent, not after it completes.
        executeCommandEvent?.Invoke();
        var resultMessages = new System.Text.StringBuilder();

        try
        {
            // The call blocks until the session returns. Any exception is caught and turned into
            // an error flag instead of being rethrown.
            var executionResult = session.Execute(execution.GetText());
            if (executionResult?.Info?.Warnings != null)
            {
                foreach (var message in executionResult?.Info?.Warnings)
                {
                    resultMessages.AppendLine(message);
                }
            }
        }
        catch (System.Exception exception)
        {
            return new NamedFlag(exception.Message, true);
        }

        // When there are no warnings the text is empty and the flag is false.
        return new NamedFlag(resultMessages.ToString(), false);
    }

    internal void AddCompletionCallback(ExitHandler value)
    {
        ExitHandler eventHandler = this.executeCommandEvent;
        ExitHandler comparand;
        do
        {
            comparand = eventHandler;
            ExitHandler value2 = (ExitHandler)System.Delegate.Combine(comparand, value);
            // CompareExchange stores value2 only if the field still holds comparand. Otherwise it
            // returns the newer delegate, and the loop combines onto that one and tries again.
            eventHandler = System.Threading.Interlocked.CompareExchange(ref this.executeCommandEvent, value2, comparand);
        }
        while (eventHandler != comparand);
    }

    internal void RemoveCompletionCallback(ExitHandler value)
    {
        ExitHandler eventHandler = this.executeCommandEvent;
        ExitHandler comparand;
        do
        {
            comparand = eventHandler;
            ExitHandler value2 = (ExitHandler)System.Delegate.Remove(comparand, value);
            eventHandler = System.Threading.Interlocked.CompareExchange(ref this.executeCommandEvent, value2, comparand);
        }
        while (eventHandler != comparand);
    }
}
