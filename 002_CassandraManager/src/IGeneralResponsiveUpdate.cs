/// <summary>
/// Delegate type with neither parameters nor a result.
/// </summary>
internal delegate void ResetHandler();
