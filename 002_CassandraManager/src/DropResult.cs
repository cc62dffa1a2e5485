/// <summary>
/// The display text found for a menu item key, and whether the key was found.
/// </summary>
public sealed class DropResult
{
	private string text;

	private bool found;

	public DropResult()
	{
	}

	public DropResult(string text, bool found)
	{
		this.text = text;
		this.found = found;
	}

	public void SetText(string value)
	{
		text = value;
	}

	public void SetFound(bool value)
	{
		found = value;
	}

	public bool IsFound()
	{
		return found;
	}
}
