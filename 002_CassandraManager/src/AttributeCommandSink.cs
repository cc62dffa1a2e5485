/// <summary>
/// Runs a command on a context item, optionally with a result model.
/// </summary>
internal interface AttributeCommandSink
{
	void Execute(IContextItem item);
	void ExecuteWith(IContextItem item, ResultModel model);
}
