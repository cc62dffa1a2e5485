/*
 * Loads a workbook by resolving a presenter binding from the application configuration and
 * attaching the workbook and its model to the first element of the resolved pair.
 */
using System;

internal sealed class ServiceBinding : IWorkbookLoader
{
    private readonly AppConfig appConfig;
    private readonly IDesignSurface designSurface;

    public ServiceBinding(AppConfig boatSettings, IDesignSurface boatExplorerSettings)
    {
        // Both dependencies are required, and a null argument throws before any field is assigned.
        if (boatSettings == null)
        {
            throw new ArgumentNullException("boatSettings");
        }

        if (boatExplorerSettings == null)
        {
            throw new ArgumentNullException("boatExplorerSettings");
        }


        appConfig = boatSettings;
        designSurface = boatExplorerSettings;
    }

    // Opens the workbook's view for the model.
    public void Load(IWorkbook workbook, IDocumentModel model)
    {
        ((IResultPair<ConnectionOptions2, IViewModel>)appConfig.Resolve<IPresenterBinding>()).GetFirst().Attach(workbook, model);
    }
}
