/// <summary>
/// Parameterless, resultless delegate that callers invoke purely as a signal.
/// </summary>
internal delegate void FormatRule();
