/*
 * Holds a set of export settings as mutable properties, plus two unsigned offsets kept in private
 * fields behind getter and setter methods. The default constructor gives empty strings, a font
 * size of 22 and Enabled false. The copy constructor and Clone copy every property and both
 * offsets into a new instance.
 */
using System;

internal sealed class ExportOptions2 : ICloneable
{
    private uint offsetX;
    private uint offsetY;

    /// <summary>
    /// Neither offset is set here, so both start at 0, the default for a uint field.
    /// </summary>
    public ExportOptions2()
    {
        Label = string.Empty;
        FontSize = 22u;
        Path = string.Empty;
        Author = string.Empty;
        Enabled = false;
        Comment = string.Empty;
        Tag = string.Empty;
    }

    public ExportOptions2(ExportOptions2 other)
    {
        Label = other.Label;
        FontSize = other.FontSize;
        Path = other.Path;
        Author = other.Author;
        Enabled = other.Enabled;
        Comment = other.Comment;
        Tag = other.Tag;
        SetOffsetX(other.GetOffsetX());
        SetOffsetY(other.GetOffsetY());
    }

    public object Clone()
    {
        return new ExportOptions2(this);
    }

    public uint GetOffsetX()
    {
        return offsetX;
    }

    public void SetOffsetX(uint value)
    {
        offsetX = value;
    }

    public uint GetOffsetY()
    {
        return offsetY;
    }

    public void SetOffsetY(uint value)
    {
        offsetY = value;
    }

    [ExtraData]
    public string Label { get; set; }

    /// <summary>
    /// The attribute argument 22 matches the default set in the constructor.
    /// </summary>
    [ExtraData(22)]
    public uint FontSize { get; set; }

    [ExtraData]
    public string Path { get; set; }

    [ExtraData]
    public string Author { get; set; }

    [ExtraData]
    public bool Enabled { get; set; }

    [ExtraData]
    public string Comment { get; set; }

    [ExtraData]
    public string Tag { get; set; }
}
