/*
 * Clipboard copy action that holds a message string. When its state model's stop callback fires,
 * it copies whatever message is set at that moment to the clipboard.
 */
using System.Windows.Forms;

internal sealed class CopyTextAction : ActionBase2, IStatusHost, IViewBase
{
    private string _text;
    private readonly StateModel _state;

    public CopyTextAction()
    {
        _state = new StateModel(new StopHandler(() => Clipboard.SetText(GetMessage())));
    }

    /// <summary>
    /// Stores the text before showing, so anything triggered by Show already sees the new message.
    /// </summary>
    public void SetMessage(string text)
    {
        SetText(text);
        Show();
    }

    public override void Hide()
    {
        Close();
    }

    protected override bool CanRun()
    {
        return true;
    }

    public string GetMessage()
    {
        return _text;
    }

    private void SetText(string text)
    {
        _text = text;
    }

    public StateModel GetState()
    {
        return _state;
    }
}
