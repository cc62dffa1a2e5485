/// <summary>
/// Void delegate with no parameters and no return value.
/// </summary>
internal delegate void Resolver();
