/// <summary>
/// String callback, subscribed through IViewModel's AddFolderChanged and RemoveFolderChanged.
/// </summary>
internal delegate void NameNotifier(string p0);
