// Stand-in for DevExpress.XtraEditors.Repository and .Controls (not served by any registry): editor settings, kept and handed to the editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	// Settings of an editor. Changes reach the owning editor (and any grid/bar host) through Changed.
	public class RepositoryItem : Component, ISupportInitialize
	{
		bool readOnly;
		public RepositoryItem()
		{
			Appearance.Changed += (s, e) => OnChanged();
			AppearanceFocused.Changed += (s, e) => OnChanged();
			AppearanceDisabled.Changed += (s, e) => OnChanged();
		}
		internal event EventHandler Changed;
		internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
		public string Name { get; set; }
		public bool AutoHeight { get; set; } = true;
		public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo EditFormat { get; } = new FormatInfo();
		public BorderStyles BorderStyle { get; set; }
		public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
		public event EventHandler EditValueChanged;
		public event CustomDisplayTextEventHandler CustomDisplayText;
		internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
		internal string GetDisplayText(object sender, object value)
		{
			string text = value == null ? "" : value is IFormattable f && DisplayFormat.FormatString.Length > 0 ? f.ToString(DisplayFormat.FormatString, null) : value.ToString();
			if (CustomDisplayText == null) return text;
			var e = new CustomDisplayTextEventArgs(value, text);
			CustomDisplayText(sender, e);
			return e.DisplayText;
		}
		public void BeginInit() { }
		public void EndInit() => OnChanged();
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		char passwordChar;
		public MaskProperties Mask { get; } = new MaskProperties();
		public char PasswordChar { get => passwordChar; set { passwordChar = value; OnChanged(); } }
	}

	public class RepositoryItemMemoEdit : RepositoryItemTextEdit
	{
		bool wordWrap = true;
		public bool WordWrap { get => wordWrap; set { wordWrap = value; OnChanged(); } }
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		TextEditStyles textEditStyle;
		public RepositoryItemButtonEdit() { Buttons.CollectionChanged += (s, e) => OnChanged(); }
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnChanged(); } }
		public event ButtonPressedEventHandler ButtonClick;
		internal void RaiseButtonClick(object sender, EditorButton b)
		{
			ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(b));
		}
	}

	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
		public bool ImmediatePopup { get; set; }
		public event ClosedEventHandler Closed;
		internal void RaiseClosed(object sender) => Closed?.Invoke(sender, new ClosedEventArgs());
	}

	public class RepositoryItemComboBox : RepositoryItemPopupBase
	{
		int dropDownRows = 7; bool sorted;
		public RepositoryItemComboBox() { Items.CollectionChanged += (s, e) => OnChanged(); }
		public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
		public int DropDownRows { get => dropDownRows; set { dropDownRows = value; OnChanged(); } }
		public bool Sorted { get => sorted; set { sorted = value; OnChanged(); } }
		public ShowDropDown ShowDropDown { get; set; }
		public event EventHandler SelectedIndexChanged;
		internal void RaiseSelectedIndexChanged(object sender) => SelectedIndexChanged?.Invoke(sender, EventArgs.Empty);
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		decimal minValue, maxValue, increment = 1; bool isFloatValue = true;
		public decimal MinValue { get => minValue; set { minValue = value; OnChanged(); } }
		public decimal MaxValue { get => maxValue; set { maxValue = value; OnChanged(); } }
		public decimal Increment { get => increment; set { increment = value; OnChanged(); } }
		public bool IsFloatValue { get => isFloatValue; set { isFloatValue = value; OnChanged(); } }
		public string EditMask { get => Mask.EditMask; set => Mask.EditMask = value; }
	}

	public class BaseRepositoryItemCheckEdit : RepositoryItem
	{
		string caption = "";
		public string Caption { get => caption; set { caption = value ?? ""; OnChanged(); } }
	}

	public class RepositoryItemCheckEdit : BaseRepositoryItemCheckEdit
	{
		CheckStyles checkStyle;
		public CheckStyles CheckStyle { get => checkStyle; set { checkStyle = value; OnChanged(); } }
		public int RadioGroupIndex { get; set; } = -1;
		public event EventHandler CheckedChanged;
		internal void RaiseCheckedChanged(object sender) => CheckedChanged?.Invoke(sender, EventArgs.Empty);
	}

	public class RepositoryItemProgressBar : RepositoryItem
	{
		public ProgressViewStyle ProgressViewStyle { get; set; }
		public bool PercentView { get; set; } = true;
		public bool ShowTitle { get; set; }
	}

	public class RepositoryItemPictureEdit : RepositoryItem
	{
		public PictureSizeMode SizeMode { get; set; }
	}

	public class RepositoryItemColorEdit : RepositoryItemPopupBase
	{
	}

	public class MaskProperties
	{
		public string EditMask { get; set; } = "";
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
	public enum ButtonPredefines { Ellipsis, Glyph, Combo, Plus, Minus, Right, Left, Up, Down, OK, Close, Delete, Clear, Search }
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
	public enum CheckStyles { Standard, Default, Radio }
	public enum ProgressViewStyle { Solid, Broken }
	public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }
	public enum ShowDropDown { SingleClick, DoubleClick, Never }

	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, DevExpress.XtraEditors.EditorButtonImageOptions imageOptions, KeyShortcut shortcut, AppearanceObject appearance, AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor anchor)
		{
			Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; ToolTip = toolTip; Tag = tag; ImageOptions = imageOptions;
		}
		internal EditorButtonCollection Owner { get; set; }
		public int Index => Owner?.IndexOf(this) ?? -1;
		public DevExpress.XtraEditors.EditorButtonImageOptions ImageOptions { get; }
		public ButtonPredefines Kind { get; set; }
		public string Caption { get; set; } = "";
		public int Width { get; set; } = -1;
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public string ToolTip { get; set; }
		public object Tag { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		internal string Glyph => Caption.Length > 0 ? Caption : Kind == ButtonPredefines.Combo || Kind == ButtonPredefines.Down ? "\u25BE" : Kind == ButtonPredefines.Plus ? "+" : Kind == ButtonPredefines.Minus ? "-" : Kind == ButtonPredefines.Right ? ">" : Kind == ButtonPredefines.Left ? "<" : Kind == ButtonPredefines.Close || Kind == ButtonPredefines.Delete || Kind == ButtonPredefines.Clear ? "x" : "...";
	}

	public class EditorButtonCollection : DxList<EditorButton>
	{
		public EditorButtonCollection() { CollectionChanged += (s, e) => { foreach (var b in this) b.Owner = this; }; }
	}

	public class ComboBoxItemCollection : DxList<object>
	{
		public void BeginUpdate() { updating++; }
		public void EndUpdate() { if (--updating <= 0) { updating = 0; OnCollectionChanged(); } }
	}

	// A list that tells its owner of each change (unless inside BeginUpdate/EndUpdate).
	public class DxList<T> : IList<T>, IList
	{
		readonly List<T> items = new List<T>();
		protected int updating;
		internal event EventHandler CollectionChanged;
		protected void OnCollectionChanged() { if (updating == 0) CollectionChanged?.Invoke(this, EventArgs.Empty); }
		public int Count => items.Count;
		public T this[int index] { get => items[index]; set { items[index] = value; OnCollectionChanged(); } }
		public int Add(T item) { items.Add(item); OnCollectionChanged(); return items.Count - 1; }
		public void AddRange(IEnumerable<T> range) { items.AddRange(range); OnCollectionChanged(); }
		public void Insert(int index, T item) { items.Insert(index, item); OnCollectionChanged(); }
		public bool Remove(T item) { bool r = items.Remove(item); OnCollectionChanged(); return r; }
		public void RemoveAt(int index) { items.RemoveAt(index); OnCollectionChanged(); }
		public void Clear() { items.Clear(); OnCollectionChanged(); }
		public int IndexOf(T item) => items.IndexOf(item);
		public bool Contains(T item) => items.Contains(item);
		public void CopyTo(T[] array, int index) => items.CopyTo(array, index);
		public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
		void ICollection<T>.Add(T item) => Add(item);
		bool ICollection<T>.IsReadOnly => false;
		object IList.this[int index] { get => items[index]; set => this[index] = (T)value; }
		bool IList.IsReadOnly => false;
		bool IList.IsFixedSize => false;
		int IList.Add(object value) => Add((T)value);
		bool IList.Contains(object value) => value is T t && Contains(t);
		int IList.IndexOf(object value) => value is T t ? IndexOf(t) : -1;
		void IList.Insert(int index, object value) => Insert(index, (T)value);
		void IList.Remove(object value) { if (value is T t) Remove(t); }
		object ICollection.SyncRoot => items;
		bool ICollection.IsSynchronized => false;
		void ICollection.CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
	}

	public class CustomDisplayTextEventArgs : EventArgs
	{
		public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
		public object Value { get; }
		public string DisplayText { get; set; }
	}
	public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

	public class ButtonPressedEventArgs : EventArgs
	{
		public ButtonPressedEventArgs(EditorButton button) { Button = button; }
		public EditorButton Button { get; }
	}
	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

	public class ClosedEventArgs : EventArgs
	{
	}
	public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

	public class ExceptionEventArgs : EventArgs
	{
		public ExceptionEventArgs(string errorText, Exception exception) { ErrorText = errorText; Exception = exception; }
		public string ErrorText { get; set; }
		public Exception Exception { get; }
		public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
	}

	public class InvalidValueExceptionEventArgs : ExceptionEventArgs
	{
		public InvalidValueExceptionEventArgs(string errorText, object value) : base(errorText, null) { Value = value; }
		public object Value { get; }
	}
	public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);

}

namespace DevExpress.XtraEditors
{
	public enum EditValueChangedFiringMode { Default, Buffered }
	public class EditorButtonImageOptions : ImageCollectionImageOptions { }
	public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }
}
