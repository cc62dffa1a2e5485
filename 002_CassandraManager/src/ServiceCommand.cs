/*
 * Opens the batch page by resolving a presenter from the configuration, binding it to the invoking
 * model and an optional record, and making it the active control. Bind is the variant without a
 * record.
 */
using System;

internal sealed class ServiceCommand : ActionBase
{
    private readonly AppConfig appConfig;
    private readonly IDesignSurface designSurface;

    public ServiceCommand(AppConfig boatSettings, IDesignSurface boatExplorerSettings)
    {
        if (boatSettings == null)
        {
            throw new ArgumentNullException("boatSettings");
        }

        if (boatExplorerSettings == null)
        {
            throw new ArgumentNullException("boatExplorerSettings");
        }

        this.appConfig = boatSettings;
        this.designSurface = boatExplorerSettings;
    }

    // Opens the batch page for the model, with the record's table preselected when given, and
    // makes it the active view.
    public void BindWithBag(IDocumentModel invokedBy, IGridRecord record)
    {
        // The resolved pair is cast to its concrete pair type, and only its first element, the
        // batch controller, is used.
        IFileBatchController view = ((IResultPair<IFileBatchController, IExportView>)this.appConfig.Resolve<IWorkspacePresenter>()).GetFirst();
        view.BindWithBag(invokedBy, record);
        // Activation follows binding, so the surface receives a view that is already bound.
        this.designSurface.SetActiveControl(view);
    }

    public void Bind(IDocumentModel invokedBy)
    {
        this.BindWithBag(invokedBy, null);
    }
}
