/// <summary>
/// Pairs a name with a count, and both stay fixed after construction because the setters are
/// private. The copy constructor, Duplicate and ICloneable.Clone each return a new record with the
/// same values.
/// </summary>
internal sealed class SnapshotRecord : System.ICloneable
{
    private string name;
    private int count;

    internal SnapshotRecord(string name, int count)
    {
        SetName(name);
        SetCount(count);
    }

    internal SnapshotRecord(SnapshotRecord source)
    {
        SetName(source.GetName());
        SetCount(source.GetCount());
    }

    internal SnapshotRecord Duplicate()
    {
        return new(this);
    }

    object System.ICloneable.Clone() => Duplicate();

    internal string GetName() => name;
    private void SetName(string value) => name = value;
    internal int GetCount() => count;
    private void SetCount(int value) => count = value;
}
