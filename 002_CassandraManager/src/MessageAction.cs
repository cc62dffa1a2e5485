/// <summary>
/// Callback that passes a single string named editorstringtype.
/// </summary>
internal delegate void MessageAction(string editorstringtype);
