/// <summary>
/// Callback that passes a WorkerBase instance to its subscriber.
/// </summary>
internal delegate void FetchDoneHandler(WorkerBase functionpban);
