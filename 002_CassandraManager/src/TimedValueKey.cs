/// <summary>
/// Named entity with a seconds value fixed at construction; the setter is private, so it never
/// changes afterward.
/// </summary>
internal sealed class TimedValueKey : NamedEntity
{
    private double seconds;

    public TimedValueKey(string name, double seconds) : base(name)
    {
        SetSeconds(seconds);
    }

    public double GetSeconds()
    {
        return seconds;
    }

    private void SetSeconds(double value)
    {
        seconds = value;
    }
}
