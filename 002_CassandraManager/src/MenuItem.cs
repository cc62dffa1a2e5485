/// <summary>
/// Base node of a tree of menu entries, with a fixed non-null key, expanded and selected flags, a
/// child list and a parent link. Subclasses supply the display name and icon. The visibility,
/// check, accept, drop and display-mode hooks default to visible, false, false, false and
/// ActionMode.None. Parent links are set for children passed to the constructor, but SetParent on
/// its own never adds the node to any child list, so callers keep both sides in step.
/// </summary>
public abstract class MenuItem
{
	private readonly string name;

	private bool expanded;

	private bool selected;

	private readonly ItemList2 children;

	private MenuItem parent;

	protected MenuItem(string name)
	{
		this.name = name ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324633411));
		children = new ItemList2();
	}

	protected MenuItem(string name, System.Collections.Generic.IEnumerable<MenuItem> items)
	{
		this.name = name ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324633420));
		children = new ItemList2(items);
		foreach (MenuItem item in items)
		{
			item.SetParent(this);
		}
	}

	/// <summary>
	/// Appends the embedded-table suffix only when addSuffix is true; otherwise text comes back as
	/// given.
	/// </summary>
	protected static string WithOptionalSuffix(string text, bool addSuffix)
	{
		return text + (addSuffix ? EmbeddedStringTable.GetString(1324633401) : string.Empty);
	}

	public virtual bool CanAccept(IDocumentNode node)
	{
		return false;
	}

	public virtual bool CanDrop(IDocumentNode node)
	{
		return false;
	}

	public string GetKey()
	{
		return name;
	}

	public virtual ActionMode GetDisplayMode()
	{
		return ActionMode.None;
	}

	public bool IsExpanded()
	{
		return expanded;
	}

	public void SetExpanded(bool value)
	{
		expanded = value;
	}

	public bool IsSelected()
	{
		return selected;
	}

	public void SetSelected(bool value)
	{
		selected = value;
	}

	/// <summary>
	/// True as soon as the child list holds one entry.
	/// </summary>
	public bool HasChildren()
	{
		return GetChildren().Count != 0;
	}

	public virtual bool IsVisible()
	{
		return true;
	}

	/// <summary>
	/// A check entry; the main menu shows none as such.
	/// </summary>
	public virtual bool IsCheckable()
	{
		return false;
	}

	public ItemList2 GetChildren()
	{
		return children;
	}

	public MenuItem GetParent()
	{
		return parent;
	}

	public void SetParent(MenuItem value)
	{
		parent = value;
	}

	public abstract string GetDisplayName();

	public abstract System.Drawing.Image GetIcon();
}
