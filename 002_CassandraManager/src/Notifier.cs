/// <summary>
/// Delegate type with no arguments and no result.
/// </summary>
internal delegate void Notifier();
