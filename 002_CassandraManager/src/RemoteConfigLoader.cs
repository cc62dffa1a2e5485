/*
 * Drives a set of commands, observable texts and choices, and keeps a piece of XML content
 * current. The constructor wires command models, text values and a pair of linked boolean choices.
 * Reset picks between bundled content and a cached copy by their newest timestamp. It then starts
 * a BackgroundWorker that downloads fresh content and rewrites the cache, and on completion the
 * download is adopted if it is at least as new. ExecuteCore removes the subscriptions Reset made
 * and cancels the worker. Name and sort callbacks are kept in multicast delegates that are updated
 * without locks.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

internal abstract class RemoteConfigLoader : CommandBase2, IListView, IViewItem
{
    private IOptionsSet fieldOptions;

    private IOptionsSet nameOptions;

    private IOptionsSet rangeOptions;

    private IOptionsSet formatOptions;

    private IOptionsSet styleOptions;

    private ObservableText versionText;

    private ObservableText fieldLabel;

    private ObservableText fieldCaption;

    /// <summary>
    /// Holds the current XML content. It starts empty, and Reset and OnWorkerCompleted replace it
    /// with whichever source has the newest timestamp.
    /// </summary>
    private string fieldName;

    private BooleanItem fieldColumn;

    private BooleanItem fieldKey;

    private IOptionsSet fieldSettings;

    private NameHandler nameHandler;

    private VoidAction2 sortHandler;

    private readonly IValueFormatter formatter;

    private readonly IProjectExplorer projectExplorer;

    private readonly IDesignSurface designSurface;

    private readonly IColorProvider colorProvider;

    private readonly IKeyedLookup keyedLookup;

    private readonly LicenseState licenseState;

    private readonly IIdentityInfo identityInfo;

    /// <summary>
    /// Written on the worker thread in OnDoWork and read in OnWorkerCompleted. Reset clears it
    /// before each download.
    /// </summary>
    private string downloadedContent;

    /// <summary>
    /// Newest timestamp of the content held in fieldName, used to reject older cached or downloaded
    /// copies.
    /// </summary>
    private DateTime latestTimestamp;

    /// <summary>
    /// Readonly and set to an empty string in the constructor, so name handlers always receive an
    /// empty string.
    /// </summary>
    private readonly string handlerArgument;

    private BackgroundWorker worker;

    protected abstract void RefreshState();

    protected abstract string GetBundledContent();

    protected RemoteConfigLoader(IValueFormatter formatter, IProjectExplorer projectExplorer, IDesignSurface designSurface, IColorProvider colorProvider, IKeyedLookup keyedLookup, LicenseState licenseState, IIdentityInfo identityInfo)
	{
		this.formatter = formatter ?? throw new ArgumentNullException("卵");
		this.projectExplorer = projectExplorer ?? throw new ArgumentNullException("頭");
		this.designSurface = designSurface ?? throw new ArgumentNullException("風");
		this.colorProvider = colorProvider ?? throw new ArgumentNullException("丹");
		this.keyedLookup = keyedLookup ?? throw new ArgumentNullException("休");
		this.licenseState = licenseState ?? throw new ArgumentNullException("文");
		this.identityInfo = identityInfo ?? throw new ArgumentNullException("闻");
		this.SetFieldOptions(new StateModel(() => 
			this.RefreshState()));
		this.SetNameOptions(new StateModel(() => 
			this.OpenHelp()));
		this.SetRangeOptions(new StateModel(() => 
			this.OpenHomePage()));
		this.SetFormatOptions(new StateModel(() =>
		{
			AppEnvironment.OpenFile(this.formatter.GetCopyright());
		}));
		this.SetStyleOptions(new StateModel(() => 
			this.OpenLicense()));
		this.SetVersionText(new ObservableText(this.formatter.GetVersionLabel()));
		this.SetFieldLabel(new ObservableText());
		this.SetFieldCaption(new ObservableText());
		// The two choices mirror the stored collection name. When it equals the second label,
		// fieldKey starts true and fieldColumn false; otherwise the reverse.
		bool flag = this.projectExplorer.GetSearchOptions().GetCollection().GetName() == LabelCatalog.GetSecondLabel();
		this.SetFieldColumn(new BooleanItem(!flag));
		this.GetFieldColumn().Subscribe(this.OnLabelChoiceChanged);
		this.SetFieldKey(new BooleanItem(flag));
		this.GetFieldKey().Subscribe(this.OnLabelChoiceChanged);
		this.SetFieldSettings(new StateModel(() => 
			this.RefreshState()));
		this.UpdateLicenseInfo();
		this.SetFieldName(string.Empty);
		this.handlerArgument = string.Empty;
		this.latestTimestamp = DateTime.Now;
	}

	private void OnLabelChoiceChanged(bool value)
	{
		// Only fieldColumn's value is read: true writes the first label and false writes the
		// second, whichever choice raised the change.
		this.projectExplorer.GetSearchOptions().GetCollection().SetName(this.GetFieldColumn().GetValue() ? LabelCatalog.GetFirstLabel() : LabelCatalog.GetSecondLabel());
	}

	public override void Reset()
	{
		this.SetTag("のπり虳入");
		this.downloadedContent = string.Empty;
		this.projectExplorer.AddRefreshHandler(this.OnProjectRefreshed);
		this.designSurface.AddDesignHandler(this.OnDesignChanged);
		// Bundled content is the baseline. A cached copy replaces it only when the cached copy's
		// newest timestamp is equal or later.
		this.SetFieldName(this.GetBundledContent());
		this.latestTimestamp = RemoteConfigLoader.GetLatestTimestamp(this.GetFieldName());
		// Read or parse failures are swallowed and leave the bundled content in place.
		if (File.Exists(this.GetCachePath()))
		{
			try
			{
				string text = File.ReadAllText(this.GetCachePath(), Encoding.UTF8);
				if (text.Length != 0)
				{
					// An unreadable cache yields DateTime.MinValue, which still wins the >= test
					// when the bundled content also had no readable timestamp.
					DateTime time = RemoteConfigLoader.GetLatestTimestamp(text);
					if (time >= this.latestTimestamp)
					{
						this.latestTimestamp = time;
						this.SetFieldName(text);
					}
				}
			}
			catch (Exception)
			{
			}
		}
		this.worker = new BackgroundWorker();
		this.worker.WorkerReportsProgress = true;
		this.worker.WorkerSupportsCancellation = true;
		this.worker.DoWork += this.OnDoWork;
		this.worker.RunWorkerCompleted += this.OnWorkerCompleted;
		this.worker.RunWorkerAsync();
		base.Reset();
	}

	public LegendEntry[] GetFields() =>
		this.designSurface.GetLinks().Select(this.CreateLegendEntry).ToArray();

	public void AddField(LegendEntry entry)
	{
		// The layout handler is added only when the color provider has no color for the entry's
		// kind and keyedLookup.Confirm returns true for a prompt built from the entry's title.
		if (!this.colorProvider.HasColor(entry.GetKind()) && this.keyedLookup.Confirm(entry.GetTitle() + "関"))
		{
			this.designSurface.AddLayoutHandler(entry.GetKind());
		}
	}

	public void RemoveField(LegendEntry entry)
	{
		this.designSurface.RemoveLayoutHandler(entry.GetKind());
	}

	protected override bool CanExecuteCore() =>
		true;

	protected override void ExecuteCore()
	{
		// Removes the two handlers Reset added. This method expects Reset to have run first,
		// because the worker is only created there.
		this.projectExplorer.RemoveRefreshHandler(this.OnProjectRefreshed);
		this.designSurface.RemoveDesignHandler(this.OnDesignChanged);
		if (this.worker.IsBusy)
		{
			this.worker.CancelAsync();
		}
	}

	private void OnDoWork(object sender, DoWorkEventArgs e)
	{
		WebClient webClient = new WebClient();
		TlsConfigurator.ConfigureTls();
		Stream stream;
		try
		{
			// The URL depends on two flags, one for not portable and one for licensed without an
			// expired trial, plus an integer from the search options.
			bool update = !this.formatter.IsPortable();
			bool stable = this.licenseState.IsLicensed() && !this.licenseState.IsTrialExpired();
			string updateFileUrl = this.formatter.BuildAboutText(update, stable, this.projectExplorer.GetSearchOptions().GetIntTwo());
			stream = webClient.OpenRead(updateFileUrl);
		}
		catch
		{
			// Any failure while building the URL or opening the stream leaves the stream null,
			// which ends the work without a result unless cancellation was requested.
			stream = null;
		}
		// Cancellation is checked once, after the open. A cancelled run sets e.Cancel and reads
		// nothing.
		if (this.worker.CancellationPending)
		{
			e.Cancel = true;
		}
		else
		{
			if (stream == null)
			{
				return;
			}
			using (StreamReader streamReader = new StreamReader(stream))
			{
				this.downloadedContent = streamReader.ReadToEnd();
			}
			stream.Close();
			if (this.downloadedContent.Length == 0)
			{
				return;
			}
			try
			{
				// The old cache file is deleted, its directory is ensured, and then the download
				// is written as UTF-8. File errors are ignored, so a write that fails after the
				// delete leaves no cache file.
				if (File.Exists(this.GetCachePath()))
				{
					File.Delete(this.GetCachePath());
				}
				PathUtil.EnsureDirectory(this.GetCachePath());
				File.WriteAllText(this.GetCachePath(), this.downloadedContent, Encoding.UTF8);
			}
			catch (Exception)
			{
			}
		}
	}

	private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		// Adopts the download only if it is non-empty, the run was not cancelled, and its newest
		// timestamp is equal to or later than the current one. It then notifies the name handlers.
		if (this.downloadedContent != string.Empty && !e.Cancelled && RemoteConfigLoader.GetLatestTimestamp(this.downloadedContent) >= this.latestTimestamp)
		{
			this.SetFieldName(this.downloadedContent);
			this.nameHandler?.Invoke(this.handlerArgument);
		}
	}

	private void OpenHomePage()
	{
		AppEnvironment.OpenFile(this.formatter.GetBaseUrl());
	}

	private void OpenHelp()
	{
		AppEnvironment.OpenFile(this.formatter.GetHelpUrl());
	}

	private void OpenLicense()
	{
		AppEnvironment.OpenFile(this.formatter.GetLicenseKey());
	}

	private void UpdateLicenseInfo()
	{
		// There are three cases. Portable builds show the owner and let the formatter decide
		// whether styleOptions is visible. Licensed installs show a fixed label with the
		// subscription name and hide styleOptions. Otherwise the label shows the remaining days
		// and styleOptions is shown.
		if (this.formatter.IsPortable())
		{
			this.GetFieldLabel().SetValue(this.identityInfo.GetOwner());
			this.GetFieldCaption().SetValue(string.Empty);
			this.GetStyleOptions().SetVisible(this.formatter.IsPreview());
		}
		else if (this.licenseState.IsLicensed())
		{
			this.GetFieldLabel().SetValue("Preview Project");
			this.GetFieldCaption().SetValue(this.licenseState.GetSubscription().GetDisplayName());
			this.GetStyleOptions().SetVisible(false);
		}
		else
		{
			this.GetFieldLabel().SetValue($"Release Package v{this.licenseState.GetRemainingDays()}");
			this.GetFieldCaption().SetValue(string.Empty);
			this.GetStyleOptions().SetVisible(true);
		}
	}

	private void OnProjectRefreshed()
	{
		this.UpdateLicenseInfo();
	}

	private void OnDesignChanged()
	{
		if (this.sortHandler != null)
		{
			this.sortHandler();
		}
	}

	/// <summary>
	/// Returns the latest date among the nodes matched by the fixed XPath. It reads one fixed
	/// attribute from each node and parses it exactly with a fixed format in the invariant culture.
	/// Nodes without that attribute, or with a value that does not parse, are skipped. If no node
	/// gives a date, or the XML fails to load, the result is DateTime.MinValue. For two nodes dated
	/// one day and the next, the next day is returned.
	/// </summary>
	private static DateTime GetLatestTimestamp(string content)
	{
		DateTime result = DateTime.MinValue;
		XmlDocument xmlDocument = new XmlDocument();
		// With no resolver set, loading does not fetch external DTDs or entities that the content
		// refers to.
		xmlDocument.XmlResolver = null;
		try
		{
			xmlDocument.LoadXml(content);
			XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//" + "古" + "/" + "襾" + "イ");
			if (xmlNodeList != null)
			{
				foreach (object item in xmlNodeList)
				{
					XmlNode xmlNode = item as XmlNode;
					if (xmlNode == null || xmlNode.Attributes == null || xmlNode.Attributes.Count == 0)
					{
						continue;
					}
					XmlAttribute xmlAttribute = xmlNode.Attributes["楽"];
					if (!(xmlAttribute == null))
					{
						try
						{
							DateTime dateTime = DateTime.ParseExact(xmlAttribute.Value, "テ", CultureInfo.InvariantCulture);
							if (dateTime >= result)
							{
								result = dateTime;
							}
						}
						catch (FormatException)
						{
						}
					}
				}
			}
		}
		catch (Exception)
		{
			result = DateTime.MinValue;
		}
		return result;
	}

	public IOptionsSet GetFieldOptions() => this.fieldOptions;

	private void SetFieldOptions(IOptionsSet value) => this.fieldOptions = value;

	public IOptionsSet GetNameOptions() => this.nameOptions;

	private void SetNameOptions(IOptionsSet value) => this.nameOptions = value;

	public IOptionsSet GetRangeOptions() => this.rangeOptions;

	private void SetRangeOptions(IOptionsSet value) => this.rangeOptions = value;

	public IOptionsSet GetFormatOptions() => this.formatOptions;

	private void SetFormatOptions(IOptionsSet value) => this.formatOptions = value;

	public IOptionsSet GetStyleOptions() => this.styleOptions;

	private void SetStyleOptions(IOptionsSet value) => this.styleOptions = value;

	public ObservableText GetFieldText() => this.versionText;

	private void SetVersionText(ObservableText value) => this.versionText = value;

	public ObservableText GetFieldLabel() => this.fieldLabel;

	private void SetFieldLabel(ObservableText value) => this.fieldLabel = value;

	public ObservableText GetFieldCaption() => this.fieldCaption;

	private void SetFieldCaption(ObservableText value) => this.fieldCaption = value;

	public string GetFieldName() => this.fieldName;

	private void SetFieldName(string value) => this.fieldName = value;

	public virtual bool IsFieldRequired() =>
		this.projectExplorer.GetSearchOptions().GetFlagTwo();

	public BooleanItem GetFieldColumn() => this.fieldColumn;

	private void SetFieldColumn(BooleanItem value) => this.fieldColumn = value;

	public BooleanItem GetFieldKey() => this.fieldKey;

	private void SetFieldKey(BooleanItem value) => this.fieldKey = value;

	public IOptionsSet GetFieldSettings() => this.fieldSettings;

	private void SetFieldSettings(IOptionsSet value) => this.fieldSettings = value;

	private string GetCachePath() =>
		this.formatter.GetSharedCachePath();

	/// <summary>
	/// Lock-free add: the new value is combined with the value last read and stored only if the
	/// field still holds that value, retrying otherwise, so concurrent adds do not lose each
	/// other's delegates. RemoveNameHandler, AddSorter and RemoveSorter use the same loop.
	/// </summary>
	public void AddNameHandler(NameHandler value)
	{
		NameHandler current = this.nameHandler;
		NameHandler previous;
		do
		{
			previous = current;
			Delegate combined = Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref this.nameHandler, (NameHandler)combined, previous);
		}
		while ((object)current != previous);
	}

	public void RemoveNameHandler(NameHandler value)
	{
		NameHandler current = this.nameHandler;
		NameHandler previous;
		do
		{
			previous = current;
			Delegate remaining = Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref this.nameHandler, (NameHandler)remaining, previous);
		}
		while ((object)current != previous);
	}

	public void AddSorter(VoidAction2 value)
	{
		VoidAction2 current = this.sortHandler;
		VoidAction2 previous;
		do
		{
			previous = current;
			Delegate combined = Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange(ref this.sortHandler, (VoidAction2)combined, previous);
		}
		while ((object)current != previous);
	}

	public void RemoveSorter(VoidAction2 value)
	{
		VoidAction2 current = this.sortHandler;
		VoidAction2 previous;
		do
		{
			previous = current;
			Delegate remaining = Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange(ref this.sortHandler, (VoidAction2)remaining, previous);
		}
		while ((object)current != previous);
	}

	private LegendEntry CreateLegendEntry(LinkDefinition link) =>
		new LegendEntry(link.GetName(), link.GetUrl(), link.GetDescription(), link, this.colorProvider.GetColor(link), link.GetIsHidden());
}
