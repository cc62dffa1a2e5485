/// <summary>
/// Callback that delivers a single integer value to its subscriber.
/// </summary>
internal delegate void PlaceholderHandler(int value);
