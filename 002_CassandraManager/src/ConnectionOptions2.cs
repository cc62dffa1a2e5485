/*
 * View item attached to a workbook and document model and narrowed by filter and search strings;
 * it exposes four option rows, two value cells, a flag, a RequestKind summary and two key lists,
 * and it reports row changes through RefreshHandler and batch changes through ChangesHandler, each
 * with an add and remove pair.
 */
using System.Collections.Generic;

internal interface ConnectionOptions2 : IViewItem
{
	void Attach(IWorkbook book, IDocumentModel model);
	void SetFilter(string value);
	void SetSearch(string value);
	IOptionsSet GetRowA();
	IOptionsSet GetRowB();
	IOptionsSet GetRowC();
	IOptionsSet GetRowD();
	ValueSource GetCellA();
	BooleanItem GetFlag();
	ValueSource GetCellB();
	RequestKind GetSummary();
	IEnumerable<string> GetKeysA();
	IEnumerable<string> GetKeysB();
	void AddRowAdded(RefreshHandler handler);
	void RemoveRowAdded(RefreshHandler handler);
	void AddRowChanged(RefreshHandler handler);
	void RemoveRowChanged(RefreshHandler handler);
	void AddBatchChanged(ChangesHandler handler);
	void RemoveBatchChanged(ChangesHandler handler);
}
