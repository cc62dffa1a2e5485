/// <summary>
/// Returns whether two names match and can rewrite usedsaij through ref.
/// </summary>
internal interface InputService
{
	bool TryMatch(string sajtname, string tablanev, ref string usedsaij, bool lististable);
}
