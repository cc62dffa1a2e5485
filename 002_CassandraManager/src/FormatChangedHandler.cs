/// <summary>
/// Callback that passes a format string to its subscriber when invoked.
/// </summary>
internal delegate void FormatChangedHandler(string format);
