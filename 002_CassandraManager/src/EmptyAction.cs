/// <summary>
/// Named entity whose name is a fixed embedded string; it adds no members.
/// </summary>
internal sealed class EmptyAction : NamedEntity
{
  public EmptyAction() : base(EmbeddedStringTable.GetString(1324673722))
  {
  }
}
