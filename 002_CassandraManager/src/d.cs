/*
 * Gathers several small pieces of a desktop client's UI and start-up. The program entry point sets
 * up process-wide encoding, hashing and rendering options, fills a service container with
 * interface-to-type registrations (many string-keyed implementations of one item-sink interface),
 * and then hands the container to a bootstrap object to run. A dialog places a single lazily
 * built, read-only code editor over its content panel to show text and exposes a bound action
 * button. The rest are small helpers: menu items keyed by strings that also appear among the
 * container registrations, a count-labelled list item, a numeric-literal tokenizer, a null-checked
 * string triple and a spin-edit bar binding.
 */
using CassandraManager;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cassandra;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

/// <summary>
/// Dialog with one content panel and a button row. ShowMessage shows text in an overlay editor that
/// it creates on first use. Handler exposes the binding made for ActionButton.
/// </summary>
internal class DialogForm : BaseDialog, INamedSource2, IEntityBase
{
	/// <summary>
	/// Designer-style constructor: actionBinding stays null here, so Handler returns null for
	/// dialogs built this way.
	/// </summary>
	public DialogForm()
	{
		this.InitializeComponent();
	}

	public DialogForm(ControlBinder psToolList, Form parent) : base(psToolList, parent)
	{
		this.InitializeComponent();
		// Binds ActionButton through the same ControlBinder handed to the base class. Handler
		// returns this binding, so other code can attach behaviour to the button.
		this.actionBinding = psToolList.BindSimpleButton(this.ActionButton);
	}

	/// <summary>
	/// Shows the text in a read-only editor laid over ContentPanel. The first call builds and
	/// positions the editor, and every call, the first included, only replaces its text.
	/// </summary>
	public void ShowMessage(string sText)
	{
		if (this.overlay == null)
		{
			// CreateOverlay returns null here, and the next lines use its result directly, so a
			// derived dialog must override it to return an editor before ShowMessage is called.
			this.overlay = this.CreateOverlay();
			this.overlay.Parent = this.ContentPanel;
			// Anchored on all four sides, the overlay keeps its 12 px margins when the sizable
			// dialog is resized, because it grows and shrinks with ContentPanel.
			this.overlay.Anchor = (AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom);
			this.overlay.Location = new Point(12, 12);
			// This insets the overlay by 12 px on every side of ContentPanel's client area. For a
			// 539x216 client area it comes out at 515x192, placed at (12,12).
			this.overlay.Size = new Size(this.ContentPanel.ClientSize.Width - 24, this.ContentPanel.ClientSize.Height - 24);
			// Read-only is set once at creation. Later calls only call SetText, so the user never
			// gets to edit the message.
			this.overlay.SetReadOnlyState(true);
		}
		this.overlay.SetText(sText);
	}

	/// <summary>
	/// Pins RightButton 12 px from the button panel's right edge. With the 539 px panel and a 75 px
	/// wide button this gives 539 - 75 - 12 = 452, the same left edge the designer code sets. Only
	/// RightButton is moved, because ActionButton keeps its fixed left position.
	/// </summary>
	protected override void LayoutButtons()
	{
		this.RightButton.Left = this.ButtonPanel.Width - this.RightButton.Width - 12;
	}

	protected virtual CodeEditor CreateOverlay()
	{
		return null;
	}

	public INodeSource Handler()
	{
		return this.actionBinding;
	}

