using System;

/// <summary>
/// Opens the path given by the formatter, whatever node or menu item triggered it.
/// </summary>
internal sealed class CommandDispatcher2 : IItemSink
{
    private readonly IValueFormatter formatter;

    public CommandDispatcher2(IValueFormatter valueFormatter)
    {
        if (valueFormatter == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692588));
        }
        formatter = valueFormatter;
    }

    public void Accept(IDocumentNode node, MenuItem item)
    {
        AppEnvironment.OpenFile(formatter.GetLogPath());
    }
}
