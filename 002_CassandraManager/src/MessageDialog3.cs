/// <summary>
/// Passes a fixed guidance text, a title and a true flag to the AutocompleteEntry base constructor,
/// with no other behaviour of its own.
/// </summary>
internal sealed class MessageDialog3 : AutocompleteEntry
{
	internal MessageDialog3()
		: base("To test the new / changed / to-be-dropped \".sql\" scripts, consider it a SQL test case, so open a \"Test Case New / Changed SQL Scripts\" and test it as such.", "New / Changed / To-be-Dropped SQL Scripts", true)
	{
	}
}