	/// <summary>
	/// Releases the designer components container, if one was assigned, before the base class
	/// disposes the form and its controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// In this layout ContentPanel is 216 px high and ButtonPanel starts at y = 216 with a height of 50,
	/// which gives the 266 px client height. LeftButton is hidden and placed far outside the visible
	/// area. ActionButton is moved to child index 0 last, so it ends up first in the panel's
	/// control order.
	/// </summary>
	private void InitializeComponent()
	{
		this.ActionButton = new SimpleButton();
		this.ButtonPanel.BeginInit();
		this.ButtonPanel.SuspendLayout();
		this.ContentPanel.BeginInit();
		base.SuspendLayout();
		this.ButtonPanel.Controls.Add(this.ActionButton);
		this.ButtonPanel.Location = new Point(0, 216);
		this.ButtonPanel.Size = new Size(539, 50);
		this.ButtonPanel.Controls.SetChildIndex(this.LeftButton, 0);
		this.ButtonPanel.Controls.SetChildIndex(this.RightButton, 0);
		this.ButtonPanel.Controls.SetChildIndex(this.ActionButton, 0);
		this.ContentPanel.Size = new Size(539, 216);
		this.RightButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		this.RightButton.Appearance.Font = new Font("Tahoma", 10f);
		this.RightButton.Appearance.Options.UseFont = true;
		this.RightButton.DialogResult = DialogResult.Cancel;
		this.RightButton.Location = new Point(452, 14);
		this.LeftButton.Appearance.Font = new Font("Tahoma", 10f);
		this.LeftButton.Appearance.Options.UseFont = true;
		this.LeftButton.DialogResult = DialogResult.Cancel;
		this.LeftButton.Location = new Point(2336, 0);
		this.LeftButton.Visible = false;
		this.ActionButton.Appearance.Font = new Font("Tahoma", 10f);
		this.ActionButton.Appearance.Options.UseFont = true;
		this.ActionButton.Location = new Point(12, 14);
		this.ActionButton.Name = "btnDefJson";
		this.ActionButton.Size = new Size(125, 25);
		this.ActionButton.TabIndex = 3;
		this.ActionButton.Text = "Default JSON";
		base.CancelButton = this.RightButton;
		base.ClientSize = new Size(539, 266);
		this.Font = new Font("Tahoma", 10f);
		base.FormBorderStyle = FormBorderStyle.Sizable;
		base.Name = "frmEditOptionalParameterClusterSSH";
		this.Text = "Optional parameter";
		this.ButtonPanel.EndInit();
		this.ButtonPanel.ResumeLayout(false);
		this.ContentPanel.EndInit();
		base.ResumeLayout(false);
	}

	/// <summary>
	/// Set only by the two-argument constructor and returned unchanged by Handler.
	/// </summary>
	private readonly INodeSource actionBinding;

	/// <summary>
	/// Null until the first ShowMessage call, then reused by every later call.
	/// </summary>
	private CodeEditor overlay;

	private IContainer components;

	public SimpleButton ActionButton;
}

/// <summary>
/// List item created with the "hyHidePass" key, the same literal that HeadingElementRenderer is
/// registered under in Program.RegisterServices. Its label shows how many items it holds.
/// </summary>
internal sealed class ItemCountReport : ItemListBase<IContextItem>
{
	internal ItemCountReport(string name) : base("hyHidePass")
	{
		// Until Process runs, the label is the given name placed between two table strings.
		base.SetLabel(EmbeddedStringTable.GetString(1324662344) + name + EmbeddedStringTable.GetString(1324735050));
	}

	public override void Process(IDocumentNode[] nodes)
	{
		base.Process(nodes);
		// The label is rebuilt after the base class has processed the nodes, so the count shows
		// the result of this pass. If the base keeps 3 items, 3 is joined between the two table
		// strings.
		base.SetLabel(EmbeddedStringTable.GetString(1324735015) + base.Items().Length + EmbeddedStringTable.GetString(1324734997));
	}

	public override Image GetIcon()
	{
		return IconCatalog.fwm();
	}

	public override ActionMode GetDisplayMode()
	{
		// Reports the Del display mode for this item.
		return ActionMode.Del;
	}
}

internal sealed class PatternMatchItem : NamedEntity
{
	public PatternMatchItem(string replace) : base(replace)
	{
	}
}

/// <summary>
/// Tokenizer that turns each regex match into a PatternMatchItem holding the matched text.
/// </summary>
internal sealed class PatternMatcher : RegexTokenizer
{
	/// <summary>
	/// Matches an optional sign followed by digits, by digits around a decimal point, or by digits
	/// with a trailing point. The alternatives are tried left to right and the first one that
	/// succeeds is kept. For "-3.5", "[0-9]+" matches "3" first, so the tokens are "-3" and then
	/// ".5".
	/// </summary>
	public PatternMatcher() : base("([+-]?(([0-9]+)|([0-9]*\\.[0-9]+)|([0-9]+\\.)))", false)
	{
	}

