/// <summary>
/// Registers nodes, manages keyed string values, loads a query with a header table into a batch
/// writer, saves loaders, and holds host, user, password and an optional colour.
/// </summary>
internal interface IImportTarget
{
	void Register(IDocumentNode node);
	string GetValue(string key);
	bool HasKey(string key);
	void RemoveKey(string key);
	BatchWriterBase LoadTable(string query, System.Data.DataTable headerrecord);
	void SaveLoader(BatchWriterBase loader);
	string GetSourceName(DocumentSource source);
	System.Nullable<System.Drawing.Color> GetColor();
	string GetHost();
	void SetHost(string host);
	string GetUser();
	void SetUser(string user);
	string GetPassword();
}
