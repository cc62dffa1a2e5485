/// <summary>
/// Callback type that receives one boolean and returns nothing.
/// </summary>
internal delegate void BoolNotifier(bool p0);
