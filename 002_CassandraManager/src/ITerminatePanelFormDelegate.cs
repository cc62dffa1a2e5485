/// <summary>
/// Parameterless delegate with a void return.
/// </summary>
internal delegate void Starter();
