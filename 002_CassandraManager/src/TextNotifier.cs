/// <summary>
/// Callback type that takes one string and returns nothing.
/// </summary>
internal delegate void TextNotifier(string p0);
