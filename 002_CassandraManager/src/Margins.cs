/// <summary>
/// The four 32-bit MD5 chaining words.
/// </summary>
internal struct Margins {
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
