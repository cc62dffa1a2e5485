/// <summary>
/// Descriptor page for one ConfigurableNode, named after it and shown with a table icon.
/// GetAttribute and ComputeText build CQL from the node with a new CqlScriptFormatter on each call.
/// GetDescriptors lists the node's entries, tagging each with one of two kinds.
/// </summary>
internal sealed class ScriptPage : DescriptorBase, IQueryProvider, IDocumentNode, IContextProvider, IBlockProvider
{
  private readonly ConfigurableNode node;
  private readonly IDocumentModel documentModel;

  /// <summary>
  /// The base name is the same embedded string that PlaceholderPage uses as its descriptor kind.
  /// </summary>
  internal ScriptPage(ConfigurableNode node, IDocumentModel documentModel) : base(EmbeddedStringTable.GetString(1324648704))
  {
    if (node == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324707134));
    if (documentModel == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324707115));
    this.node = node;
    this.documentModel = documentModel;
  }

  /// <summary>
  /// The node itself is cast to TextKey and serves as this page's range.
  /// </summary>
  public override TextKey GetRange() => (TextKey) this.node;

  protected override ItemList2 GetDataSource()
  {
    // Item order is: an expanded and selected header, a count summary, an image filter, the script
    // kinds, an expanded secondary filter and an icon-only item.
    ItemList2 items = new ItemList2();
    LabelledPairItem header = new LabelledPairItem(this.GetDisplayText(), EmbeddedStringTable.GetString(1324723104));
    header.SetExpanded(true);
    header.SetSelected(true);
    items.Add((MenuItem) header);
    items.Add((MenuItem) new CountSummary(this.GetDisplayText()));
    items.Add((MenuItem) new ImageFilter());
    items.Add(ScriptPage.CreateScriptKinds());
    SecondaryFilter filter = new SecondaryFilter();
    filter.SetExpanded(true);
    items.Add((MenuItem) filter);
    items.Add((MenuItem) new IconOnlyItem());
    return items;
  }

  public override string GetAttribute(string kind)
  {
    CqlScriptFormatter formatter = new CqlScriptFormatter();
    // Kinds are tested in the order CreateScriptKinds lists them: the partition key clause, the
    // full table script, and then the type script built from this page itself.
    if (kind == EmbeddedStringTable.GetString(1324707092))
      return formatter.BuildPartitionKeyClause(this.GetQueryBuilder());
    if (kind == EmbeddedStringTable.GetString(1324707078))
      return formatter.BuildTableScript(this.GetQueryBuilder()).Build();
    if (kind == EmbeddedStringTable.GetString(1324707576))
      return formatter.BuildTypeScript(this);
    // An unknown or null kind yields an empty string, never null.
    return string.Empty;
  }

  /// <summary>
  /// The three keys here must stay in step with the comparisons in GetAttribute.
  /// </summary>
  private static MenuItem CreateScriptKinds()
  {
    // Each NamedLayerSource pairs a key with a second embedded string, and the three are wrapped
    // in a single menu item.
    return (MenuItem) new DefaultLayerSource(new MenuItem[3]
    {
      new NamedLayerSource(EmbeddedStringTable.GetString(1324707092), EmbeddedStringTable.GetString(1324706682)),
      new NamedLayerSource(EmbeddedStringTable.GetString(1324707078), EmbeddedStringTable.GetString(1324707560)),
      new NamedLayerSource(EmbeddedStringTable.GetString(1324707576), EmbeddedStringTable.GetString(1324707529))
    });
  }

  [System.Runtime.CompilerServices.SpecialName]
  public override string GetDisplayText() => this.node.GetName();

  [System.Runtime.CompilerServices.SpecialName]
  public ConfigurableNode GetQueryBuilder() => this.node;

  [System.Runtime.CompilerServices.SpecialName]
  public IDocumentModel GetModel() => this.documentModel;

  [System.Runtime.CompilerServices.SpecialName]
  public override System.Drawing.Image GetIcon() => IconCatalog.GetTableImage();

  protected override string ComputeText()
  {
    // An inactive model falls back to the base text. An active one gets the full table script, the
    // same text as GetAttribute's second kind.
    if (!this.documentModel.IsActive())
      return base.ComputeText();
    CqlScriptFormatter formatter = new CqlScriptFormatter();
    return formatter.BuildTableScript(this.GetQueryBuilder()).Build();
  }

  public System.Collections.Generic.IEnumerable<NamedValueDescriptor> GetDescriptors()
  {
    System.Collections.Generic.List<NamedValueDescriptor> descriptors = new System.Collections.Generic.List<NamedValueDescriptor>();
    foreach (ItemValue entry in this.node.GetEntries())
    {
      // An entry whose name appears among the node's option names gets the first kind, and any
      // other entry gets the second. IndexOf searches the name list once for each entry.
      string kind = this.node.GetOptions().GetNames().IndexOf(entry.GetName()) != -1 ? EmbeddedStringTable.GetString(1324649191) : EmbeddedStringTable.GetString(1324648724);
      descriptors.Add(new NamedValueDescriptor(entry.GetName(), entry.GetText(), kind));
    }
    return (System.Collections.Generic.IEnumerable<NamedValueDescriptor>) descriptors;
  }
}
