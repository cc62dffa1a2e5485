using Cassandra;

//---------------------------------------------------------------
/// <summary>
/// Valor de texto admitido a partir de la versión 4
/// </summary>
internal sealed class DefaultFilter : TextValue
{
  internal DefaultFilter() : base("Field", "Excerpt") { }
  internal DefaultFilter(DefaultFilter hs) : base(hs) { }
  internal override bool IsAllowed(VersionChecks obj)
  {
    // Only allowed when the version check reports at least version 4.
    return (obj.IsAtLeastV4());

  }
}
//---------------------------------------------------------------
