using System;

sealed class PairedService : IDocumentHandler
{
    private readonly AppConfig _config;
    private readonly IDesignSurface _surface;

    /// <summary>
    /// Both the configuration and the surface are mandatory; null throws immediately.
    /// </summary>
    public PairedService(AppConfig config, IDesignSurface surface)
    {
        _config = config ?? throw new ArgumentNullException(nameof(config));
        _surface = surface ?? throw new ArgumentNullException(nameof(surface));
    }

    // Opens the type designer unlinked on the keyspace, for a new type, and makes it the active view.
    public void Open(IDocumentModel model)
    {
        ResultModel view = ((IResultPair<ResultModel, IStatsSource>)_config.Resolve<IView>()).GetFirst();
        view.BindQueryWith(null, model);
        _surface.SetActiveControl(view);
    }
}
