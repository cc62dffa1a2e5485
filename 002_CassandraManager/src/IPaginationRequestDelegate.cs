/// <summary>
/// Callback that receives a BackgroundQueueRunner and hands back a BatchProcessor through its out
/// parameter, which the target must assign before it returns.
/// </summary>
internal delegate void ResolveHandler(BackgroundQueueRunner p0, out BatchProcessor p1);
