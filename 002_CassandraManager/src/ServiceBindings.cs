/*
 * Three small bindings, each built from an AppConfig. The first two resolve their collaborators
 * from the config when called rather than at construction. ServiceHostBinding ignores its
 * arguments and stops the view of the resolved view binding. ServiceWithSink gives a grid record
 * to the first item of the resolved binding host and activates that item on the design surface.
 * HostedServiceBinding only holds the config.
 */
using System;

internal sealed class ServiceHostBinding : IItemSink
{
    private readonly AppConfig config;

    public ServiceHostBinding(AppConfig config)
    {
        if (config == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692735));

        this.config = config;
    }

    // Checks for updates now, at the user's request.
    public void Accept(IDocumentNode node, MenuItem item)
    {
        ((IProviderPair<IEditorModel, IEditorView>)config.Resolve<IViewBinding>()).GetView().Stop();
    }
}

internal sealed class ServiceWithSink : IBagHandler
{
    private readonly AppConfig config;
    private readonly IDesignSurface designSurface;

    public ServiceWithSink(AppConfig config, IDesignSurface designSurface)
    {
        this.config = config ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324736160));
        this.designSurface = designSurface ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324736173));
    }

    // Opens the table copy job for the record and makes it the active view.
    public void Handle(IGridRecord record)
    {
        // The cast requires the resolved object to implement this pair interface; otherwise
        // InvalidCastException is thrown.
        IRecordView2 view = ((IResultPair<IRecordView2, ILogView>)config.Resolve<IBindingHost>()).GetFirst();
        view.AttachRecord(record);
        // The record is attached before activation, so the view already holds it when it becomes
        // active.
        designSurface.SetActiveControl(view);
    }
}

internal sealed class HostedServiceBinding : IHostedServiceBinding
{
    private readonly AppConfig config;

    public HostedServiceBinding(AppConfig config)
    {
        if (config == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668099));

        this.config = config;
    }
}
#pragma warning restore CS1591
