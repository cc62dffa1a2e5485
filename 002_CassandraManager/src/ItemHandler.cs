/// <summary>
/// Callback carrying a string, oszlopnev, and a 64-bit leptek value.
/// </summary>
internal delegate void ItemHandler(string oszlopnev, long leptek);
