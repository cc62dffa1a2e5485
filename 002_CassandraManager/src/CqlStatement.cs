/*
 * Collects CQL text lines in order and joins them into one string; enumeration, indexing and count
 * all work on the same list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

internal sealed class CqlStatement : IEnumerable<string>, IEnumerable
{
    private readonly List<string> lines;

    public CqlStatement()
    {
        this.lines = new List<string>();
    }

    public CqlStatement(string line)
    {
        this.lines = new List<string>();
        this.lines.Add(line);
    }

    /// <summary>
    /// The list constructor copies the array, so later changes to the caller's array do not reach
    /// the statement.
    /// </summary>
    public CqlStatement(params string[] lines)
    {
        this.lines = new List<string>(lines);
    }

    public IEnumerator<string> GetEnumerator()
    {
        return this.lines.GetEnumerator();
    }

    internal void Add(string line)
    {
        this.lines.Add(line);
    }

    internal void RemoveAt(int index)
    {
        this.lines.RemoveAt(index);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }

    public override string ToString()
    {
        return this.Build();
    }

    /// <summary>
    /// Every line ends with a newline, and a blank line separates each pair of lines: lines "A" and
    /// "B" give "A", newline, newline, "B", newline. An empty list gives an empty string.
    /// </summary>
    internal string Build()
    {
        StringBuilder builder = new StringBuilder();
        foreach (string text in this.lines)
        {
            if (builder.Length != 0)
            {
                builder.AppendLine();
            }
            builder.AppendLine(text);
        }
        return builder.ToString();
    }

    internal int GetCount()
    {
        return this.lines.Count;
    }

    internal string this[int index]
    {
        get
        {
            return this.lines[index];
        }
    }
}
