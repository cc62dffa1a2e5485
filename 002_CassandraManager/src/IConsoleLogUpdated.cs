/// <summary>
/// Delegate type that takes a single int and has a void return.
/// </summary>
internal delegate void IntAction(int p0);
