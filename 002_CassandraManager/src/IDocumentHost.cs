/*
 * Panel host for a document window: beyond the IPanelHost basics it exposes menu node sources,
 * button and check bindings and a status-bar config source, sets caption, status, hint, progress,
 * interval and width, edits an indexed list of rows, and lets callers subscribe to text, click,
 * progress, colour, selection and close events.
 */
using System;

internal interface IDocumentHost : IPanelHost
{
	INodeSource GetMenuA();
	INodeSource GetMenuB();
	INodeSource GetMenuC();
	INodeSource GetMenuD();
	INodeSource GetMenuE();
	INodeSource GetMenuF();
	INodeSource GetMenuG();
	INodeSource GetMenuH();
	INodeSource GetMenuI();
	INodeSource GetMenuJ();
	INodeSource GetMenuK();
	INodeSource GetMenuL();
	INodeSource GetMenuM();
	ControlBinding GetButtonA();
	CheckBinding GetLabelA();
	ControlBinding GetButtonB();
	CheckBinding GetLabelB();
	ConfigSource GetStatusBar();
	void SetCaption(string text);
	void SetInterval(TimeSpan newvalue);
	void ResetLayout();
	void SetStatus(string text);
	void SetHint(string text);
	void SetProgress(string text, int lognumber);
	void SetTitle2(string text);
	void SetWidth(int width);
	/// <summary>
	/// Rows are addressed by integer index; AddRow also takes a name, a value text and an enabled
	/// flag, while UpdateRow takes a single text.
	/// </summary>
	void AddRow(int index, string name, string value, bool enabled);
	void RemoveRow(int index);
	void UpdateRow(int index, string text, bool enabled);
	void SelectRow(int index);
	void SetRowText(int index, string name, string value);
	void ExpandRow(int index);
	void SetColumnWidth(string column, int width);
	int GetSelectedIndex();
	void SetSelectedIndex(int index);
	void AddTextChanged(FileOpenedHandler handler);
	void RemoveTextChanged(FileOpenedHandler handler);
	void AddClicked(IndexHandler handler);
	void RemoveClicked(IndexHandler handler);
	void AddProgressChanged(ContentChangedHandler handler);
	void RemoveProgressChanged(ContentChangedHandler handler);
	/// <summary>
	/// Colour changes arrive through SelectionChangedHandler, which carries one string and three
	/// integers.
	/// </summary>
	void AddColorChanged(SelectionChangedHandler handler);
	void RemoveColorChanged(SelectionChangedHandler handler);
	void AddSelected(PositionHandler handler);
	void RemoveSelected(PositionHandler handler);
	void AddClosed(ValueChangedHandler handler);
	void RemoveClosed(ValueChangedHandler handler);
}
