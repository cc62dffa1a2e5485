/// <summary>
/// Callback type that takes a single TextPair and returns nothing.
/// </summary>
internal delegate void ItemDelegate(TextPair p0);
