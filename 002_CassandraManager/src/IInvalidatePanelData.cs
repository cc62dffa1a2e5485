/// <summary>
/// String callback, subscribed through IProjectEditor's AddPathChanged and RemovePathChanged.
/// </summary>
internal delegate void PathNotifier(string p0);
