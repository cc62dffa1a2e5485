/// <summary>
/// Entity that can show a message string and exposes one INodeSource handler.
/// </summary>
internal interface INamedSource2 : IEntityBase {
	void ShowMessage(string p0);

	INodeSource Handler();
}
