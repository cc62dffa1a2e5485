/*
 * Report view that shows and refreshes itself, switches to read-only, and takes an ExportSection
 * source, three texts, item and option lists, a caption and an ExportFormat mode; it hands out
 * header node sources, a style editor, check flags, string-list captions and one combo, and takes
 * change, edit and cancel subscribers.
 */
using System.Collections.Generic;

internal interface IReportView
{
	void Show();
	void Refresh();
	void SetReadOnly(bool isok);
	void SetSource(ExportSection source);
	void SetTextA(string text);
	/// <summary>
	/// SetTextB carries an enabled flag alongside the text, unlike SetTextA and SetTextC.
	/// </summary>
	void SetTextB(string text, bool enabled);
	void SetTextC(string newvalue);
	void ClearA();
	void ClearB();
	void SetItems(IEnumerable<string> items);
	void SetOptions(IEnumerable<string> options);
	void SetCaption(string caption);
	/// <summary>
	/// GetMode and SetMode read and write the same ExportFormat.
	/// </summary>
	ExportFormat GetMode();
	void SetMode(ExportFormat mode);
	INodeSource GetHeaderA();
	INodeSource GetHeaderB();
	INodeSource GetHeaderC();
	INodeSource GetHeaderD();
	IEditedItem GetStyle();
	CheckBinding GetFlagA();
	CheckBinding GetFlagB();
	IStringListStore GetCaptionA();
	IStringListStore GetCaptionB();
	IStringListStore GetCaptionC();
	CheckBinding GetFlagC();
	IStringListStore GetCaptionD();
	IStringListStore GetCaptionE();
	IStringListStore GetCaptionF();
	CheckBinding GetFlagD();
	CheckBinding GetFlagE();
	IStringListStore GetCaptionG();
	IStringListStore GetCaptionH();
	IStringListStore GetCaptionI();
	CheckBinding GetFlagF();
	IStringListStore GetCaptionJ();
	IStringListStore GetCaptionK();
	CheckBinding GetFlagG();
	CheckBinding GetFlagH();
	CheckBinding GetFlagI();
	CheckBinding GetFlagJ();
	IStringListStore GetCaptionL();
	IStringListStore GetCaptionM();
	ControlBinding GetComboA();
	INodeSource GetHeaderE();
	void AddChanged(NodeSelectedHandler handler);
	void RemoveChanged(NodeSelectedHandler handler);
	void AddEdited(TextNotifier handler);
	void RemoveEdited(TextNotifier handler);
	/// <summary>
	/// Cancellation is reported through PrintHandler, which passes a single string named
	/// testtablename.
	/// </summary>
	void AddCancelled(PrintHandler handler);
	void RemoveCancelled(PrintHandler handler);
}
