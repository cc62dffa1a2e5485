/// <summary>
/// String callback, subscribed through ISessionContext's AddTextChanged and RemoveTextChanged.
/// </summary>
internal delegate void StringHandler(string p0);
