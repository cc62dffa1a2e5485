/// <summary>
/// Delegate with no parameters and a void return.
/// </summary>
internal delegate void Pulse();
