/// <summary>
/// An immutable line, column and offset triple. Empty is a sentinel marked by line -1, which
/// IsEmpty checks.
/// </summary>
internal sealed class Position
{
    private readonly int line;
    private readonly int column;
    private readonly int offset;
    public Position(int line, int column, int offset) {
        this.line = line;
        this.column = column;
        this.offset = offset;
    }
    
    /// <summary>
    /// Only the sentinel uses this constructor, which leaves column and offset at zero.
    /// </summary>
    private Position() {
        line = -1;
    }
    
    public static Position Empty = new Position();
    public int Line() {
        return line;
    }
    
    public int Column() {
        return column;
    }
    
    public int Offset() {
        return offset;
    }
    
    public bool IsEmpty() {
        return Line() == -1;
    }
}
