using System;

/// <summary>
/// Copies a text pair to and from the two text fields of a filter view; the name field holds the
/// first value and the label field the second.
/// </summary>
internal sealed class RangeMapper : IFilterRule
{
    private readonly AppConfig config;

    public RangeMapper(AppConfig appConfig)
    {
        if (appConfig == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734891));
        }
        config = appConfig;
    }

    private static void ShowPair(TextPair pair, IFilterSource view)
    {
        view.GetNameText().SetText(pair.GetFirst());
        view.GetLabelText().SetText(pair.GetSecond());
    }

    private static void ReadPair(IFilterSource view, TextPair pair)
    {
        pair.SetFirst(view.GetNameText().GetText());
        pair.SetSecond(view.GetLabelText().GetText());
    }
}
