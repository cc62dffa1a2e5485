/// <summary>
/// Returns TextUtil.QuoteWith applied to the name with a backtick character.
/// </summary>
internal static class TypeNameUtil
{
    public static string StripGenericArity(string name)
    {
        return TextUtil.QuoteWith(name, '`');
    }
}
