/*
 * Starts the application and holds its bootstrap helpers. The constructor hooks process-wide
 * unhandled-exception and exit handlers, and Run hands off to initialization. Static helpers
 * import a recent log file into the search options and reconcile schema-creation and config-load
 * dates with values stored under the data folder. They also resolve missing assemblies from
 * resources embedded in the entry assembly. Resolution failures go through LogError to a log file
 * whose location depends on whether fApplicationBase is set.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

internal sealed partial class AppBootstrap
{
    private readonly AppConfig fApplication;
    /// <summary>
    /// Static so the static logging helpers can reach it; while it is null, LogErrorToFile writes
    /// to a log beside the process executable.
    /// </summary>
    private static IValueFormatter fApplicationBase;
    /// <summary>
    /// Prefix placed before the dotted assembly file name to form the manifest resource name that
    /// CurrentDomain_AssemblyResolve looks up.
    /// </summary>
    private static string fFolder;

    public AppBootstrap(AppConfig application)
    {
        if (application == null)
            throw new ArgumentNullException(nameof(application));

        fApplication = application;
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        Application.ApplicationExit += new EventHandler(OnApplicationExit);
    }

    public void Run()
    {
        InitCore();
    }


    static private void LoadAgentLogFile(IProjectExplorer agentForm)
    {
        string logFileName = Path.Combine(AppEnvironment.GetBaseDirectory(), @"CassandraManager.log");
        if (!File.Exists(logFileName))
            return;

        try
        {
            DateTime creationTime = File.GetCreationTime(logFileName);
            // Only a log created within the last three days is copied into the search options; an
            // older one is just deleted.
            if ((DateTime.Now - creationTime).TotalDays <= 3)
            {
                string logFile = File.ReadAllText(logFileName);
                if (agentForm.GetSearchOptions().GetErrorLog() == string.Empty || agentForm.GetSearchOptions().GetErrorLog() != logFile)
                {
                    agentForm.GetSearchOptions().SetErrorLog(logFile);
                }
            }
            // Deletion runs whatever the age, so the log is imported at most once; if reading
            // throws, the catch skips the delete and the file stays for the next call.
            File.Delete(logFileName);
        }
        catch (Exception) { }
    }

    static private DateTime LoadCreateCassendraSchemaDate(IProjectExplorer agentForm, IValueFormatter ii)
    {
        DateTime createCassendraSchemaDate = agentForm.GetSearchOptions().GetDateTwo();
        ReferenceArgsInvoker sih = new ReferenceArgsInvoker(ii.GetDataFolderName());

        DateTime lastCassandraSchemaCreateDateTime = sih.ReadDate();

        // MinValue means no stored date; otherwise the earlier of the stored and configured dates
        // wins, e.g. configured day 10 and stored day 5 give day 5.
        if (lastCassandraSchemaCreateDateTime != DateTime.MinValue)
        {
            if ((createCassendraSchemaDate == DateTime.MinValue) || (lastCassandraSchemaCreateDateTime < createCassendraSchemaDate))
            {
                createCassendraSchemaDate = lastCassandraSchemaCreateDateTime;
            }
        }

        if (createCassendraSchemaDate == DateTime.MinValue)
        {
            // With neither date set, an enabled collection falls back to a fixed constant date and
            // otherwise to today.
            createCassendraSchemaDate = agentForm.GetSearchOptions().GetCollection().GetEnabled() ? new DateTime(2014, 01, 01) : DateTime.Now.Date;
        }

        agentForm.GetSearchOptions().SetDateTwo(createCassendraSchemaDate);

        // Writes only when the chosen date differs from what was read, so the example above writes
        // nothing.
        if (lastCassandraSchemaCreateDateTime != createCassendraSchemaDate)
        {
            sih.WriteDate(createCassendraSchemaDate);
        }

        return createCassendraSchemaDate;
    }

    static private DateTime GetConfigLoadDate(IValueFormatter ii)
    {
        DateTime tempDate;
        DateTime resDate = DateTime.Now.Date;
        tempDate = resDate;
        try
        {
            if (File.Exists(ii.GetActiveFilePath()))
            {
                tempDate = File.GetLastWriteTime(ii.GetActiveFilePath());
            }
        }
        catch { };

        DateTime confDate;
        ProtectedStringCodec confInfo = new ProtectedStringCodec(ii.GetDataFolderName());
        confDate = confInfo.ReadDate();
        // The result is the later of the active file's write time (today if the file is missing or
        // unreadable) and the stored date.
        if ((confDate != DateTime.MinValue) && (confDate > tempDate))
            tempDate = confDate;

        // Stores today whenever the result is older than today, while still returning the older
        // value from this call.
        if (tempDate < resDate)
            confInfo.WriteDate(resDate);

        return tempDate;
    }

    static private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
    {
        // Looks for a resource named after the simple assembly name plus .dll; returning null
        // tells the runtime this handler cannot supply it.
        string assemblyName = new AssemblyName(args.Name).Name + ".dll";
        try
        {
            string resourceName = fFolder + @"." + assemblyName;
            using (var stream = Assembly.GetEntryAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    Byte[] assemblyData = new Byte[stream.Length];
                    stream.Read(assemblyData, 0, assemblyData.Length);
                    return Assembly.Load(assemblyData);
                }
            }
            return null;
        }
        catch (Exception exc)
        {
            LogError($"Error load module: {assemblyName}; Exception: {exc.Message}");
            // Logs and then rethrows, so the load failure still reaches the runtime.
            throw;
        }
    }

    static private void LogError(string ss)
    {
        LogErrorToFile($"{DateTime.Now} Error loa {ss}" + Environment.NewLine);
        return;
    }

    /// <summary>
    /// Returns the path written to, or an empty string when any step fails, so logging itself never
    /// throws.
    /// </summary>
    static private string LogErrorToFile(string ss)
    {
        string resLogFileName;
        try
        {
            if (fApplicationBase != null)
                resLogFileName = fApplicationBase.GetSharedDataPath();
            else
                resLogFileName = Path.ChangeExtension(Process.GetCurrentProcess().MainModule.FileName, "log");

            PathUtil.EnsureDirectory(resLogFileName);
            File.AppendAllText(resLogFileName, ss);
        }
        catch
        {
            resLogFileName = String.Empty;
        }
        return resLogFileName;
    }
}
