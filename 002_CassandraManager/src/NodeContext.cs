/// <summary>
/// Immutable holder of a name, a CqlType and a flag, each set once in the constructor and read back
/// through getters.
/// </summary>
internal sealed class NodeContext
{
    private readonly string _name;
    private readonly CqlType _source;
    private readonly bool _flag;

    internal NodeContext(string name, CqlType source, bool flag)
    {
        _name = name;
        _source = source;
        _flag = flag;
    }

    public string GetName()
    {
        return _name;
    }

    internal CqlType GetSource()
    {
        return _source;
    }

    internal bool HasFlag()
    {
        return _flag;
    }
}
