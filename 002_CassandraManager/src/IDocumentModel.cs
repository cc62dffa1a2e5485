/*
 * Document model contract that combines the document node, document source, editor factory and
 * read-only flag roles. It keeps a parallel set of calls for each of five kinds of item. Add takes
 * a value and returns the node that holds it, Remove takes that same node type, Assign puts a new
 * value on an existing node, and Lookup finds a value by string name. The matching ItemList
 * getters list each kind's nodes. Only sessions also offer an async lookup and a name check.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

internal interface IDocumentModel : IDocumentNode, DocumentSource, IEditorFactory, IReadOnlyFlag {
	IGridRecord AddSessionNode(ClientOptions p0);

	void RemoveSessionNode(IGridRecord p0);

	void AssignSessionValue(IGridRecord p0, ClientOptions p1);

	ClientOptions LookupSession(string p0);

	/// <summary>
	/// The CancellationToken lets a caller abandon the lookup; the task's result is the
	/// ClientOptions.
	/// </summary>
	Task<ClientOptions> LookupSessionAsync(string p0, CancellationToken p1);

	bool HasSessionNamed(string p0);

	FileItem AddTableNode(ItemNode p0);

	void RemoveTableNode(FileItem p0);

	void AssignTableNodeValue(FileItem p0, ItemNode p1);

	ItemNode LookupTable(string p0);

	IGridRowRecord AddViewNode(OptionSetRecord p0);

	void RemoveViewNode(IGridRowRecord p0);

	void AssignViewNodeValue(IGridRowRecord p0, OptionSetRecord p1);

	OptionSetRecord LookupView(string p0);

	IContextItem AddTypeNode(ConnectionOptions p0);

	void RemoveTypeNode(IContextItem p0);

	void AssignTypeNodeValue(IContextItem p0, ConnectionOptions p1);

	ConnectionOptions LookupType(string p0);

	IQueryProvider AddFunctionNode(ConfigurableNode p0);

	void RemoveFunctionNode(IQueryProvider p0);

	void AssignFunctionNodeValue(IQueryProvider p0, ConfigurableNode p1);

	ConfigurableNode LookupFunction(string p0);

	void SelectKeyspace(string p0);

	void SelectKeyspace(IEnumerable<string> p0, int p1);

	ICollection<string> GetSortedNames(bool p0);

	ExportOptions4 GetModel();

	void SetModel(ExportOptions4 p0);

	IWorkbook GetCluster();

	ItemList<IGridRecord> GetSessionNodes();

	ItemList<FileItem> GetTableNodes();

	ItemList<IGridRowRecord> GetViewNodes();

	ItemList<IContextItem> GetTypeNodes();

	ItemList<IQueryProvider> GetFunctionNodes();

	System.Collections.Generic.IDictionary<string, FilterRule> GetSignatureMap();
	CqlVersion GetStyleOptions();
	VersionChecks GetOptions();
}
