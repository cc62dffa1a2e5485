/// <summary>
/// Callback type that receives one boolean and returns nothing.
/// </summary>
internal delegate void FlagHandler(bool p0);
