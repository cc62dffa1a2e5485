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
        view.GetMessageText().SetValue(pair.GetFirst());
        view.GetLabelText().SetValue(pair.GetSecond());
    }

    private static void ReadPair(IFilterSource view, TextPair pair)
    {
        pair.SetFirst(view.GetMessageText().GetValue());
        pair.SetSecond(view.GetLabelText().GetValue());
    }

    /// <summary>
    /// Shows the view for a new pair; on accept the pair takes the edited values.
    /// </summary>
    public bool Matches(IDocumentModel model, TextPair pair)
    {
        IFilterSource view = ((IProviderPair<IFilterSource, IFilterPanel>)config.Resolve<IMetadataBinding>()).GetView();
        ShowPair(pair, view);
        if (!view.Insert(model, true))
        {
            return false;
        }
        ReadPair(view, pair);
        return true;
    }

    /// <summary>
    /// Shows the view for an existing pair; returns the edited copy, or null when cancelled.
    /// </summary>
    public TextPair Apply(IDocumentModel model, TextPair pair)
    {
        IFilterSource view = ((IProviderPair<IFilterSource, IFilterPanel>)config.Resolve<IMetadataBinding>()).GetView();
        ShowPair(pair, view);
        if (!view.Remove(model, true))
        {
            return null;
        }
        TextPair result = new TextPair();
        ReadPair(view, result);
        return result;
    }
}
