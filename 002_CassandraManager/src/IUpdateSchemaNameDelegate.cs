/// <summary>
/// Callback type that takes one string and returns nothing.
/// </summary>
internal delegate void TextHandler(string p0);
