using System;
using System.Collections;
using System.Linq;

internal sealed class PageTracker : FolderCommandSink
{
    private readonly AppConfig _config;
    private readonly IDesignSurface _designSurface;

    public PageTracker(AppConfig config, IDesignSurface designSurface)
    {
        if (config == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704624));
        }

        if (designSurface == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704637));
        }

        _config = config;
        _designSurface = designSurface;
    }

    /// <summary>
    /// Static, so all trackers share one table from file to open view.
    /// </summary>
    private static readonly Hashtable _views = new Hashtable();

    /// <summary>
    /// A file with an open view gets that view activated; otherwise a new view is bound to it.
    /// </summary>
    public void Execute(FileItem file)
    {
        IRecordView view = (IRecordView)_views[file];
        if (view == null)
        {
            // The presenter pairs the new view with its panel; binding the view shows both.
            view = ((IResultPair<IRecordView, IPageEditor2>)_config.Resolve<IPresenter2>()).GetFirst();
            ExecuteWith(file, view);
            view.Bind(file);
        }
        _designSurface.SetActiveControl(view);
    }

    public void ExecuteWith(FileItem file, IRecordView view)
    {
        view.AddViewHandler(new ViewHandler(OnViewClosed));
        _views.Add(file, view);
    }

    /// <summary>
    /// Detaches itself, then drops whichever file maps to this view, comparing values by reference.
    /// </summary>
    private static void OnViewClosed(IViewItem view)
    {
        view.RemoveViewHandler(new ViewHandler(OnViewClosed));

        FileItem file = _views.Cast<DictionaryEntry>()
            .Where(entry => entry.Value == (object)view)
            .Select(entry => (FileItem)entry.Key)
            .FirstOrDefault();
        _views.Remove(file);
    }
}
