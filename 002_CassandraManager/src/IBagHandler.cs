/// <summary>
/// Single-method contract that handles one grid record per call.
/// </summary>
internal interface IBagHandler {
	void Handle(IGridRecord p0);
}
