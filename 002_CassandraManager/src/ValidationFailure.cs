/// <summary>
/// A named validation failure entity.
/// </summary>
internal sealed class ValidationFailure : NamedEntity
{
    /// <summary>
    /// Initializes a new instance of the ValidationFailure class.
    /// </summary>
    public ValidationFailure() : base(EmbeddedStringTable.GetString(1324731070))
    {
    }
}
