/*
 * Start schedules a check once enough days have passed since the stored last-check date, and the
 * download begins only when the shell reports CheckingVersions. Stop runs a manual check and shows
 * a progress message. Each run creates a new BackgroundWorker. It waits briefly, downloads an XML
 * version list, and turns the newer application nodes into an HTML report in _outputString. The
 * worker thread writes _hasUpdate and _lastException, and the completion handler reads them. From
 * there it either updates the message of a manual check or raises OnUpdateAvailable.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.IO;
using System.Net;
using System.Threading;

/// <summary>
/// Downloads the version list in the background and
/// reports the versions that are newer than the
/// running one.
/// </summary>
sealed class UpdateChecker :
    ActionBase2,
    IEditorModel,
    IViewBase
{
    /// <summary>
    /// Starts empty and is replaced only when a run finds an update, so GetText returns the last
    /// report found.
    /// </summary>
    private string _outputString;
    /// <summary>
    /// Raised only from the completion handler, and only when the run found at least one newer
    /// version.
    /// </summary>
    private event CancelHandler OnUpdateAvailable;
    private readonly IShellView _scheduler;
    private readonly IProjectExplorer _monitor;
    private readonly ILogger _clock;
    private readonly IValueFormatter _application;
    private readonly IIdentityInfo _updateSource;
    private readonly LicenseState _drives;
    private BackgroundWorker _worker;
    /// <summary>
    /// True for a manual check started by Stop and false for one scheduled by Start. It shortens
    /// the initial delay and decides whether completion writes status messages.
    /// </summary>
    private bool _passedSchedule;
    private bool _hasUpdate;
    /// <summary>
    /// The instance that last scheduled a check. Stop cancels its worker, and ResetState clears the
    /// reference only on that same instance.
    /// </summary>
    private static UpdateChecker _current;
    /// <summary>
    /// Holds any failure from the worker thread so a manual check can show its message as the
    /// title.
    /// </summary>
    private Exception _lastException;

    public UpdateChecker(
        IValueFormatter application, 
        IIdentityInfo updateSource,
        LicenseState drives,
        IShellView scheduler,
        IProjectExplorer monitor,
        ILogger clock)
    {
        if (application == null)
            throw new ArgumentNullException(nameof(application));

        if (updateSource == null)
            throw new ArgumentNullException(nameof(updateSource));

        if (drives == null)
            throw new ArgumentNullException(nameof(drives));

        if (scheduler == null)
            throw new ArgumentNullException(nameof(scheduler));

        if (monitor == null)
            throw new ArgumentNullException(nameof(monitor));

        if (clock == null)
            throw new ArgumentNullException(nameof(clock));

        _application = application;
        _updateSource = updateSource;
        _drives = drives;
        _scheduler = scheduler;
        _monitor = monitor;
        _clock = clock;

        _outputString = string.Empty;
    }

    public void Start()
    {
        // For example, a last check 3 days ago with an interval of 7 gives 3 >= 7, which is false,
        // so nothing is scheduled until 7 or more days have passed.
        if (DateTime.Now.Subtract(_monitor.GetSearchOptions().GetDateOne()).TotalDays >= _monitor.GetSearchOptions().GetIntOne())
        {
            _current = this;
            _passedSchedule = false;
            // Today's date at midnight is stored, so the next interval counts from the start of
            // today.
            _monitor.GetSearchOptions().SetDateOne(DateTime.Now.Date);
            // This only subscribes; the download starts later when the shell reports
            // CheckingVersions.
            _scheduler.AddShowHandler(new ReportHandler2(HandleIndexEvents));
        }
    }

    public void Stop()
    {
        // Cancels the scheduled instance's worker, if it is busy, before the manual run starts.
        _current?.StopWorker();

        _passedSchedule = true;

        // A manual run waits only 10 × 50 ms before downloading.
        RunWorkerAsync();

        _clock.ShowMessage("Checking for application & drive updates", String.Empty, "This will take just a moment..");

        StopWorker();
    }

    public override void Hide()
    {
        AppEnvironment.OpenFile(_application.GetFileExtension());
        Close();
    }

    protected override bool CanRun()
    {
        return true;
    }

    protected override void ResetState()
    {
        base.ResetState();

        StopWorker();

        // The casts to object force a reference comparison, so resetting any other checker leaves
        // the scheduled instance reachable by Stop.
        if ((object)this == (object)_current)
            _current = null;
    }

    private void HandleIndexEvents(ReportInfo index)
    {
        switch (index)
        {
            // CheckingVersions starts a fresh worker, RestartCheck unsubscribes and cancels, Start
            // is ignored, and any other value throws.
            case ReportInfo.CheckingVersions:
                RunWorkerAsync();
                break;
            case ReportInfo.RestartCheck:
                // A new delegate removes the earlier subscription because delegates compare equal
                // by target and method.
                _scheduler.RemoveShowHandler(new ReportHandler2(HandleIndexEvents));
                StopWorker();
                break;
            case ReportInfo.Start:
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(index));
        }
    }

    private void RunWorkerAsync()
    {
        // Each run gets a new worker and the previous reference is dropped, so StopWorker can
        // cancel only the latest one.
        _worker = new BackgroundWorker
        {
            WorkerReportsProgress = true,
            WorkerSupportsCancellation = true
        };

        _worker.DoWork += backgroundWorker_DoWork;
        _worker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;

        _worker.RunWorkerAsync();
    }

    private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
        // Results are reset on every run so completion never sees values left from an earlier run.
        _hasUpdate = false;
        _lastException = null;

        // The delay is 100 × 50 ms = 5 s for a scheduled run and 10 × 50 ms = 0.5 s for a manual
        // one. Cancellation is checked in each 50 ms slice.
        for (int i = _passedSchedule ? 10 : 100; i > 0; i--)
        {
            if (_worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            Thread.Sleep(50);
        }

        try
        {
            var webClient = new WebClient();

            // The TLS settings must be applied before OpenRead sends the request.
            TlsConfigurator.ConfigureTls();

            // True only when licensed and the trial is not expired; it is passed with GetIntTwo to
            // build the request address.
            var testAll = (_drives.IsLicensed() && !_drives.IsTrialExpired());

            var imageUrl = _application.BuildAboutText(
                true,
                testAll,
                _monitor.GetSearchOptions().GetIntTwo()
            );

            var stream = webClient.OpenRead(imageUrl);

            // A cancellation that arrives during the download is honoured here; once parsing
            // starts, the run goes to the end.
            if (_worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // A null stream ends the run with no update and no exception, so a manual check
            // reports the latest-version text.
            if (stream == null)
                return;

            try
            {
                ReadVersionStream(stream);
            }
            finally
            {
                stream.Close();
            }
        }
        catch (Exception ex)
        {
            // Every failure is recorded instead of thrown, so completion sees a normal,
            // non-cancelled run. _hasUpdate is assigned only at the end of ReadVersionStream.
            _lastException = ex;
        }
    }

    private void ReadVersionStream(Stream stream)
    {
        // With a null resolver, Load fetches no external DTDs or entities.
        var document = new XmlDocument { XmlResolver = null };

        using (var sr = new StreamReader(stream))
        {
            var xml = sr.ReadToEnd();

            // An empty body is raised as an error, and on a manual check its message becomes the
            // title.
            if (xml.Length == 0)
                throw new ValidationException2("Downloaded Zero Bytes from Update - Check Proxy");

            using (var reader = new StringReader(xml))
                document.Load(reader);
        }

        // "//application" matches application elements at any depth.
        var nodes = document.SelectNodes("//application");
        
        if (nodes == null || nodes.Count == 0)
            throw new ValidationException2("Invalid Schema Downloaded From Update - Check Proxy");

        var currentVersion = AppEnvironment.GetVersion();
        // Starts at 0.0 so the first accepted newer version replaces it.
        var maxVersion = new Version(0,0);
        string output;

        using (var stringWriter = new StringWriter())
        {
            // process individual update nodes.
            foreach (XmlNode nod in nodes)
            {
                // make sure the node has at least one attribute;
                if (nod.Attributes == null || nod.Attributes.Count == 0)
                    continue;

                // grab a handle to the code node;
                var codeNode = nod.Attributes["verCode"];

                // code node does not exist
                if (codeNode == null) 
                    continue;

                // convert the node verCode to a version;
                var nodeVersion = VersionFormatter.ParseVersion(codeNode.Value);

                // skip versions that are not newer than the running one;
                if (nodeVersion <= currentVersion) 
                    continue;
                
                // index into the verUploaded field of the node;
                var nameNode = nod.Attributes["verUploaded"];

                // node does not exist.
                if (nameNode == null)
                    continue;

                DateTime creationTime;

                try
                {
                    // convert the verUploaded time string to datetime;
                    creationTime = DateTime.ParseExact(nameNode.Value, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    // A timestamp that does not match the exact pattern, such as one without
                    // seconds, skips the whole node.
                    continue;
                }

                // append the node text to the output
                stringWriter.WriteLine($"<!-- converted code version {VersionFormatter.FormatVersion(nodeVersion)} for update deployment {creationTime.ToShortDateString()} -->");

                // Omitting the declaration lets each node go into the shared writer as a fragment,
                // with no header per node.
                using (var writer = XmlWriter.Create(stringWriter, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    nod.WriteTo(writer);
                    writer.Flush();
                }

                stringWriter.WriteLine("<!-- downloaded; inserted packages highlighted to the left of the table --></tr>");

                // grab the highest version we've seen so we can prove it to the user.
                if (maxVersion < nodeVersion)
                    maxVersion = nodeVersion;
            }

            output = stringWriter.ToString();
        }

        // we have an update.
        _hasUpdate = output != string.Empty;

        // Each accepted node writes at least its leading comment line, so the output is non-empty
        // exactly when one node passed every filter.
        if (_hasUpdate)
        {
            // maxVersion is printed with Version.ToString, so a highest version of 2.1 shows as
            // "Available 2.1".
            _outputString =
                $"<html><body><p style=\"font-family:Courier New\">{_application.GetVendorName()} " +
                $"!Available {maxVersion}, Current {_updateSource.GetLocation()}! - <br>" +
                output +
                $"</table>" +
                $"<p>&nbsp</p>" +
                $"<p>&nbsp</p>" +
                $"<p>&nbsp</p>" +
                $"</body></html>";
        }
    }

    private void backgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
        // A cancelled run reports nothing at all.
        if (e.Cancelled)
            return;

        // A manual check with no update gets the exception message as its title, or the
        // latest-version text when nothing failed.
        if (_passedSchedule && !_hasUpdate)
        {
            _clock.SetName("Example text");

            if (_lastException != null)
            {
                _clock.SetTitle(_lastException.Message);
                return;
            }

            if (!_hasUpdate)
            {
                _clock.SetTitle("You already have the latest version from " + _application.GetSettingsFileName() + ".");
                return;
            }
        }

        if (_hasUpdate)
        {
            // The message opened by Stop is closed only for manual checks, before the event is
            // raised.
            if (_passedSchedule)
                _clock.Close();

            // A scheduled run with no update or a failure shows nothing, because only this event
            // signals a result.
            OnUpdateAvailable?.Invoke();
        }
    }

    private void StopWorker()
    {
        // The IsBusy guard skips finished workers, and CancelAsync only sets the flag that DoWork
        // polls.
        if (_worker != null && _worker.IsBusy)
            _worker.CancelAsync();
    }

    public string GetText()
    {
        return _outputString;
    }

    public override bool IsVisible()
    {
        return false;
    }

    public void AddChanged(CancelHandler handler)
    {
        OnUpdateAvailable += handler;
    }

    public void RemoveChanged(CancelHandler handler)
    {
        OnUpdateAvailable -= handler;
    }
}
