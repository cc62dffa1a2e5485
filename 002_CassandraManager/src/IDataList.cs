/// <summary>
/// Delegate with no parameters and no return value.
/// </summary>
internal delegate void Opener();
