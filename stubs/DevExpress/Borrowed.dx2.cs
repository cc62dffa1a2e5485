// Stand-in types in dx1's namespaces that dx2's controls need and dx1's half did not yet hold (DevExpress stand-in, from this project's callers).
using System;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
	// Draws through a Graphics; custom-draw handlers of the tree get one.
	public class GraphicsCache : IDisposable
	{
		public GraphicsCache(Graphics graphics) { Graphics = graphics; }
		public Graphics Graphics { get; }
		public void FillRectangle(Brush brush, Rectangle rect) => Graphics.FillRectangle(brush, rect);
		public void FillRectangle(Brush brush, RectangleF rect) => Graphics.FillRectangle(brush, rect);
		public void DrawString(string text, Font font, Brush brush, Rectangle rect, StringFormat format) => Graphics.DrawString(text, font, brush, rect, format);
		public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth) => Graphics.MeasureString(text ?? "", font, maxWidth, format);
		public void Dispose() { }
	}
}
