/// <summary>
/// Named entity that passes its single string argument to the NamedEntity base.
/// </summary>
sealed class MessageException : NamedEntity
{
    public MessageException(string package)
        : base(package)
    {
    }
}
