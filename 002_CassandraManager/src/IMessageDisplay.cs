/// <summary>
/// Shows a message in a dialog.
/// </summary>
internal interface IMessageDisplay {
}
