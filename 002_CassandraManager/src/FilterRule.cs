/// <summary>
/// Named rule holding an ordered string list, a second name, a name/value settings list and a
/// collection kind. Clone makes a copy through the copy constructor, IsEquivalentTo compares every
/// part, and Serialize hands the rule to SqlScriptBuilder.FormatIndexType.
/// </summary>
internal sealed class FilterRule : NamedItem
{
  private CollectionKind mode;
  private readonly System.Collections.Generic.List<string> items;
  private string name2;
  private NameValueList settings;

  internal FilterRule(string name) : base(name)
  {
    this.items = new System.Collections.Generic.List<string>();
    this.name2 = string.Empty;
    this.settings = new NameValueList();
    this.SetMode(CollectionKind.None);
  }

  /// <summary>
  /// Chains to the name constructor, then replaces its defaults: it copies other's items into a new
  /// list and takes the settings' Clone result, so adding items to the copy leaves the original's
  /// list unchanged.
  /// </summary>
  internal FilterRule(FilterRule other) : this(other.GetName())
  {
    this.items = new System.Collections.Generic.List<string>((System.Collections.Generic.IEnumerable<string>) other.GetItems());
    this.name2 = other.GetName2();
    this.settings = (NameValueList) other.GetSettings().Clone();
    this.SetMode(other.GetMode());
  }

  public override object Clone() => (object) new FilterRule(this);

  internal override bool IsEquivalentTo(NamedItem other)
  {
    // The cast throws InvalidCastException if the other item is not a FilterRule.
    return this.IsSameAs((FilterRule) other);
  }

  internal bool IsSameAs(FilterRule other)
  {
    // Items are compared by count first and then position by position, so the same strings in a
    // different order count as different.
    if (this.GetName() != other.GetName() || this.GetItems().Count != other.GetItems().Count)
      return false;
    for (int index = 0; index < this.GetItems().Count; ++index)
    {
      if (this.GetItems()[index] != other.GetItems()[index])
        return false;
    }
    return !(this.name2 != other.GetName2()) && this.settings.ContentEquals(other.GetSettings()) && this.GetMode() == other.GetMode();
  }

  internal string Serialize() => SqlScriptBuilder.FormatIndexType(this);

  internal System.Collections.Generic.IList<string> GetItems() => (System.Collections.Generic.IList<string>) this.items;

  internal string GetName2() => this.name2;

  internal void SetName2(string value) => this.name2 = value;

  internal NameValueList GetSettings() => this.settings;

  internal void SetSettings(NameValueList value) => this.settings = value;

  internal CollectionKind GetMode() => this.mode;

  internal void SetMode(CollectionKind value) => this.mode = value;

  /// <summary>
  /// A rule counts as a group only when its name ends with the embedded suffix.
  /// </summary>
  internal bool IsGroup() => this.GetName().EndsWith(EmbeddedStringTable.GetString(1324720155));
}
