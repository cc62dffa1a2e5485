/// <summary>
/// An option that is saved to and restored from a property bag.
/// </summary>
internal abstract class PersistedOptionBase : IPageSink
{
	/// <summary>
	/// The constructor starts every option disabled and in Automatic mode; Accept and Notify store
	/// and restore both values under the same two keys.
	/// </summary>
	private bool _enabled;
	private SettingMode _mode;

	protected PersistedOptionBase()
	{
		SetEnabled(false);
		SetMode(SettingMode.Automatic);
	}

	/// <summary>
	/// Mode is stored as a single flag that is true only for Automatic, so any other SettingMode
	/// reads back as Manual.
	/// </summary>
	public virtual void Accept(IPropertyBag bag)
	{
		bag.SetBool(EmbeddedStringTable.GetString(1324664378), IsEnabled());
		bag.SetBool(EmbeddedStringTable.GetString(1324664338), GetMode() == SettingMode.Automatic);
	}

	public virtual void Notify(IValueParser parser, int version)
	{
		SetEnabled(parser.GetFlag(EmbeddedStringTable.GetString(1324664378), false));
		// A missing flag falls back to false, so an absent mode entry yields Manual, even though a
		// new instance starts as Automatic.
		var automatic = parser.GetFlag(EmbeddedStringTable.GetString(1324664338), false);
		SetMode(automatic ? SettingMode.Automatic : SettingMode.Manual);
	}

	public bool IsEnabled()
	{
		return _enabled;
	}

	public void SetEnabled(bool value)
	{
		_enabled = value;
	}

	public SettingMode GetMode()
	{
		return _mode;
	}

	public void SetMode(SettingMode value)
	{
		_mode = value;
	}
}
