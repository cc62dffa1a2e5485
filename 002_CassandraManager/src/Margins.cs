/// <summary>
/// The four 32-bit words A, B, C and D of an MD5 state.
/// </summary>
internal struct Margins {
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
