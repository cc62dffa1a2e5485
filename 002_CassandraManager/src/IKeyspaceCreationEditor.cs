/// <summary>
/// Callback type with no arguments and a void return.
/// </summary>
internal delegate void Trigger();
