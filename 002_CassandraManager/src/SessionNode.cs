/*
 * A tree node for one session model that loads its children through an ObjectNode. GetState
 * creates a fresh ObjectNode and hands it out, and SetState accepts only that same instance before
 * it rebuilds five child lists and their pages. The sessions page is always built; the other four
 * each depend on a policy check on the parent cluster. BuildFiles later reconciles the lists
 * against the same ObjectNode through SyncWith, and Reset clears everything. GetState must run
 * first, because objectNode stays null until then.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

internal sealed class SessionNode : DescriptorBase, IDocumentModel, IDocumentNode, DocumentSource, IEditorFactory, IReadOnlyFlag, IBlockProvider {

	private ExportOptions4 model;
	private bool isActive;
	/// <summary>
	/// Null until GetState runs and replaced on every GetState call; SetState and BuildFiles ignore
	/// any result that is not this exact instance.
	/// </summary>
	private ObjectNode objectNode;
	/// <summary>
	/// Each child list below is paired with the page field after it. The Add and Remove methods
	/// keep a list and its page's children in step, and a page stays null when its policy check
	/// fails or after Reset.
	/// </summary>
	private readonly ItemList<IGridRecord> sessionNodes;
	private SecondaryPage sessionsPage;
	private readonly ItemList<FileItem> tableNodes;
	private PlaceholderNode3 tablesPage;
	private readonly ItemList<IGridRowRecord> viewNodes;
	private DefaultSourcePage viewsPage;
	private readonly ItemList<IContextItem> typeNodes;
	private ExpiredPageDefinition typesPage;
	private readonly ItemList<IQueryProvider> functionNodes;
	private PlaceholderPage functionsPage;
	/// <summary>
	/// Passed unchanged to every ObjectNode that GetState creates.
	/// </summary>
	private readonly bool loadAll;

	internal SessionNode(ExportOptions4 model, bool loadAll)
		: base(EmbeddedStringTable.GetString(1324677000))
	{
		if (model == null) {
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324706418));
		}
		SetModel(model);
		this.loadAll = loadAll;
		sessionNodes = new ItemList<IGridRecord>();
		tableNodes = new ItemList<FileItem>();
		viewNodes = new ItemList<IGridRowRecord>();
		typeNodes = new ItemList<IContextItem>();
		functionNodes = new ItemList<IQueryProvider>();
	}

	public override TextKey GetRange()
	{
		return GetModel();
	}

	public ExecutionResult GetState()
	{
		// A new ObjectNode replaces the previous one on each call, so a later SetState for an
		// older state is dropped.
		objectNode = new ObjectNode(GetCluster(), GetName(), GetModel().GetIsActive(), loadAll);
		return objectNode;
	}

	public void SetState(ExecutionResult state)
	{
		// A result from any other ObjectNode is stale and is dropped without touching the tree.
		if (state != objectNode) {
			return;
		}
		// The node becomes active only when the ObjectNode reports itself populated; when it is
		// not, the lists are still cleared but no pages are created.
		SetActive(objectNode.IsPopulated());
		// Every list is emptied before repopulating, so the Add methods below start from empty
		// lists.
		sessionNodes.Clear();
		tableNodes.Clear();
		viewNodes.Clear();
		typeNodes.Clear();
		functionNodes.Clear();
		Expand();
		if (IsActive()) {
			// The sessions page must exist before AddSessionNode runs, since that method attaches
			// each node to it.
			sessionsPage = new SecondaryPage(this);
			AddChild(sessionsPage);
			foreach (ClientOptions options in objectNode.GetTables()) {
				AddSessionNode(options);
			}
			// The remaining categories follow the cluster's policy flags; for example, a policy
			// that supports V2010 features but none of the V3 checks gets only the sessions and
			// tables pages.
			if (GetCluster().GetSchema().GetPolicy().SupportsV2010Features()) {
				tablesPage = new PlaceholderNode3(this);
				AddChild(tablesPage);
				foreach (ItemNode item in objectNode.GetSchemaObjects()) {
					AddTableNode(item);
				}
			}
			if (GetCluster().GetSchema().GetPolicy().SupportsV3Features()) {
				viewsPage = new DefaultSourcePage(this);
				AddChild(viewsPage);
				foreach (OptionSetRecord record in objectNode.GetIndexes()) {
					AddViewNode(record);
				}
			}
			if (GetCluster().GetSchema().GetPolicy().SupportsV3Extras()) {
				typesPage = new ExpiredPageDefinition(this);
				AddChild(typesPage);
				foreach (ConnectionOptions options in objectNode.GetTriggers()) {
					AddTypeNode(options);
				}
			}
			if (GetCluster().GetSchema().GetPolicy().SupportsV3Rendering()) {
				functionsPage = new PlaceholderPage(this);
				AddChild(functionsPage);
				foreach (ConfigurableNode node in objectNode.GetAggregates()) {
					AddFunctionNode(node);
				}
			}
		}
	}

	public void Reset()
	{
		// Needs a prior GetState call, because objectNode is dereferenced here without a null
		// check.
		objectNode.Reset();
		SetActive(false);
		sessionsPage = null;
		sessionNodes.Clear();
		tablesPage = null;
		tableNodes.Clear();
		viewsPage = null;
		viewNodes.Clear();
		typesPage = null;
		typeNodes.Clear();
		functionsPage = null;
		functionNodes.Clear();
		Expand();
	}

	IMenuBuilder IEditorFactory.CreateMenu()
	{
		// Returns the current ObjectNode, which BuildFiles then requires as its argument.
		return objectNode;
	}

	IEnumerable<DocumentContext> IEditorFactory.BuildFiles(IMenuBuilder builder)
	{
		List<DocumentContext> contexts = new List<DocumentContext>();
		// Any builder other than the current ObjectNode yields an empty list.
		if (builder != objectNode) {
			return contexts;
		}
		// SyncWith is given the ObjectNode's current tables, the sessions page and AddSessionNode
		// as the converter; the contexts it returns are collected. Each later category repeats
		// this under the same policy gate that SetState used.
		ICollection<DocumentContext> sessions = sessionNodes.SyncWith<ClientOptions>(objectNode.GetTables(), sessionsPage, new INodeConverter<IGridRecord, ClientOptions>(AddSessionNode));
		contexts.AddRange(sessions);
		if (GetCluster().GetSchema().GetPolicy().SupportsV2010Features()) {
			ICollection<DocumentContext> tables = tableNodes.SyncWith<ItemNode>(objectNode.GetSchemaObjects(), tablesPage, new INodeConverter<FileItem, ItemNode>(AddTableNode));
			contexts.AddRange(tables);
		}
		if (GetCluster().GetSchema().GetPolicy().SupportsV3Features()) {
			ICollection<DocumentContext> views = viewNodes.SyncWith<OptionSetRecord>(objectNode.GetIndexes(), viewsPage, new INodeConverter<IGridRowRecord, OptionSetRecord>(AddViewNode));
			contexts.AddRange(views);
		}
		if (GetCluster().GetSchema().GetPolicy().SupportsV3Extras()) {
			ICollection<DocumentContext> types = typeNodes.SyncWith<ConnectionOptions>(objectNode.GetTriggers(), typesPage, new INodeConverter<IContextItem, ConnectionOptions>(AddTypeNode));
			contexts.AddRange(types);
		}
		if (GetCluster().GetSchema().GetPolicy().SupportsV3Rendering()) {
			ICollection<DocumentContext> functions = functionNodes.SyncWith<ConfigurableNode>(objectNode.GetAggregates(), functionsPage, new INodeConverter<IQueryProvider, ConfigurableNode>(AddFunctionNode));
			contexts.AddRange(functions);
		}
		return contexts;
	}

	public IGridRecord AddSessionNode(ClientOptions options)
	{
		KeyspaceNode node = new KeyspaceNode(options, this);
		sessionNodes.Add(node);
		// sessionsPage must already be set, which SetState does before its first call here.
		sessionsPage.AddChild(node);
		return node;
	}

	public void RemoveSessionNode(IGridRecord node)
	{
		sessionNodes.Remove(node);
		sessionsPage.RemoveChild(node);
	}

	public void AssignSessionValue(IGridRecord node, ClientOptions options)
	{
		// Updates the existing node's state in place from the options rather than replacing the
		// node.
		node.GetRecordState().CopyFrom(options);
	}

	public ClientOptions LookupSession(string name)
	{
		// A new router is built on every call from the live session handle, the cluster policy,
		// the current table node names and the model's active flag. The node's own name and the
		// requested name go to FindMatch.
		StorageRouter router = new StorageRouter(GetSessionHandle(), GetCluster().GetSchema().GetPolicy(), tableNodes.GetNames(), GetModel().GetIsActive());
		return router.FindMatch(GetName(), name);
	}

	public Task<ClientOptions> LookupSessionAsync(string name, CancellationToken cancellationToken)
	{
		// Runs the same lookup as LookupSession on a thread-pool task, so the caller does not
		// block on it.
		return Task.Run(() => new StorageRouter(GetSessionHandle(), GetCluster().GetSchema().GetPolicy(), tableNodes.GetNames(), GetModel().GetIsActive()).FindMatch(GetName(), name));
	}

	public bool HasSessionNamed(string name)
	{
		StorageRouter router = new StorageRouter(GetSessionHandle(), GetCluster().GetSchema().GetPolicy(), tableNodes.GetNames(), GetModel().GetIsActive());
		// Builds the same router as LookupSession but asks only whether a match exists.
		return router.HasMatch(GetName(), name);
	}

	public FileItem AddTableNode(ItemNode item)
	{
		// Follows the same pattern as AddSessionNode: it wraps the item, records it in the list
		// and attaches it to tablesPage, which must already exist.
		MenuDefinition node = new MenuDefinition(item, this);
		tableNodes.Add(node);
		tablesPage.AddChild(node);
		return node;
	}

	public void RemoveTableNode(FileItem node)
	{
		tableNodes.Remove(node);
		tablesPage.RemoveChild(node);
	}

	public void AssignTableNodeValue(FileItem node, ItemNode item)
	{
		node.GetRecordKey().CopyFrom(item);
	}

	public ItemNode LookupTable(string name)
	{
		SchemaReader2 reader = new SchemaReader2(GetSessionHandle(), GetCluster().GetSchema().GetPolicy());
		// Unlike the session lookups, this reader gets no table names or active flag, only the
		// session handle and the policy.
		return reader.FindFirst(GetName(), name);
	}

	public IGridRowRecord AddViewNode(OptionSetRecord record)
	{
		ProjectNode node = new ProjectNode(record, this);
		viewNodes.Add(node);
		viewsPage.AddChild(node);
		return node;
	}

	public void RemoveViewNode(IGridRowRecord node)
	{
		viewNodes.Remove(node);
		viewsPage.RemoveChild(node);
	}

	public void AssignViewNodeValue(IGridRowRecord node, OptionSetRecord record)
	{
		node.GetRowState().CopyFrom(record);
	}

	public OptionSetRecord LookupView(string name)
	{
		// The view reader also receives the current table node names, so its results depend on
		// what SetState or BuildFiles last loaded.
		CassandraRowReader2 reader = new CassandraRowReader2(GetSessionHandle(), GetCluster().GetSchema().GetPolicy(), GetTableNodes().GetNames());
		return reader.Query(GetName(), name);
	}

	public IContextItem AddTypeNode(ConnectionOptions options)
	{
		FilterPage node = new FilterPage(options, this);
		typeNodes.Add(node);
		typesPage.AddChild(node);
		return node;
	}

	public void RemoveTypeNode(IContextItem node)
	{
		typeNodes.Remove(node);
		typesPage.RemoveChild(node);
	}

	public void AssignTypeNodeValue(IContextItem node, ConnectionOptions options)
	{
		node.GetItem().CopyFrom(options);
	}

	public ConnectionOptions LookupType(string name)
	{
		TableMetadataLoader loader = new TableMetadataLoader(GetSessionHandle(), GetCluster().GetSchema().GetPolicy(), GetTableNodes().GetNames());
		return loader.GetTable(GetName(), name);
	}

	public IQueryProvider AddFunctionNode(ConfigurableNode item)
	{
		ScriptPage node = new ScriptPage(item, this);
		functionNodes.Add(node);
		functionsPage.AddChild(node);
		return node;
	}

	public void RemoveFunctionNode(IQueryProvider node)
	{
		functionNodes.Remove(node);
		functionsPage.RemoveChild(node);
	}

	public void AssignFunctionNodeValue(IQueryProvider node, ConfigurableNode item)
	{
		node.GetQueryBuilder().CopyFrom(item);
	}

	public ConfigurableNode LookupFunction(string name)
	{
		SchemaLoader loader = new SchemaLoader(GetSessionHandle(), GetCluster().GetSchema().GetPolicy(), GetTableNodes().GetNames());
		return loader.GetTable(GetName(), name);
	}

	public void SelectKeyspace(string statement)
	{
		// Requires GetState to have run; each statement is handed straight to the current
		// ObjectNode.
		objectNode.ExecuteStatement(statement);
	}

	public void SelectKeyspace(IEnumerable<string> statements, int delay)
	{
		// Statements run in order and the thread sleeps for delay milliseconds after each one,
		// including the last. For example, three statements with a delay of 500 block the caller
		// for at least 1500 ms.
		foreach (string statement in statements) {
			objectNode.ExecuteStatement(statement);
			Thread.Sleep(delay);
		}
	}

	public ICollection<string> GetSortedNames(bool quote)
	{
		// Starts from the names CqlTypes allows for the current options. Table node names are
		// added only when those options support V2010 features, and each is passed through
		// QuoteIdentifier when quote is true. The combined list is then sorted with the default
		// string comparer.
		List<string> names = new List<string>(CqlTypes.GetSelectableNames(GetOptions()));
		if (GetOptions().SupportsV2010Features()) {
			foreach (FileItem table in tableNodes) {
				names.Add(quote ? CqlText.QuoteIdentifier(table.GetName()) : table.GetName());
			}
		}
		names.Sort();
		return names;
	}

	protected override ItemList2 GetDataSource()
	{
		ItemList2 items = new ItemList2();
		// An inactive, idle node gets a selected trial item; a node that is active or busy gets an
		// expanded image item instead.
		if (!IsActive() && !IsBusy()) {
			TrialPageDefinition trialPage = new TrialPageDefinition();
			trialPage.SetSelected(true);
			items.Add(trialPage);
		} else {
			ImageItem imageItem = new ImageItem();
			imageItem.SetExpanded(true);
			items.Add(imageItem);
		}
		ParentGateNode gateNode = new ParentGateNode();
		gateNode.SetExpanded(true);
		items.Add(gateNode);
		// The labelled pair and the count notice appear only when the node is neither selected nor
		// read-only.
		if (!IsSelected() && !IsReadOnly()) {
			items.Add(new LabelledPairItem(GetName(), EmbeddedStringTable.GetString(1324677000)));
			items.Add(new ResultCountNotice(GetName()));
		}
		// An active node gets six more items, ending with the icon-only item; an inactive node
		// gets a single expanded labelled icon item.
		if (IsActive()) {
			SourceMatcher matcher = new SourceMatcher();
			matcher.SetExpanded(true);
			items.Add(matcher);
			items.Add(new FilterLabelItem(GetName()));
			items.Add(new LabelledIconItem(GetName()));
			items.Add(ButtonFactory.CreateCheckItem(false));
			SecondaryFilter filter = new SecondaryFilter();
			filter.SetExpanded(true);
			items.Add(filter);
			items.Add(new IconOnlyItem());
		} else {
			LabelledIconItem iconItem = new LabelledIconItem(GetName());
			iconItem.SetExpanded(true);
			items.Add(iconItem);
		}
		return items;
	}

	public IEnumerable<NamedValueDescriptor> GetDescriptors()
	{
		List<NamedValueDescriptor> descriptors = new List<NamedValueDescriptor>();
		// Counts are reported only once the ObjectNode is populated. Each count is formatted with
		// the invariant culture, and each category is guarded by the same policy check that
		// created its page.
		if (objectNode != null && objectNode.IsPopulated()) {
			descriptors.Add(new NamedValueDescriptor(sessionsPage.GetName(), sessionNodes.GetCount().ToString(CultureInfo.InvariantCulture), EmbeddedStringTable.GetString(1324677353)));
			if (GetCluster().GetSchema().GetPolicy().SupportsV2010Features()) {
				descriptors.Add(new NamedValueDescriptor(tablesPage.GetName(), tableNodes.GetCount().ToString(CultureInfo.InvariantCulture), EmbeddedStringTable.GetString(1324677353)));
			}
			if (GetCluster().GetSchema().GetPolicy().SupportsV3Features()) {
				descriptors.Add(new NamedValueDescriptor(viewsPage.GetName(), viewNodes.GetCount().ToString(CultureInfo.InvariantCulture), EmbeddedStringTable.GetString(1324677353)));
			}
			if (GetCluster().GetSchema().GetPolicy().SupportsV3Extras()) {
				descriptors.Add(new NamedValueDescriptor(typesPage.GetName(), typeNodes.GetCount().ToString(CultureInfo.InvariantCulture), EmbeddedStringTable.GetString(1324677353)));
			}
			if (GetCluster().GetSchema().GetPolicy().SupportsV3Rendering()) {
				descriptors.Add(new NamedValueDescriptor(functionsPage.GetName(), functionNodes.GetCount().ToString(CultureInfo.InvariantCulture), EmbeddedStringTable.GetString(1324677353)));
			}
		}
		return descriptors;
	}

	public IDictionary<string, FilterRule> GetSignatureMap()
	{
		Dictionary<string, FilterRule> map = new Dictionary<string, FilterRule>();
		// Rules from all session nodes are merged by name; when two rules share a name, the one
		// seen later overwrites the earlier one.
		foreach (IGridRecord node in sessionNodes) {
			foreach (FilterRule rule in node.GetRecordState().GetRules()) {
				map[rule.GetName()] = rule;
			}
		}
		return map;
	}

	public override string GetDisplayText()
	{
		return GetModel().GetName();
	}

	public override bool IsSelected()
	{
		// Depends on the parent cluster's state through GetOptions, so the same name can give
		// different results as the cluster becomes active or inactive.
		return CqlText.IsSpecialValue(GetName(), GetOptions().HasSecondaryVersion());
	}

	public IWorkbook GetCluster()
	{
		// A null parent yields null here, while a parent that is not an IWorkbook makes the cast
		// throw.
		return (IWorkbook)GetParent();
	}

	public ItemList<IGridRecord> GetSessionNodes()
	{
		return sessionNodes;
	}

	public ItemList<FileItem> GetTableNodes()
	{
		return tableNodes;
	}

	public ItemList<IGridRowRecord> GetViewNodes()
	{
		return viewNodes;
	}

	public ItemList<IContextItem> GetTypeNodes()
	{
		return typeNodes;
	}

	public ItemList<IQueryProvider> GetFunctionNodes()
	{
		return functionNodes;
	}

	public ExportOptions4 GetModel()
	{
		return model;
	}

	public void SetModel(ExportOptions4 value)
	{
		model = value;
	}

	public bool IsActive()
	{
		return isActive;
	}

	private void SetActive(bool value)
	{
		isActive = value;
	}

	public bool IsBusy()
	{
		// Returns false until GetState has created an ObjectNode.
		return objectNode != null && objectNode.IsBusy();
	}

	public override Image GetIcon()
	{
		if (!IsActive()) {
			return IconCatalog.GetSessionIcon();
		}
		return IconCatalog.GetActiveSessionIcon();
	}

	public bool IsReadOnly()
	{
		// The node is read-only when the model is flagged active or when IsSelected holds for its
		// name.
		return GetModel().GetIsActive() || IsSelected();
	}

	public VersionChecks GetOptions()
	{
		// A missing or inactive parent cluster falls back to the default checks, so GetSchema is
		// reached here only for an active cluster.
		if (!(GetCluster()?.IsActive() ?? false)) {
			return VersionChecks.GetDefault();
		}
		return GetCluster().GetSchema().GetPolicy();
	}

	public CqlVersion GetStyleOptions()
	{
		// Falls back to V0 under the same condition that makes GetOptions return its defaults.
		if (!(GetCluster()?.IsActive() ?? false)) {
			return CqlVersion.V0;
		}
		return GetCluster().GetSchema().GetConsistency();
	}

	internal Cassandra.ISession GetSessionHandle()
	{
		// Returns null before GetState has run, and the lookup readers built from it then receive
		// that null.
		return objectNode?.Session();
	}

}
