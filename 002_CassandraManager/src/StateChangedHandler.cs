/// <summary>
/// Callback carrying a string and an enabled flag; ExecutionResult accepts it for status-change
/// subscriptions.
/// </summary>
internal delegate void StateChangedHandler(string tabla, bool enabled);
