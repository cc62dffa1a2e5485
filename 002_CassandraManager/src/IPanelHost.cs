/*
 * Common panel contract covering show, hide, enable, tag, name, title, icon and a nullable colour.
 */
using System.Drawing;

internal interface IPanelHost
{
	void Show();
	void Hide();
	void SetEnabled(bool enabled);
	void SetTag(object tag);
	string GetName();
	void SetName(string name);
	string GetTitle();
	void SetTitle(string title);
	Image GetIcon();
	Color? GetColor();
	void SetColor(Color? color);
}
