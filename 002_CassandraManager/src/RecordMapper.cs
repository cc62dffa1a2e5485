/// <summary>
/// Opens a column editor view resolved from AppConfig for a grid record. It copies the given
/// DisplayOptions into the view's five fields and passes a callback that reads those fields back
/// into new DisplayOptions. ApplyRecord drives the view through Insert and RevertRecord through
/// Remove; otherwise the two are identical. A fresh view is resolved on each call.
/// </summary>
internal sealed class RecordMapper : IRowExporter
{
    private readonly AppConfig config;

    public RecordMapper(AppConfig config) {
        if (config == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324734687));
        }
        this.config = config;
    }

    /// <summary>
    /// The field pairing (title to caption, subtitle to error, header, footer and resize to the
    /// first, second and third columns) has to mirror ReadOptions exactly, or edited values come
    /// back in the wrong properties.
    /// </summary>
    private static void ApplyOptions(DisplayOptions options, IFileSource target)
    {
        target.GetCaption().SetValue(options.GetTitle());
        target.GetError().SetValue(options.GetSubtitle());
        target.GetFirstColumn().SetValue(options.GetShowHeader());
        target.GetSecondColumn().SetValue(options.GetShowFooter());
        target.GetThirdColumn().SetValue(options.GetAllowResize());
    }

    private static DisplayOptions ReadOptions(IFileSource source)
    {
        DisplayOptions options = new DisplayOptions();
        options.SetTitle(source.GetCaption().GetValue());
        options.SetSubtitle(source.GetError().GetValue());
        options.SetShowHeader(source.GetFirstColumn().GetValue());
        options.SetShowFooter(source.GetSecondColumn().GetValue());
        options.SetAllowResize(source.GetThirdColumn().GetValue());
        return options;
    }

    /// <summary>
    /// Shows the view for a new column; the callback checks the edited options when accepted.
    /// </summary>
    public void ApplyRecord(IGridRecord record, DisplayOptions options, bool isNew, ColumnDialogCallback callback) {
        IFileSource view = ((IProviderPair<IFileSource, IColumnEditor>)config.Resolve<IMappable>()).GetView();
        ApplyOptions(options, view);
        // ReadOptions runs inside the lambda, so the callback receives the values as they stand
        // when the view invokes it, not when it opened.
        view.Insert(record, isNew, () => callback(ReadOptions(view)));
    }

    /// <summary>
    /// Shows the view for an existing column; the callback checks the edited options when accepted.
    /// </summary>
    public void RevertRecord(IGridRecord record, DisplayOptions options, bool isNew, ColumnDialogCallback callback) {
        IFileSource view = ((IProviderPair<IFileSource, IColumnEditor>)config.Resolve<IMappable>()).GetView();
        ApplyOptions(options, view);
        view.Remove(record, isNew, () => callback(ReadOptions(view)));
    }
}
