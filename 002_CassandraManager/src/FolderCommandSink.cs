/// <summary>
/// Runs a command on a FileItem, optionally with a record view.
/// </summary>
internal interface FolderCommandSink
{
	void Execute(FileItem item);
	void ExecuteWith(FileItem item, IRecordView view);
}
