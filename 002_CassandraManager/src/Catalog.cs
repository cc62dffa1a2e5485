/*
 * Wraps a MySqlConnection alongside observable command texts and single-value readers, lists table
 * names, and reports completion through ResettingHandler and failure through ChangedHandler, each
 * with its own add and remove pair.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;

internal interface Catalog
{
	void Clear();
	IEnumerable<string> GetTableNames();
	void Close2();
	MySqlConnection GetConnection();
	ObservableText GetCommandA();
	SingleValueBase GetReaderA();
	ObservableText GetCommandB();
	ObservableText GetCommandC();
	ObservableText GetCommandD();
	SingleValueBase GetReaderB();
	void AddCompleted(ResettingHandler onchange);
	void RemoveCompleted(ResettingHandler onchange);
	void AddFailed(ChangedHandler onchange);
	void RemoveFailed(ChangedHandler onchange);
}
