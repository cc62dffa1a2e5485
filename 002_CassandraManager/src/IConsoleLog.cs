/// <summary>
/// Callback type that receives one integer and returns nothing.
/// </summary>
internal delegate void IndexHandler(int p0);
