/// <summary>
/// Callback that delivers one string named selecteddatabase to subscribers.
/// </summary>
internal delegate void ProgressHandler(string selecteddatabase);
