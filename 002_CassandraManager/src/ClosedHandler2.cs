/// <summary>
/// Void delegate that takes no arguments and returns no value.
/// </summary>
internal delegate void ClosedHandler2();
