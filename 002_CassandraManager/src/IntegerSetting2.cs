/*
 * Holds one integer, starting at 0, that Accept writes to a property bag under COUNTERS and Notify
 * replaces with the parser's COUNTERS value, passing the current value along as the second
 * argument.
 */
using Cassandra;

class IntegerSetting2 : IPageSink
{
    private int value;
    public IntegerSetting2()
    {
        this.SetValue(0);
    }

    public virtual void Accept(IPropertyBag bag)
    {
        bag.SetNumber("COUNTERS", this.GetValue(), false);
    }

    public virtual void Notify(IValueParser parser, int version)
    {
        this.SetValue(parser.GetInt("COUNTERS", this.GetValue()));
    }

    public int GetValue()
    {
        return this.value;
    }

    public void SetValue(int value)
    {
        this.value = value;
    }
}
