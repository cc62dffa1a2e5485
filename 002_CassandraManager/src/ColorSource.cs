/*
 * Abstract palette base: each subclass must supply ten colors, one per visual role such as
 * background, border, hover, selection or disabled, while the base class itself holds no state.
 */
using System.Drawing;
using System.Windows.Forms;

abstract class ColorSource
{
    /// <summary>
    /// These six getters each return a fixed integer between -1 and 4 and read nothing.
    /// </summary>
    internal int GetValueZero()
    {
        return 0;
    }
    internal int GetValueTwo()
    {
        return 2;
    }
    internal int GetValueOne()
    {
        return 1;
    }
    internal int GetValueFour()
    {
        return 4;
    }
    internal int GetValueMinusOne()
    {
        return -1;
    }
    internal int GetValueThree()
    {
        return 3;
    }

    internal abstract Color GetBackground();
    internal abstract Color GetForeground();
    internal abstract Color GetBorder();
    internal abstract Color GetHighlight();
    internal abstract Color GetShadow();
    internal abstract Color GetAccent();
    internal abstract Color GetText();
    internal abstract Color GetHover();
    internal abstract Color GetSelection();
    internal abstract Color GetDisabled();
}
