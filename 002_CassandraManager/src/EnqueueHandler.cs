/// <summary>
/// Callback that receives one Token per invocation and returns nothing.
/// </summary>
internal delegate void EnqueueHandler(Token token);
