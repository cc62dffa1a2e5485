/// <summary>
/// Optional value slot that can test for presence, read the value as an object, or clear it.
/// </summary>
internal interface IValueHolder
{
	bool HasValue();
	object GetValue();
	void ClearValue();
}
