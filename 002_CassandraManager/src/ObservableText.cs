/*
 * Text value holder whose changed handlers are added and removed without locks and invoked on
 * request by RaiseChanged. The text constructors reject null text, and the callback form also
 * rejects a null callback before storing both; ResetState clears the base state and drops every
 * handler.
 */
using System;
using System.Threading;

internal class ObservableText : SingleValueBase2<string>
{
    private ValidationHandler changed;

    public ObservableText()
    {
        SetValue(string.Empty);
    }

    public ObservableText(string text)
    {
        if (text == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324667646));
        }

        SetValue(text);
    }

    public ObservableText(string text, Callback<string> callback)
    {
        if (text == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324667627));
        }

        if (callback == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324667604));
        }

        SetValue(text);
        SetCallback(callback);
    }

    public void RaiseChanged()
    {
        // The field is read once through the null-conditional call, so with no handlers nothing
        // runs.
        changed?.Invoke();
    }

    public override void ResetState()
    {
        base.ResetState();
        changed = null;
    }

    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(GetValue());
    }

    public void AddChangedHandler(ValidationHandler handler)
    {
        // Compare-and-swap loop: combine with the snapshot and retry if another thread changed the
        // field in between, so concurrent adds are not lost.
        ValidationHandler current = changed;
        ValidationHandler expected;
        do
        {
            expected = current;
            ValidationHandler combined = (ValidationHandler)Delegate.Combine(expected, handler);
            current = Interlocked.CompareExchange(ref changed, combined, expected);
        } while (current != expected);
    }

    public void RemoveChangedHandler(ValidationHandler handler)
    {
        ValidationHandler current = changed;
        ValidationHandler expected;
        do
        {
            expected = current;
            // Removing a handler that is not in the list leaves the delegate as it was.
            ValidationHandler remaining = (ValidationHandler)Delegate.Remove(expected, handler);
            current = Interlocked.CompareExchange(ref changed, remaining, expected);
        } while (current != expected);
    }
}
