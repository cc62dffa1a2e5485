/// <summary>
/// Synchronization settings with their schema sections
/// </summary>
[Priority(2)]
internal sealed class SyncSettings : IPageSink
{
	/// <summary>
	/// Schema sections
	/// </summary>
	private ItemCollection2<SchemaDefinition> sections;

	/// <summary>
	/// Defaults to false, and Notify also falls back to false when the stored value is missing.
	/// </summary>
	private bool enabled;

	private string path;

	/// <summary>
	/// Number of rows per page
	/// </summary>
	private int pageSize;

	/// <summary>
	/// Starts true. Notify forces it to false for versions below 1 and otherwise reads it with true
	/// as the fallback.
	/// </summary>
	private bool dirty;

	/// <summary>
	/// Raised only by Configure, and only when path or page size actually changes.
	/// </summary>
	private event SaveHandler Changed;

	public SyncSettings()
	{
		this.SetSections(new ItemCollection2<SchemaDefinition>());
		this.SetPath("");
		this.SetPageSize(10);
		this.SetDirty(true);
	}

	/// <summary>
	/// Serialization method
	/// </summary>
	public void Accept(IPropertyBag helper)
	{
		this.GetSections().Accept(helper);
		helper.SetBool("wy", this.GetEnabled());
		helper.SetText("itu", this.GetPath(), false);
		helper.SetNumber("LinkFTB", this.GetPageSize(), false);
		helper.SetBool("CmdFTB", this.GetDirty());
	}

	/// <summary>
	/// Deserialization method
	/// </summary>
	public void Notify(IValueParser helper, int version)
	{
		// Missing path and page-size values keep their current values, because the getters supply
		// the fallbacks.
		this.GetSections().Notify(helper, version);
		this.SetEnabled(helper.GetFlag("wy", false));
		this.SetPath(helper.GetText("itu", this.GetPath(), false));
		this.SetPageSize(helper.GetInt("LinkFTB", this.GetPageSize()));
		if (version < 1)
		{
			this.SetDirty(false);
			return;
		}
		this.SetDirty(helper.GetFlag("CmdFTB", true));
	}

	/// <summary>
	/// Sets path and page size and raises the change notification when either differs
	/// </summary>
	public void Configure(string value, int size)
	{
		// A non-positive size becomes 10 before comparing. With path "x" and page size 10 already
		// set, Configure("x", 0) therefore changes nothing and raises no event.
		if (size <= 0)
		{
			size = 10;
		}
		if (this.GetPath() != value || this.GetPageSize() != size)
		{
			this.SetPath(value);
			this.SetPageSize(size);
			// The null-conditional call skips the event when there are no subscribers.
			this.Changed?.Invoke();
		}
	}

	internal void SetSectionValue(string oldValue, string newValue)
	{
		// Applies the rename across every section held in the collection.
		this.GetSections().RenameAll(oldValue, newValue);
	}

	public ItemCollection2<SchemaDefinition> GetSections()
	{
		return this.sections;
	}

	private void SetSections(ItemCollection2<SchemaDefinition> value)
	{
		this.sections = value;
	}

	public bool GetEnabled()
	{
		return this.enabled;
	}

	public void SetEnabled(bool value)
	{
		this.enabled = value;
	}

	public string GetPath()
	{
		return this.path;
	}

	/// <summary>
	/// Private, so the path changes only through the constructor, Notify and Configure.
	/// </summary>
	private void SetPath(string value)
	{
		this.path = value;
	}

	/// <summary>
	/// Number of rows per page
	/// </summary>
	public int GetPageSize()
	{
		return this.pageSize;
	}

	private void SetPageSize(int value)
	{
		this.pageSize = value;
	}

	public bool GetDirty()
	{
		return this.dirty;
	}

	public void SetDirty(bool value)
	{
		this.dirty = value;
	}

	public void AddChanged(SaveHandler value)
	{
		this.Changed += value;
	}

	public void RemoveChanged(SaveHandler value)
	{
		this.Changed -= value;
	}
}
