/// <summary>
/// String callback, subscribed through ISessionContext's AddNameSelected and RemoveNameSelected.
/// </summary>
internal delegate void MessageHandler3(string p0);
