/// <summary>
/// Callback passing a string and a 64-bit value, oszlopnev and ujertek.
/// </summary>
internal delegate void ByteProgressHandler(string oszlopnev, long ujertek);
