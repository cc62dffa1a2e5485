/// <summary>
/// Folder-style descriptor page over an IDocumentModel with no text range of its own. Its data
/// source lists an image filter and an expanded icon-only item. GetDescriptors turns each child
/// node into a descriptor with an empty value and a fixed kind, the same embedded string that
/// ScriptPage passes as its base name.
/// </summary>
internal sealed class PlaceholderPage : DescriptorBase, IContextProvider, IBlockProvider
{
  private readonly IDocumentModel documentModel;

  internal PlaceholderPage(IDocumentModel documentModel) : base(EmbeddedStringTable.GetString(1324707492))
  {
    if (documentModel == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324707472));
    this.documentModel = documentModel;
  }

  public override TextKey GetRange() => (TextKey) null;

  public override DropResult GetStyle(MenuItem item)
  {
    // One embedded item key gets a DropResult built from the item's display name and true; every
    // other item falls back to the base style.
    return !(item.GetKey() == EmbeddedStringTable.GetString(1324667991)) ? base.GetStyle(item) : new DropResult(item.GetDisplayName(), true);
  }

  protected override ItemList2 GetDataSource()
  {
    // Builds a new list on each call, so the expanded state set below never carries over between
    // calls.
    ItemList2 items = new ItemList2() { (MenuItem) new ImageFilter() };
    IconOnlyItem iconItem = new IconOnlyItem();
    iconItem.SetExpanded(true);
    items.Add((MenuItem) iconItem);
    return items;
  }

  public System.Collections.Generic.IEnumerable<NamedValueDescriptor> GetDescriptors()
  {
    // The result is lazy, so children are read when it is enumerated, not when this method is
    // called.
    return System.Linq.Enumerable.Select<IDocumentNode, NamedValueDescriptor>(this.GetChildren(), child => new NamedValueDescriptor(child.GetName(), string.Empty, EmbeddedStringTable.GetString(1324648704)));
  }

  [System.Runtime.CompilerServices.SpecialName]
  public override string GetDisplayText() => EmbeddedStringTable.GetString(1324707485);

  [System.Runtime.CompilerServices.SpecialName]
  public IDocumentModel GetModel() => this.documentModel;

  [System.Runtime.CompilerServices.SpecialName]
  public override System.Drawing.Image GetIcon() => IconCatalog.GetFolderImage();
}
