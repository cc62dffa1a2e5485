/// <summary>
/// OpenByName takes no argument, while Rename and Open each take an IProjectItem.
/// </summary>
internal interface IUndoable {
	void OpenByName();

	void Rename(IProjectItem p0);

	void Open(IProjectItem p0);
}
