/// <summary>
/// Callback carrying a text value and an isenable flag together.
/// </summary>
internal delegate void CompletedHandler(string text, bool isenable);
