/// <summary>
/// Three parameterless operations, Reset, Save and Restore, none of which returns a value.
/// </summary>
internal interface IResettable {
	void Reset();
	void Save();
	void Restore();
}
