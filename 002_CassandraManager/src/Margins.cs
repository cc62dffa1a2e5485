/// <summary>
/// Four unsigned edge sizes; none can be negative.
/// </summary>
internal struct Margins {
	public uint Left;
	public uint Right;
	public uint Top;
	public uint Bottom;
}
