/// <summary>
/// Named observable text holding a string array and a change callback. The constructors copy the
/// given sequence into a new array, which is empty by default. SetValues stores the passed array as
/// is and invokes the callback if one is set, and GetValues returns the stored array itself.
/// ResetState clears the callback after the base reset. Handlers are added and removed with a
/// compare-exchange loop that retries whenever another thread swapped the delegate in between, the
/// same pattern C# uses for field-like events.
/// </summary>
internal sealed class ValueSource : ObservableText
{
    private PingHandler2 changedHandler;

    private string[] values;

    public ValueSource(string name, System.Collections.Generic.IEnumerable<string> items) : base(name)
    {
        values = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(items, delegate (string value)
        {
            return value;
        }));
    }

    public ValueSource(string name) : this(name, new string[0])
    {
    }

    public override void ResetState()
    {
        base.ResetState();
        changedHandler = null;
    }

    public string[] GetValues()
    {
        return values;
    }

    public void SetValues(string[] newValues)
    {
        values = newValues;
        changedHandler?.Invoke();
    }

    public void AddChangedHandler(PingHandler2 handler)
    {
        PingHandler2 current = changedHandler;
        PingHandler2 previous;
        do
        {
            previous = current;
            PingHandler2 combined = (PingHandler2)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref changedHandler, combined, previous);
        } while (current != previous);
    }

    public void RemoveChangedHandler(PingHandler2 handler)
    {
        PingHandler2 current = changedHandler;
        PingHandler2 previous;
        do
        {
            previous = current;
            PingHandler2 remaining = (PingHandler2)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref changedHandler, remaining, previous);
        } while (current != previous);
    }
}
