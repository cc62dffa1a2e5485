/// <summary>
/// Callback delivering a single integer, ujErtek, to its subscriber.
/// </summary>
internal delegate void ContentChangedHandler(int ujErtek);
