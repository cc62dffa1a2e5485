/// <summary>
/// Exposes an OpenFileDialog through IStringSetting: value is the initial directory, display name
/// the default extension and description the filter.
/// </summary>
internal sealed class StringSetting : IStringSetting
{
	private readonly System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();

	public string GetValue()
	{
		return this.dialog.InitialDirectory;
	}

	public void SetValue(string value)
	{
		this.dialog.InitialDirectory = value;
	}

	public string GetDisplayName()
	{
		return this.dialog.DefaultExt;
	}

	public void SetDisplayName(string value)
	{
		this.dialog.DefaultExt = value;
	}

	public string GetDescription()
	{
		return this.dialog.Filter;
	}

	public void SetDescription(string value)
	{
		this.dialog.Filter = HiddenText.ToFilter(value);
	}

	/// <summary>
	/// Pre-fills the file name and writes back the chosen one only when the user confirms with OK.
	/// </summary>
	public bool TryValidate(ref string path)
	{
		this.dialog.FileName = path;
		if (this.dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
		{
			return false;
		}
		path = this.dialog.FileName;
		return true;
	}
}
