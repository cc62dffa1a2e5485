/// <summary>
/// Callback with a text string and a visiblecontent boolean flag.
/// </summary>
internal delegate void ProgressCallback(string text, bool visiblecontent);
