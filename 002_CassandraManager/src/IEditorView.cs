/// <summary>
/// Entity that can navigate to a target given as a string.
/// </summary>
internal interface IEditorView : IEntityBase
{
	void Navigate(string target);
}
