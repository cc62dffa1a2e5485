/// <summary>
/// Creates check-style menu items as FlagNode objects whose portable flag comes from the static
/// formatter; SetProvider must run first, or that formatter is null.
/// </summary>
internal static class ButtonFactory
{
  private static IValueFormatter formatter;

  internal static void SetProvider(IValueFormatter value) => ButtonFactory.formatter = value;

  internal static MenuItem CreateCheckItem(bool expanded)
  {
    FlagNode item = new FlagNode(ButtonFactory.formatter.IsPortable());
    item.SetExpanded(expanded);
    return (MenuItem) item;
  }
}