	protected override NamedEntity CreateResult(Match match)
	{
		return new PatternMatchItem(match.Value);
	}
}

/// <summary>
/// Immutable holder of three strings. Each must be non-null, but empty strings are accepted.
/// </summary>
internal sealed class StringTriple
{
	public StringTriple(string title, string category, string description)
	{
		// The checks run in argument order, so when several arguments are null the exception names
		// the first of them.
		if (title == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324662411));
		}
		if (category == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324662388));
		}
		if (description == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324662369));
		}
		this.title = title;
		this.category = category;
		this.description = description;
	}

	public string Title()
	{
		return this.title;
	}

	public string Category()
	{
		return this.category;
	}

	public string Description()
	{
		return this.description;
	}

	private readonly string title;

	private readonly string category;

	private readonly string description;
}

/// <summary>
/// Menu item keyed "CloseAllTabs", the literal that EventForwarder2 is registered under in
/// RegisterServices. It shows its shortcut text as its display name.
/// </summary>
internal sealed class AlwaysAcceptFilter : MenuItem
{
	internal AlwaysAcceptFilter() : base("CloseAllTabs")
	{
	}

	/// <summary>
	/// Accepts every node, including null, so the item is never filtered out by node type.
	/// </summary>
	public override bool CanAccept(IDocumentNode node)
	{
		return true;
	}

	public override Image GetIcon()
	{
		return IconCatalog.fxg();
	}

	public override string GetDisplayName()
	{
		return "Ctrl + F4";
	}
}

internal static class Program
{
	[STAThread]
	internal static void Main()
	{
		// Makes the code-page encodings available through Encoding.GetEncoding. Without this, .NET
		// Core and later only provide the Unicode and a few base encodings.
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		// Every later request for an external MD5 hasher gets a new Md5Hasher2 from this delegate.
		MD5Hash.CreateExternalMd5Hasher = delegate
		{
			return new Md5Hasher2();
		};
		Application.EnableVisualStyles();
		// Must be called before the first window is created, or WinForms throws an
		// InvalidOperationException.
		Application.SetCompatibleTextRenderingDefault(false);
		AppBootstrap.fnf("Please wait...");
		UnityServiceLocator container = new UnityServiceLocator();
		Program.RegisterServices(container);
		Program.Run(container);
	}

	/// <summary>
	/// The container is passed as AppConfig, so the bootstrap resolves everything from the
	/// registrations made by RegisterServices.
	/// </summary>
	private static void Run(AppConfig container)
	{
		AppBootstrap bootstrap = new AppBootstrap(container);
		bootstrap.Run();
	}

