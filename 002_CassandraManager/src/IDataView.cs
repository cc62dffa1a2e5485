/*
 * Data view bound to a document model with either a grid record or a script host, narrowed by
 * filter and sort strings; it exposes option rows, boolean columns, value cells, observable combo
 * texts, a PageKind summary and two key lists.
 */
using System.Collections.Generic;

internal interface IDataView : IViewItem
{
	void BindWithBag(IDocumentModel model, IGridRecord record);
	void BindWithKey(IDocumentModel model, IScriptHost host);
	void SetFilter(string filter);
	void SetSort(string sort);
	IOptionsSet GetRowA();
	IOptionsSet GetRowB();
	IOptionsSet GetRowC();
	IOptionsSet GetRowD();
	BooleanItem GetColumnB();
	BooleanItem GetColumnC();
	BooleanItem GetColumnA();
	BooleanItem GetColumnD();
	ValueSource GetCellA();
	ValueSource GetCellB();
	BooleanItem GetColumnE();
	ValueSource GetCellC();
	ValueSource GetCellD();
	BooleanItem GetColumnF();
	ValueSource GetCellE();
	BooleanItem GetColumnG();
	BooleanItem GetColumnH();
	ValueSource GetCellF();
	BooleanItem GetColumnI();
	ObservableText GetComboA();
	ValueSource GetCellG();
	ObservableText GetComboB();
	BooleanItem GetColumnJ();
	PageKind GetSummary();
	IEnumerable<string> GetKeysA();
	IEnumerable<string> GetKeysB();
	/// <summary>
	/// Row added and row changed both use Opener; group changes use BatchHandler, which passes
	/// SelectionInfo items.
	/// </summary>
	void AddRowAdded(Opener handler);
	void RemoveRowAdded(Opener handler);
	void AddRowChanged(Opener handler);
	void RemoveRowChanged(Opener handler);
	void AddGroupChanged(BatchHandler handler);
	void RemoveGroupChanged(BatchHandler handler);
}
