/// <summary>
/// Callback that hands a single string, toolbeallitas, to its subscriber.
/// </summary>
internal delegate void Annotation(string toolbeallitas);