	/// <summary>
	/// Registers the container itself first, then maps interfaces to types through the two calls
	/// ConvertA and ConvertB. The IItemSink registrations each take a string, and these strings are
	/// what set the many IItemSink implementations apart.
	/// </summary>
	private static void RegisterServices(AppConfig container)
	{
		// Registers the container as its own AppConfig, so any resolved type that takes an
		// AppConfig receives this same instance.
		container.Write<AppConfig>(container);
		container.ConvertA<IEditorModel, UpdateChecker>();
		container.ConvertA<IEditorView, HtmlPreviewForm>();
		container.ConvertA<IViewBinding, SessionPresenter>();
		container.ConvertA<IItemSink, ContextWrapper>(EmbeddedStringTable.GetString(1324662039));
		container.ConvertA<IFormEditor, FormEditor>();
		container.ConvertA<ITextOptions, ActivationPage>();
		container.ConvertA<IViewModelBinder, ViewModelBinder>();
		container.ConvertA<IItemSink, ServiceHostBinding>(EmbeddedStringTable.GetString(1324662569));
		container.ConvertA<INamedConnection, LicensePresenter>();
		container.ConvertA<IListEditor, DetailsDialog>();
		container.ConvertA<IBindable3, ItemBinder>();
		container.ConvertA<IRefreshable, ContextHandler2>();
		// This line and the next form a chain: IValueFormatter is mapped to LocalStorageBase,
		// which is itself mapped to TextTemplate.
		container.ConvertB<LocalStorageBase, TextTemplate>();
		container.ConvertB<IValueFormatter, LocalStorageBase>();
		container.ConvertA<LicenseStore, NameSequence>();
		container.ConvertA<IItemSink, ResourceHandler>(EmbeddedStringTable.GetString(1324659392));
		// The plain literal that PassThroughRule passes.
		container.ConvertA<IItemSink, ShareLinkCommand>("ELEMENT");
		container.ConvertA<IIdentityInfo, StatusLine>();
		container.ConvertA<IErrorReporter2, ErrorReporter>();
		container.ConvertB<IItemRepository<EditorState>, ChecksummedStore<EditorState>>();
		container.ConvertA<IReloadable, PageOpenCommand>();
		container.ConvertA<IDisposable2, FileImportCommand>();
		// The plain literal that AlwaysVisibleItem passes.
		container.ConvertA<IItemSink, ActionDispatcher>("WriteTime");
		container.ConvertA<IItemSink, ServiceHandler>(EmbeddedStringTable.GetString(1324658822));
		container.ConvertA<IFormController, BackgroundRunner>();
		container.ConvertA<IProgressReporter, ProgressDialog>();
		container.ConvertA<IPropertyProvider, SessionBridge2>();
		container.ConvertB<IHostedServiceBinding, HostedServiceBinding>();
		container.ConvertB<IDesignSurface, RecentItemsManager>();
		container.ConvertB<IToolbarModel, DocumentTabs>();
		container.ConvertB<IAcceptor, ViewPresenter>();
		container.ConvertB<IColorProvider, CommandDispatcher>();
		container.ConvertB<IBlockStore, SelectionManager>();
		container.ConvertB<INamedSource, BlockFieldsSource>();
		container.ConvertB<IDocumentController, TableSyncHandler>();
		// Maps one interface to another. IDocumentController is mapped to TableSyncHandler on the
		// line above, so IProjectExplorer depends on that mapping.
		container.ConvertB<IProjectExplorer, IDocumentController>();
		container.ConvertA<IErrorReporter, ErrorReporter2>();
		container.ConvertA<INavigator, MessageService>();
		container.ConvertA<IKeyedLookup, FormFieldReader>();
		container.ConvertA<INameProvider, NameProvider>();
		container.ConvertA<InputService, InputDialogService>();
		container.ConvertB<IShellView, PipelineBuilder>();
		container.ConvertB<IViewHandler, MainForm>();
		container.ConvertA<IHost, ShellHost>();
		container.ConvertB<ControlBinder, ControlWrapperFactory>();
		container.ConvertA<IItemSink, CommandDispatcher2>(EmbeddedStringTable.GetString(1324659709));
		container.ConvertA<IItemSink, RequestHandler>(EmbeddedStringTable.GetString(1324658877));
		container.ConvertA<IItemSink, ChangeHandler2>(EmbeddedStringTable.GetString(1324658939));
		container.ConvertA<IItemSink, ShellPresenter>(EmbeddedStringTable.GetString(1324668009));
		container.ConvertA<IItemSink, WatchHandler>(EmbeddedStringTable.GetString(1324659365));
		// Same literal as the base key of SecondaryFilter.
		container.ConvertA<IItemSink, EventForwarder3>("IndividualLogPage");
		container.ConvertA<IItemSink, RecordAdapter>(EmbeddedStringTable.GetString(1324662702));
		container.ConvertA<IItemSink, ReferenceBinder>(EmbeddedStringTable.GetString(1324735253));
		container.ConvertA<IItemSink, ServiceBinding2>(EmbeddedStringTable.GetString(1324735481));
		container.ConvertA<IItemSink, OpenByNameSink>(EmbeddedStringTable.GetString(1324662068));
		container.ConvertA<IItemSink, ForwardingSink>(EmbeddedStringTable.GetString(1324662746));
		container.ConvertA<IItemSink, ActionRelay>(EmbeddedStringTable.GetString(1324662359));
		container.ConvertA<IItemSink, ItemCommandRunner>(EmbeddedStringTable.GetString(1324659158));
		container.ConvertA<IUndoable, DocumentCommandHandler>();
		container.ConvertA<IDataTableEditor, TableViewModel>();
		container.ConvertA<IGridView, DataTableEditor>();
		container.ConvertA<IGridBindable, GridBinding>();
		container.ConvertA<IItemSink, ServiceContext>(EmbeddedStringTable.GetString(1324659329));
		container.ConvertA<IQueryEditor, ProfileEditor2>();
		container.ConvertA<IConfigSource, auz>();
		container.ConvertA<IBindable, SessionView>();
		container.ConvertA<ISettingsSink, SshConnectionTest>();
		// Keyed by Defaults.DefaultName rather than by a literal or a table string.
		container.ConvertA<IItemSink, DefaultItemHandler>(Defaults.DefaultName);
		container.ConvertA<IItemSink, WorkspaceContext>(EmbeddedStringTable.GetString(1324659574));
		container.ConvertA<IItemSink, ProviderWrapper>(EmbeddedStringTable.GetString(1324734664));
		container.ConvertA<IFileSink, ExportOptionsPresenter>();
		container.ConvertA<IEntryEditor, EntryListForm>();
		container.ConvertA<IBoundView, PropertyBinder2>();
		container.ConvertA<IItemSink, ElementRendererDispatcher>(EmbeddedStringTable.GetString(1324662298));
		container.ConvertA<IItemSink, ElementHandler>(EmbeddedStringTable.GetString(1324734937));
		container.ConvertA<IPanelHost2, EditorPresenter>();
		container.ConvertA<IBasicSource, PasswordChangeForm>();
		container.ConvertA<IListBinding, PanelBinding>();
		container.ConvertA<IItemSink, ContextBinder>(EmbeddedStringTable.GetString(1324735514));
		container.ConvertA<IItemSink, ExportSourceAdapter>(EmbeddedStringTable.GetString(1324734594));
		container.ConvertA<IPanelHostSink, DocumentEditor>();
		container.ConvertA<IDataSource, ChangePasswordForm>();
		container.ConvertA<IProfileBinding, ProfileBinding>();
		container.ConvertA<IItemSink, BoundHandler>(EmbeddedStringTable.GetString(1324735345));
		// The plain literal that SelectionCountItem (a role's drop entry) passes.
		container.ConvertA<IItemSink, BoundHandler>("grvContextMenu");
		container.ConvertA<FileCommandSink, MessageHub>();
		container.ConvertA<IItemSink, ImportContext>(EmbeddedStringTable.GetString(1324729637));
		container.ConvertA<IDatabaseExplorer, CqlScriptRunner>();
		container.ConvertA<IPageHost, ErrorNavigationPage>();
		container.ConvertA<ISearchHost, SearchPresenter>();
		container.ConvertA<IRecordSink, ChangeRegistry>();
		container.ConvertA<ISessionContext, TableEditor>();
		container.ConvertA<IDocumentTree, WorkspaceForm2>();
		container.ConvertA<IViewPresenter, MainPresenter>();
		container.ConvertA<IMainView, PageView>();
		container.ConvertA<IItemSink, ConnectionCommandHandler>(EmbeddedStringTable.GetString(1324734547));
		container.ConvertA<IFileSource, ExportController>();
		container.ConvertA<IColumnEditor, EntryDialog>();
		container.ConvertA<IMappable, EntityMapping>();
		container.ConvertA<IRowExporter, RecordMapper>();
		container.ConvertA<IPipeline, ProfileEditor>();
		container.ConvertA<IOptionsSource, SettingsDialog2>();
		container.ConvertA<IViewModelMapper, ViewModelMapper>();
		container.ConvertA<FolderCommandSink, PageTracker>();
		container.ConvertA<IRecordView, PageManager>();
		container.ConvertA<IPageEditor2, TreeEditorForm>();
		container.ConvertA<IPresenter2, ItemPresenter>();
		container.ConvertA<IItemSink, ManagerResolverBinding>(EmbeddedStringTable.GetString(1324734868));
		container.ConvertA<IItemSink, ConnectionBinding>(EmbeddedStringTable.GetString(1324735934));
		container.ConvertA<IFilterSource, ScanCoordinator>();
		container.ConvertA<IFilterPanel, PromptForm>();
		container.ConvertA<IMetadataBinding, MetadataBinding>();
		container.ConvertA<IFilterRule, RangeMapper>();
		container.ConvertA<IReportSource2, SessionController>();
		container.ConvertA<ISortableSource, EditDialog>();
		container.ConvertA<IPairBinder, PairBinder>();
		container.ConvertA<LinkCommandSink, EventRouter>();
		container.ConvertA<IBatchProcessor, ItemEditorPresenter>();
		container.ConvertA<IFieldGroup, RibbonMainForm>();
		container.ConvertA<IConnectable, PairBinder2>();
		container.ConvertA<IItemSink, SourceBinding>(EmbeddedStringTable.GetString(1324734511));
		container.ConvertA<IItemSink, ItemSourceBinding>(EmbeddedStringTable.GetString(1324735676));
		container.ConvertA<AttributeCommandSink, CompletionRegistry>();
		container.ConvertA<ResultModel, PageEditorPresenter>();
		container.ConvertA<IStatsSource, SettingsForm3>();
		container.ConvertA<IView, SettingsPresenter>();
		container.ConvertA<IItemSink, ConfigBinding>(EmbeddedStringTable.GetString(1324730128));
		// Same literal as the base key of ItemCountReport.
		container.ConvertA<IItemSink, HeadingElementRenderer>("hyHidePass");
		container.ConvertA<IChangeSink, SubscriptionRegistry>();
		container.ConvertA<IDataGridController, SearchPanel>();
		container.ConvertA<IEditorView2, SettingsTabsView>();
		container.ConvertA<IPresenter3, ConnectionPresenter>();
		container.ConvertA<IItemSink, ExportContext>(EmbeddedStringTable.GetString(1324734809));
		container.ConvertA<IItemSink, PairedBinding>(EmbeddedStringTable.GetString(1324735795));
		container.ConvertA<IFileBatchController, FileBatchController>();
		container.ConvertA<IExportView, ExportForm2>();
		container.ConvertA<IWorkspacePresenter, WorkspacePresenter>();
		container.ConvertA<IWorkspaceOps, ConnectionContext>();
		// The same literal is used by FileCheckItem.
		container.ConvertA<IItemSink, ItemDispatcher>("AsOf");
		container.ConvertA<IItemSink, SettingsHandler>(EmbeddedStringTable.GetString(1324662107));
		container.ConvertA<IConnectionSettings, LicenseStatus>();
		container.ConvertA<IDocumentSource, BannerDialog>();
		container.ConvertA<IStatusService, StatusService>();
		// The plain literal that PlaceholderNode2 passes.
		container.ConvertA<IItemSink, FeedHandler>("Error");
		container.ConvertA<EditorSettings, PreferencesPage>();
		container.ConvertA<IReportDesigner, SettingsForm2>();
		container.ConvertA<IBindingMarker, EditorBinding>();
		container.ConvertA<IResettable, ConfigResetter>();
		container.ConvertA<IDisplayInfo, DisplayInfo>();
		container.ConvertA<ISettingsStore, AboutDialog>();
		container.ConvertA<IConfigPresenter, ConfigurationPresenter>();
		container.ConvertA<Logger, ServiceReference>();
		container.ConvertA<ILogger, MessageDialogService>();
		container.ConvertA<IItemSink, CachedSession>(EmbeddedStringTable.GetString(1324659309));
		container.ConvertA<IListView, ViewModel>();
		container.ConvertA<IFormContext, AppearanceView>();
		container.ConvertA<ISyncController, ItemSyncController>();
		container.ConvertA<IChangeApplier, EventHandlerBase>();
		container.ConvertA<IStringSetting, StringSetting>();
		container.ConvertA<IStringStore, SaveFileDialogAdapter>();
		container.ConvertB<IDisposer, ResolvingAdapter>();
		container.ConvertA<IItemSink, EventForwarder>(EmbeddedStringTable.GetString(1324667932));
		container.ConvertA<IDocumentView, DocumentView>();
		container.ConvertA<IObjectExplorer, ObjectExplorer>();
		container.ConvertA<IActivatable, WorkspacePresenter2>();
		container.ConvertA<IImportTarget, DatabaseTableHandler>();
		// The same literal is TextValueItem's key (script to clipboard).
		container.ConvertA<IItemSink, ClipboardCopier>("View");
		container.ConvertA<IItemSink, ItemSelectionHandler>(EmbeddedStringTable.GetString(1324736266));
		container.ConvertA<IStatusHost, CopyTextAction>();
		container.ConvertA<INamedSource2, EditorFactory>();
		container.ConvertA<IRecordRoot, RecordWrapper>();
		container.ConvertA<ItemWriter, SourceWrapper>();
		container.ConvertA<IDocumentHandler, PairedService>();
		container.ConvertA<ITableView, SyncSession>();
		container.ConvertA<IWorkspace, SettingsForm>();
		container.ConvertA<IModelViewBinder, ModelViewBinder>();
		container.ConvertA<IItemSink, ActionHandler>(EmbeddedStringTable.GetString(1324729755));
		container.ConvertB<ActionBase, ServiceCommand>();
		// Same literal as the base key of AlwaysAcceptFilter.
		container.ConvertA<IItemSink, EventForwarder2>("CloseAllTabs");
		container.ConvertA<IWorkspace2, ImportViewModel>();
		container.ConvertA<ISheetEditor, ExportForm>();
		container.ConvertA<ISettingsPresenter, SettingsPresenter2>();
		container.ConvertB<IWorkbookLoader, ServiceBinding>();
		container.ConvertA<IItemSink, SelectionHandler>(EmbeddedStringTable.GetString(1324730210));
		container.ConvertA<ConnectionOptions2, BatchRunner>();
		container.ConvertA<IViewModel, QueueView>();
		container.ConvertA<IPresenterBinding, PresenterBinding>();
		container.ConvertB<IBagHandler, ServiceWithSink>();
		container.ConvertA<IItemSink, ServiceWrapper>(EmbeddedStringTable.GetString(1324736131));
		container.ConvertA<IRecordView2, SchemaSyncJob>();
		container.ConvertA<ILogView, ImportSettingsPanel>();
		container.ConvertA<IBindingHost, ScreenBinding>();
	}
}

/// <summary>
/// Menu item keyed "IndividualLogPage", the literal that EventForwarder3 is registered under. It
/// only supplies an icon and shortcut text, so it keeps the base class's accept behaviour.
/// </summary>
internal sealed class SecondaryFilter : MenuItem
{
	public SecondaryFilter() : base("IndividualLogPage")
	{
	}

	public override Image GetIcon()
	{
		return Images.GetImage07();
	}

	public override string GetDisplayName()
	{
		return "Ctrl + J";
	}
}

/// <summary>
/// Decimal binding over a bar edit item. It can only be built for a spin editor.
/// </summary>
internal sealed class DecimalSpinBarItem : BarEditItemBinding<decimal>, INumericBinding, IValueStore<decimal>, IObservableSource
{
	public DecimalSpinBarItem(BarEditItem self) : base(self)
	{
		// The check runs after the base constructor has already taken the item. A null Edit also
		// fails the is-test, so the constructor throws for null and for every editor type except
		// RepositoryItemSpinEdit and its subclasses.
		if (!(self.Edit is RepositoryItemSpinEdit))
		{
			throw new ApplicationException("Type not matches!");
		}
	}
}
