// Stand-in for DevExpress.Utils (not served by any registry): the members this project calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
	public enum DefaultBoolean { True, False, Default }
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }
	public enum WordWrap { Default, Wrap, NoWrap }
	public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
	public enum FormatType { None, Numeric, DateTime, Custom }
	public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
	public enum ToolTipAnchor { Default, BottomRight, Cursor, Object }

	public class AppearanceOptions
	{
		public bool UseFont { get; set; }
		public bool UseBackColor { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseTextOptions { get; set; }
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public WordWrap WordWrap { get; set; }
		public Trimming Trimming { get; set; }
	}

	// Keeps the settings; owners listen to Changed and copy Font/ForeColor/BackColor to their control.
	public class AppearanceObject
	{
		Font font; Color backColor, foreColor;
		public static Font DefaultFont { get; set; } = SystemFonts.DefaultFont;
		public static Font DefaultMenuFont { get; set; } = SystemFonts.MenuFont ?? SystemFonts.DefaultFont;
		public event EventHandler Changed;
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();
		public Font Font { get => font ?? DefaultFont; set { font = value; Options.UseFont = value != null; OnChanged(); } }
		public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
		public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
		// Kept only; gradients are not drawn.
		public Color BackColor2 { get; set; }
		protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
		public void Assign(AppearanceObject source)
		{
			font = source.font; backColor = source.backColor; foreColor = source.foreColor;
			Options.UseFont = source.Options.UseFont; Options.UseBackColor = source.Options.UseBackColor; Options.UseForeColor = source.Options.UseForeColor;
			Options.UseTextOptions = source.Options.UseTextOptions;
			TextOptions.HAlignment = source.TextOptions.HAlignment; TextOptions.VAlignment = source.TextOptions.VAlignment;
			TextOptions.WordWrap = source.TextOptions.WordWrap; TextOptions.Trimming = source.TextOptions.Trimming;
			OnChanged();
		}
		public StringFormat GetStringFormat()
		{
			var f = new StringFormat();
			f.Alignment = TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
			f.LineAlignment = TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near : TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
			if (TextOptions.WordWrap == WordWrap.NoWrap) f.FormatFlags |= StringFormatFlags.NoWrap;
			if (TextOptions.Trimming == Trimming.None) f.Trimming = StringTrimming.None;
			return f;
		}
		// Copies the kept Font/ForeColor/BackColor to a Windows Forms control.
		internal void ApplyTo(System.Windows.Forms.Control c)
		{
			if (c == null) return;
			if (font != null && Options.UseFont) c.Font = font;
			if (!foreColor.IsEmpty && Options.UseForeColor) c.ForeColor = foreColor;
			if (!backColor.IsEmpty && Options.UseBackColor) try { c.BackColor = backColor; } catch (ArgumentException) { }
		}
	}

	public class SerializableAppearanceObject : AppearanceObject { }

	public static class AppearanceDefault
	{
		public static AppearanceObject Control { get; } = new AppearanceObject();
	}

	public class FormatInfo
	{
		public string FormatString { get; set; } = "";
		public FormatType FormatType { get; set; }
	}

	public class ImageCollectionStreamer { }

	public class ImageCollectionImageOptions
	{
		public int ImageIndex { get; set; } = -1;
		public Image Image { get; set; }
		public object ImageList { get; set; }
		public DevExpress.XtraEditors.ImageLocation Location { get; set; }
		internal Image Resolve() => Image ?? (ImageList is ImageCollection c && ImageIndex >= 0 && ImageIndex < c.Images.Count ? c.Images[ImageIndex] : null);
	}

	public class KeyShortcut
	{
		public KeyShortcut(System.Windows.Forms.Keys key) { Key = key; }
		public System.Windows.Forms.Keys Key { get; }
	}

	public class ImageCollection : Component, ISupportInitialize
	{
		public ImageCollection() { }
		public ImageCollection(IContainer container) { container?.Add(this); }
		public ImageList Images { get; } = new ImageList();
		public ImageCollectionStreamer ImageStream { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
		public void AddImage(Image image) => Images.Add(image);
		public class ImageList : List<Image>
		{
			readonly Dictionary<int, string> keys = new Dictionary<int, string>();
			public void SetKeyName(int index, string name) => keys[index] = name;
			public new int Add(Image image) { base.Add(image); return Count - 1; }
			public Image this[string key] { get { foreach (var k in keys) if (k.Value == key && k.Key < Count) return this[k.Key]; return null; } }
		}
	}


	public class SuperToolTip { }

	public class ToolTipControlInfo
	{
		public ToolTipControlInfo(object obj, string text) { Text = text; }
		public string Text { get; set; }
	}

	public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
	{
		public ToolTipControllerGetActiveObjectInfoEventArgs(System.Windows.Forms.Control control, Point pt) { SelectedControl = control; ControlMousePosition = pt; }
		public System.Windows.Forms.Control SelectedControl { get; }
		public Point ControlMousePosition { get; }
		public ToolTipControlInfo Info { get; set; }
	}
	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	// Asks its handlers for a tip when the mouse rests over a control that uses it, and shows it in a ToolTip.
	public class ToolTipController : Component
	{
		readonly System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
		public ToolTipController() { }
		public ToolTipController(IContainer container) { container?.Add(this); }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
		public int InitialDelay { get => tip.InitialDelay; set => tip.InitialDelay = value; }
		public int ReshowDelay { get => tip.ReshowDelay; set => tip.ReshowDelay = value; }
		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
		internal void Attach(System.Windows.Forms.Control c)
		{
			c.MouseMove += (s, e) => {
				var a = new ToolTipControllerGetActiveObjectInfoEventArgs(c, e.Location);
				GetActiveObjectInfo?.Invoke(this, a);
				string text = a.Info?.Text;
				if (text != tip.GetToolTip(c)) tip.SetToolTip(c, text);
			};
		}
	}

	public class HyperlinkClickEventArgs : EventArgs { }
	public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
}

namespace DevExpress.Utils.About
{
	public enum ProductKind { Default }

	public class ProductStringInfo
	{
		public ProductStringInfo(string productName) { ProductName = productName; }
		public string ProductName { get; }
	}

	// Shows the product's name (no vendor about box is shown).
	public static class AboutHelper
	{
		public static void Show(ProductKind kind, ProductStringInfo info) => System.Windows.Forms.MessageBox.Show(info.ProductName);
	}
}

namespace DevExpress.Utils.Extensions
{
	public static class ListExtensions
	{
		public static int IndexOf<T>(this IList<T> list, Func<T, bool> match)
		{
			for (int i = 0; i < list.Count; i++) if (match(list[i])) return i;
			return -1;
		}
	}
}

namespace DevExpress.Utils.Menu
{
	// A bar manager that gives editors their context menus.
	public interface IDXMenuManager { }
}
