/// <summary>
/// Callback that passes one string, named panel, to subscribers.
/// </summary>
internal delegate void FileOpenedHandler(string panel);
