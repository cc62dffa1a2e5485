/// <summary>
/// Runs a command on a grid row record, optionally with a batch processor.
/// </summary>
internal interface LinkCommandSink
{
	void Execute(IGridRowRecord record);
	void ExecuteWith(IGridRowRecord record, IBatchProcessor processor);
}
