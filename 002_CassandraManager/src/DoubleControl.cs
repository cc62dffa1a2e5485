/// <summary>
/// Holds one double value, which starts at 0 unless the constructor receives one.
/// </summary>
internal sealed class DoubleControl : SingleValueBase2<double>
{
    public DoubleControl()
    {
        Assign(0d);
    }

    public DoubleControl(double value)
    {
        Assign(value);
    }
}
