/// <summary>
/// Callback that delivers a single string argument named table.
/// </summary>
internal delegate void FolderChangedHandler(string table);
