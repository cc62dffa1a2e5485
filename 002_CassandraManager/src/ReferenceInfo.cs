/// <summary>
/// Immutable name, description and enabled flag. Name and description must be non-null and are
/// checked in that order, so a call with both null reports the name.
/// </summary>
internal sealed class ReferenceInfo
{
  private readonly string name;
  private readonly string description;
  private readonly bool enabled;

  public ReferenceInfo(string name, string description, bool enabled)
  {
    if (name == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324704604));
    if (description == null)
      throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324704585));
    this.name = name;
    this.description = description;
    this.enabled = enabled;
  }

  public string GetName() => this.name;

  public string GetDescription() => this.description;

  public bool IsEnabled() => this.enabled;
}
