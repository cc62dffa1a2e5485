/*
 * Binds a code editor, and optionally its caption label, to a string value store. Edits reach
 * subscribers through the editor's text-change listener. Assign writes text with that notification
 * suppressed, so only changes made outside Assign are reported. The active state maps to the
 * editor's read-only flag, and the enabled and visible states are mirrored onto the label when one
 * is given.
 */
using System;
using System.Threading;
using DevExpress.XtraEditors;

internal sealed class TextEditorAdapter : ControlAdapter, ControlBinding, IValueStore<string>, IObservableSource
{
    private QueryCallback<string> _valueChanged;
    private readonly CodeEditor _editor;
    private readonly LabelControl _label;
    /// <summary>
    /// A counter rather than a flag, so nested Assign calls stay suppressed until the outermost one
    /// returns.
    /// </summary>
    private int _suppressDepth;

    public TextEditorAdapter(CodeEditor editor, LabelControl label = null) : base(editor.GetEditor())
    {
        if (editor is null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324633057));

        _editor = editor;
        _label = label;
        _editor.AddTextChangeListener(new FileHandler(sender =>
        {
            if (_suppressDepth == 0)
                _valueChanged?.Invoke(this);
        }));
    }

    public override void Apply()
    {
        _editor.Focus();
        base.Apply();
    }

    protected override void SetControlEnabled(bool enabled)
    {
        base.SetControlEnabled(enabled);
        if (_label is not null)
            _label.Enabled = enabled;
    }

    protected override void SetControlVisible(bool visible)
    {
        base.SetControlVisible(visible);
        if (_label is not null)
            _label.Visible = visible;
    }

    protected override bool GetActiveCore()
    {
        return _editor.GetEditor().ReadOnly;
    }

    protected override void SetActiveCore(bool active)
    {
        _editor.GetEditor().ReadOnly = active;
    }

    /// <summary>
    /// Only selects all the text; the content itself is left in place.
    /// </summary>
    public void ClearValue()
    {
        _editor.GetEditor().SelectAll();
    }

    public string Current()
    {
        return _editor.GetText();
    }

    /// <summary>
    /// Skips SetText when the text already matches. The finally block restores the counter even if
    /// SetText throws, so later edits still notify.
    /// </summary>
    public void Assign(string value)
    {
        _suppressDepth++;
        try
        {
            if (_editor.GetText() != value)
                _editor.SetText(value);
        }
        finally
        {
            _suppressDepth--;
        }
    }

    /// <summary>
    /// Same compare-and-swap loop as the other handler lists: it retries with the newer list until
    /// the swap finds the snapshot it combined from.
    /// </summary>
    public void Subscribe(QueryCallback<string> handler)
    {
        QueryCallback<string> current = _valueChanged;
        QueryCallback<string> previous;
        do
        {
            previous = current;
            var combined = (QueryCallback<string>)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref _valueChanged, combined, previous);
        }
        while (!ReferenceEquals(current, previous));
    }

    public void Unsubscribe(QueryCallback<string> handler)
    {
        QueryCallback<string> current = _valueChanged;
        QueryCallback<string> previous;
        do
        {
            previous = current;
            var remaining = (QueryCallback<string>)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref _valueChanged, remaining, previous);
        }
        while (!ReferenceEquals(current, previous));
    }
}
