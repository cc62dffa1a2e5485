/// <summary>
/// Immutable record of an order number, a CqlType context and a label. The label must not be null,
/// while the order and the context are stored as given.
/// </summary>
internal sealed class ItemInfo
{
  private readonly int order;
  private readonly CqlType context;
  private readonly string label;

  internal ItemInfo(int order, CqlType context, string label)
  {
    this.order = order;
    this.context = context;
    this.label = label ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324719030));
  }

  public int GetOrder() => this.order;

  internal CqlType GetContext() => this.context;

  public string GetLabel() => this.label;
}
