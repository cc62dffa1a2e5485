/*
 * Holds one Color, with Color.Empty meaning none is set.
 */
using System.Drawing;

internal sealed class ColorControl : SingleValueBase2<Color>
{
    public ColorControl()
    {
        Assign(Color.Empty);
    }

    public ColorControl(Color color)
    {
        Assign(color);
    }

    public bool IsEmpty()
    {
        return Current() == Color.Empty;
    }

    /// <summary>
    /// Passing false leaves the current color as it is; only true clears it.
    /// </summary>
    public void SetEmpty(bool empty)
    {
        if (empty)
        {
            Assign(Color.Empty);
        }
    }
}
