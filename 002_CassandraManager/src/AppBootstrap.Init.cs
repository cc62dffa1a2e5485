using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class AppBootstrap
{
    private static Form fWaitForm;

    /// <summary>
    /// Shows the wait message in a small borderless window; InitCore closes it before the main
    /// window runs.
    /// </summary>
    public static void fnf(string message)
    {
        fWaitForm = new Form();
        fWaitForm.FormBorderStyle = FormBorderStyle.None;
        fWaitForm.StartPosition = FormStartPosition.CenterScreen;
        fWaitForm.ShowInTaskbar = false;
        fWaitForm.Size = new Size(240, 60);
        Label label = new Label();
        label.Dock = DockStyle.Fill;
        label.TextAlign = ContentAlignment.MiddleCenter;
        label.Text = message;
        fWaitForm.Controls.Add(label);
        fWaitForm.Show();
        fWaitForm.Refresh();
    }

    /// <summary>
    /// Builds the licence state from the stored dates, puts it in the container for the classes
    /// that take it, opens the shell under the status line's title, shows the activation page,
    /// runs the main window and saves the settings when it has closed.
    /// </summary>
    private void InitCore()
    {
        IValueFormatter formatter = fApplication.Resolve<IValueFormatter>();
        fApplicationBase = formatter;
        fFolder = formatter.GetVendorName();
        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

        IProjectExplorer explorer = fApplication.Resolve<IProjectExplorer>();
        // The shell observes the block store, which raises a change for each node that loading adds.
        fApplication.Resolve<IShellView>();
        explorer.Load();
        LoadAgentLogFile(explorer);
        DateTime firstDate = LoadCreateCassendraSchemaDate(explorer, formatter);
        DateTime secondDate = GetConfigLoadDate(formatter);
        LicenseState licenseState = LicenseState.Create(formatter.GetRetentionDays(), firstDate, secondDate);
        fApplication.Write<LicenseState>(licenseState);

        IHost host = fApplication.Resolve<IHost>();
        host.GetShell().OpenDocument(fApplication.Resolve<IIdentityInfo>());
        host.Launch();
        CloseWaitForm();

        // The activation page shows the licence or trial state through its bound form. Only when
        // the page is dismissed as usable (its border shown) does the main window run.
        ITextOptions activation = ((IProviderPair<ITextOptions, IFormEditor>)fApplication.Resolve<IViewModelBinder>()).GetView();
        activation.Show();
        if (!activation.IsBorderVisible())
        {
            ((Form)host.GetConfig()).Dispose();
            return;
        }
        Application.Run((Form)host.GetConfig());
        // Closing the main window wrote its state into the settings; they are saved now (a restored
        // backup in their place).
        explorer.RenameItem(string.Empty);
    }

    private static void CloseWaitForm()
    {
        if (fWaitForm != null)
        {
            fWaitForm.Close();
            fWaitForm = null;
        }
    }

    /// <summary>
    /// Writes the exception to the error log; the runtime ends the process after a terminating one.
    /// </summary>
    private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        LogError(e.ExceptionObject.ToString());
    }

    private void OnApplicationExit(object sender, EventArgs e)
    {
        CloseWaitForm();
        AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        Application.ApplicationExit -= new EventHandler(OnApplicationExit);
    }
}
