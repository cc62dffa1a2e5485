/*
 * Export panel host: callers set a page index, two column lists, headers and column-descriptor
 * rows, then read back panel node sources, check labels, string-list edits and combo bindings, and
 * subscribe to two warning events through add and remove pairs.
 */
using System.Collections.Generic;

internal interface IExportView : IPanelHost
{
	void SetPageIndex(PageIndex page);
	/// <summary>
	/// SetColumns takes two separate string sequences, first and second, in one call.
	/// </summary>
	void SetColumns(IEnumerable<string> first, IEnumerable<string> second);
	void SetHeaders(IEnumerable<string> items);
	void SetRows(IEnumerable<ColumnDescriptor> columns);
	INodeSource GetFirstPanel();
	INodeSource GetSecondPanel();
	INodeSource GetThirdPanel();
	INodeSource GetFourthPanel();
	CheckBinding GetLabelA();
	CheckBinding GetLabelB();
	CheckBinding GetLabelC();
	CheckBinding GetLabelD();
	IStringListStore GetEditA();
	IStringListStore GetEditB();
	IStringListStore GetEditC();
	CheckBinding GetLabelE();
	IStringListStore GetEditD();
	CheckBinding GetLabelF();
	IStringListStore GetEditE();
	CheckBinding GetLabelG();
	CheckBinding GetLabelH();
	IStringListStore GetEditF();
	CheckBinding GetLabelI();
	ControlBinding GetComboA();
	IStringListStore GetEditG();
	ControlBinding GetComboB();
	CheckBinding GetLabelJ();
	void AddHandlerA(WarningHandler2 handler);
	void RemoveHandlerA(WarningHandler2 handler);
	void AddHandlerB(WarningHandler handler);
	void RemoveHandlerB(WarningHandler handler);
}
