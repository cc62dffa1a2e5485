// Stand-in for DevExpress.XtraEditors (not served by any registry): each control hosts or draws the nearest Windows Forms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
	public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
	public enum SplitFixedPanel { None, Panel1, Panel2 }

	public static class WindowsFormsSettings
	{
		public static Font DefaultFont { get => AppearanceObject.DefaultFont; set => AppearanceObject.DefaultFont = value; }
		public static void LoadApplicationSettings() { }
	}

	public class BaseControl : Panel, ISupportInitialize
	{
		static readonly System.Windows.Forms.ToolTip tips = new System.Windows.Forms.ToolTip();
		string toolTip;
		ToolTipController toolTipController;
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
		public string ToolTip { get => toolTip; set { toolTip = value; tips.SetToolTip(this, value); } }
		public string ToolTipTitle { get; set; }
		public ToolTipController ToolTipController { get => toolTipController; set { toolTipController = value; value?.Attach(this); } }
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}

	public class BaseStyleControl : BaseControl
	{
		BorderStyles borderStyle;
		public BaseStyleControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
		AppearanceObject appearance;
		public AppearanceObject Appearance => appearance ?? (appearance = CreateAppearance());
		protected virtual AppearanceObject CreateAppearance() => new AppearanceObject();
		public new BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
	}

	public class XtraScrollableControl : BaseStyleControl { }

	public class PanelControl : XtraScrollableControl
	{
		public PanelControl() { base.BorderStyle = BorderStyles.Default; }
		public ContentAlignment ContentImageAlignment { get; set; }
	}

	public class GroupControl : PanelControl
	{
		public GroupControl() { Padding = new Padding(2, 22, 2, 2); AppearanceCaption.Changed += (s, e) => Invalidate(); }
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Font, new Rectangle(4, 2, Width - 8, 18), ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
		}
	}

	// Draws its text with the appearance's font, colours and alignment.
	public class LabelControl : BaseStyleControl
	{
		LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
		public LabelControl() { SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true); BackColor = Color.Transparent; TabStop = false; Appearance.Changed += (s, e) => { Fit(); Invalidate(); }; }
		public new LabelAutoSizeMode AutoSizeMode { get => autoSizeMode; set { autoSizeMode = value; Fit(); } }
		public bool AllowHtmlString { get; set; }
		public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Fit(); Invalidate(); }
		protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Fit(); }
		void Fit()
		{
			if (autoSizeMode == LabelAutoSizeMode.None) return;
			if (autoSizeMode == LabelAutoSizeMode.Vertical) Height = TextRenderer.MeasureText(Text, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.NoPadding).Height + Padding.Vertical;
			else Size = TextRenderer.MeasureText(Text ?? "", Font, Size.Empty, TextFormatFlags.NoPadding) + Padding.Size;
		}
		protected virtual Color TextColor => Enabled ? ForeColor : AppearanceDisabled.ForeColor.IsEmpty ? SystemColors.GrayText : AppearanceDisabled.ForeColor;
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			var o = Appearance.TextOptions;
			var flags = TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding | (o.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : o.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left)
				| (o.VAlignment == VertAlignment.Bottom ? TextFormatFlags.Bottom : o.VAlignment == VertAlignment.Center ? TextFormatFlags.VerticalCenter : TextFormatFlags.Top)
				| (o.WordWrap == WordWrap.NoWrap ? TextFormatFlags.SingleLine : TextFormatFlags.WordBreak) | (o.Trimming == Trimming.None ? 0 : TextFormatFlags.EndEllipsis);
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical), TextColor, flags);
		}
	}


	public class HyperlinkLabelControl : LabelControl
	{
		bool visited;
		public HyperlinkLabelControl() { Cursor = Cursors.Hand; Appearance.Changed += (s, e) => Invalidate(); }
		public new LinkAppearance Appearance => (LinkAppearance)base.Appearance;
		protected override AppearanceObject CreateAppearance() => new LinkAppearance();
		public event HyperlinkClickEventHandler HyperlinkClick;
		protected override Color TextColor => !Enabled ? SystemColors.GrayText : visited && !Appearance.VisitedColor.IsEmpty ? Appearance.VisitedColor : Appearance.LinkColor.IsEmpty ? Color.Blue : Appearance.LinkColor;
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button != MouseButtons.Left) return;
			visited = true; Invalidate();
			HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs());
		}
		public class LinkAppearance : AppearanceObject
		{
			Color link, visitedColor;
			public Color LinkColor { get => link; set { link = value; OnChanged(); } }
			public Color VisitedColor { get => visitedColor; set { visitedColor = value; OnChanged(); } }
		}
	}

	public class BaseButton : BaseStyleControl, IButtonControl
	{
		public DialogResult DialogResult { get; set; }
		public void NotifyDefault(bool value) { }
		public virtual void PerformClick() { if (Enabled && Visible) OnClick(EventArgs.Empty); }
		protected override void OnClick(EventArgs e)
		{
			var form = FindForm();
			base.OnClick(e);
			if (form != null && DialogResult != DialogResult.None) form.DialogResult = DialogResult;
		}
	}

	// Hosts a Button; its clicks and keys are this control's.
	public class SimpleButton : BaseButton
	{
		readonly Button button = new Button { Dock = DockStyle.Fill, UseVisualStyleBackColor = true };
		public SimpleButton()
		{
			Controls.Add(button);
			button.Click += (s, e) => OnClick(e);
			button.MouseUp += (s, e) => OnMouseUp(e);
			button.KeyDown += (s, e) => OnKeyDown(e);
		}
		public override string Text { get => base.Text; set { base.Text = value; button.Text = value; } }
		public Image Image { get => ImageOptions.Image; set { ImageOptions.Image = value; ShowImage(); } }
		public ImageCollectionImageOptions ImageOptions { get; } = new ImageCollectionImageOptions();
		public object ImageList { get => ImageOptions.ImageList; set { ImageOptions.ImageList = value; ShowImage(); } }
		public int ImageIndex { get => ImageOptions.ImageIndex; set { ImageOptions.ImageIndex = value; ShowImage(); } }
		public ImageLocation ImageLocation { get => ImageOptions.Location; set { ImageOptions.Location = value; ShowImage(); } }
		void ShowImage() { button.Image = ImageOptions.Resolve(); button.ImageAlign = ImageOptions.Location == ImageLocation.MiddleCenter ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft; }
		protected override void OnCreateControl() { base.OnCreateControl(); ShowImage(); }
		public ButtonStyles ButtonStyle { get; set; }
		public PaintStyles PaintStyle { get; set; }
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); button.Focus(); }
	}

	public enum ButtonStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
	public enum PaintStyles { Default, Light }

	// An editor: hosts a Windows Forms control and keeps its settings in Properties.
	public class BaseEdit : BaseControl
	{
		object editValue;
		bool settingValue, fromInner;
		RepositoryItem properties;
		internal Control Inner { get; private set; }
		public BaseEdit()
		{
			properties = CreateRepositoryItem();
			properties.Changed += (s, e) => ApplyProperties();
			Inner = CreateInner();
			Inner.Dock = DockStyle.Fill;
			Controls.Add(Inner);
			Inner.KeyDown += (s, e) => OnKeyDown(e);
			Inner.KeyUp += (s, e) => OnKeyUp(e);
			Inner.KeyPress += (s, e) => OnKeyPress(e);
			Inner.MouseDown += (s, e) => OnMouseDown(e);
			Inner.MouseUp += (s, e) => OnMouseUp(e);
			Inner.Click += (s, e) => OnClick(e);
			Inner.DoubleClick += (s, e) => OnDoubleClick(e);
			Inner.TextChanged += (s, e) => { if (!settingValue) { fromInner = true; try { OnInnerTextChanged(); } finally { fromInner = false; } } OnTextChanged(e); };
			Inner.GotFocus += (s, e) => ShowValue();
			Inner.LostFocus += (s, e) => ShowValue();
			Height = PreferredHeight;
		}
		internal virtual int PreferredHeight => Inner.PreferredSize.Height;
		internal virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();
		internal virtual Control CreateInner() => new TextBox();
		public RepositoryItem Properties => properties;
		internal void SetProperties(RepositoryItem item) { properties = item; item.Changed += (s, e) => ApplyProperties(); ApplyProperties(); }
		public event EventHandler EditValueChanged;
		public event CustomDisplayTextEventHandler CustomDisplayText;
		public event ButtonPressedEventHandler ButtonClick;
		public event ClosedEventHandler Closed;
		public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
		internal void RaiseButton(EditorButton b)
		{
			ButtonClick?.Invoke(this, new ButtonPressedEventArgs(b));
			(properties as RepositoryItemButtonEdit)?.RaiseButtonClick(this, b);
		}
		internal void RaiseClosed() { Closed?.Invoke(this, new ClosedEventArgs()); (properties as RepositoryItemPopupBase)?.RaiseClosed(this); }
		public virtual object EditValue
		{
			get => editValue;
			set
			{
				if (Equals(editValue, value)) return;
				editValue = value;
				if (!fromInner) ShowValue();
				OnEditValueChanged();
			}
		}
		protected virtual void OnEditValueChanged()
		{
			EditValueChanged?.Invoke(this, EventArgs.Empty);
			properties.RaiseEditValueChanged(this);
		}
		// Shows EditValue in the hosted control without echoing back.
		internal void ShowValue() { settingValue = true; try { ShowValueCore(); } finally { settingValue = false; } }
		// While focused the editor shows the value itself; otherwise its display text.
		internal virtual void ShowValueCore() => Inner.Text = Inner.Focused ? Convert.ToString(editValue) : DisplayText;
		internal virtual void OnInnerTextChanged() => EditValue = Inner.Text;
		public string DisplayText
		{
			get
			{
				var text = properties.GetDisplayText(this, editValue);
				if (CustomDisplayText == null) return text;
				var a = new CustomDisplayTextEventArgs(editValue, text);
				CustomDisplayText(this, a);
				return a.DisplayText;
			}
		}
		public override string Text { get => Inner.Text; set => EditValue = value; }
		public bool IsModified { get; set; }
		public string ErrorText { get; set; }
		public bool ReadOnly { get => properties.ReadOnly; set => properties.ReadOnly = value; }
		// The height follows a new font; a size set after it (the designer's) stands.
		internal virtual void ApplyProperties()
		{
			Font font = Inner.Font;
			properties.Appearance.ApplyTo(Inner);
			if (!Inner.Font.Equals(font) && properties.AutoHeight) Height = PreferredHeight;
		}
		public override void EndInit() => ApplyProperties();
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner.Focus(); }
		public new bool Focus() => Inner.Focus();
		public virtual void SelectAll() { }
		public virtual void Reset() => EditValue = null;
	}

	public class TextEdit : BaseEdit
	{
		internal override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
		public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
		internal TextBox Box => Inner as TextBox;
		public override void SelectAll() => Box?.SelectAll();
		public void Select(int start, int length) => Box?.Select(start, length);
		public int SelectionStart { get => Box?.SelectionStart ?? 0; set { if (Box != null) Box.SelectionStart = value; } }
		public string SelectedText { get => Box?.SelectedText ?? ""; set { if (Box != null) Box.SelectedText = value; } }
		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			var p = Properties;
			if (Box != null)
			{
				Box.ReadOnly = p.ReadOnly;
				Box.PasswordChar = p.PasswordChar;
				Box.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}
	}

	public class MemoEdit : TextEdit
	{
		internal override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();
		internal override Control CreateInner() => new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
		public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
		public string[] Lines { get => Box.Lines; set => EditValue = string.Join(Environment.NewLine, value); }
		internal override void ApplyProperties() { base.ApplyProperties(); Box.WordWrap = Properties.WordWrap; }
	}

	// A text box with buttons (Properties.Buttons) at its side; a click raises ButtonClick.
	public class ButtonEdit : TextEdit
	{
		readonly FlowLayoutPanel buttonBar = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
		public ButtonEdit() { Controls.Add(buttonBar); Inner.BringToFront(); }
		internal override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
		public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
		internal virtual bool ShowsButton(EditorButton b) => b.Visible;
		internal virtual bool HidesText => Properties.TextEditStyle == TextEditStyles.HideTextEditor;
		internal virtual void OnEditorButton(EditorButton b) => RaiseButton(b);
		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			var p = Properties;
			if (Box != null) Box.ReadOnly = p.ReadOnly || p.TextEditStyle != TextEditStyles.Standard;
			if (Inner != null) Inner.Visible = !HidesText;
			buttonBar.Controls.Clear();
			foreach (var b in p.Buttons)
			{
				if (!ShowsButton(b)) continue;
				var btn = new Button { Text = b.Glyph, Enabled = b.Enabled, Width = b.Width > 0 ? b.Width : 22, Height = Math.Max(Inner.PreferredSize.Height, 20), Margin = Padding.Empty, Tag = b };
				btn.Click += (s, e) => OnEditorButton((EditorButton)((Control)s).Tag);
				buttonBar.Controls.Add(btn);
			}
			if (HidesText) buttonBar.Dock = DockStyle.Fill;
		}
	}

	public class PopupBaseEdit : ButtonEdit
	{
		public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
		public virtual void ShowPopup() { }
	}

	// Hosts a ComboBox filled from Properties.Items; EditValue is the chosen item (or the typed text).
	public class ComboBoxEdit : PopupBaseEdit
	{
		bool filling;
		internal override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();
		internal override Control CreateInner()
		{
			var c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
			c.SelectedIndexChanged += (s, e) => { if (filling) return; EditValue = c.SelectedItem; IndexChanged(); };
			c.DropDownClosed += (s, e) => RaiseClosed();
			c.DropDown += (s, e) => { var a = new CancelEventArgs(); QueryPopUp?.Invoke(this, a); if (a.Cancel || Properties.ShowDropDown == ShowDropDown.Never) BeginInvoke((Action)(() => c.DroppedDown = false)); };
			return c;
		}
		internal ComboBox Combo => (ComboBox)Inner;
		public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
		public event EventHandler SelectedIndexChanged;
		public event CancelEventHandler QueryPopUp;
		internal override bool ShowsButton(EditorButton b) => b.Visible && b.Kind != ButtonPredefines.Combo;
		// The combo's own list stands for its drop-down button, so it stays shown.
		internal override bool HidesText => false;
		// A value set in code that moves the chosen item raises SelectedIndexChanged too.
		int shownIndex = -1;
		protected override void OnEditValueChanged() { base.OnEditValueChanged(); IndexChanged(); }
		void IndexChanged()
		{
			if (Combo.SelectedIndex == shownIndex) return;
			shownIndex = Combo.SelectedIndex;
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseSelectedIndexChanged(this);
		}
		public int SelectedIndex { get => Combo.SelectedIndex; set { if (value < 0) EditValue = null; else Combo.SelectedIndex = value; } }
		public override void ShowPopup() => Combo.DroppedDown = true;
		internal override void ShowValueCore()
		{
			int i = EditValue == null ? -1 : Combo.Items.IndexOf(EditValue);
			filling = true;
			try
			{
				if (i >= 0 || Combo.DropDownStyle == ComboBoxStyle.DropDownList) Combo.SelectedIndex = i;
				if (i < 0 && Combo.DropDownStyle != ComboBoxStyle.DropDownList) Combo.Text = DisplayText;
			}
			finally { filling = false; }
		}
		internal override void OnInnerTextChanged() { if (!filling && Combo.SelectedIndex < 0) EditValue = Combo.Text; }
		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			var p = Properties;
			filling = true;
			try
			{
				Combo.BeginUpdate();
				Combo.Items.Clear();
				foreach (var o in p.Items) Combo.Items.Add(o);
				Combo.EndUpdate();
				Combo.Sorted = p.Sorted;
				Combo.MaxDropDownItems = Math.Max(1, p.DropDownRows);
				Combo.DropDownStyle = p.TextEditStyle == TextEditStyles.Standard && !p.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
				Combo.Enabled = !p.ReadOnly;
			}
			finally { filling = false; }
			ShowValue();
		}
	}

	// Hosts a NumericUpDown; EditValue and Value are decimals.
	public class SpinEdit : ButtonEdit
	{
		public SpinEdit() { base.EditValue = 0m; }
		internal override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();
		internal override Control CreateInner()
		{
			var n = new NumericUpDown { Minimum = -1e12m, Maximum = 1e12m };
			n.ValueChanged += (s, e) => { if (!spinning) EditValue = n.Value; };
			return n;
		}
		bool spinning;
		internal NumericUpDown Spin => (NumericUpDown)Inner;
		// Mono's NumericUpDown gives a preferred size 4 px high.
		internal override int PreferredHeight => Spin.PreferredHeight;
		public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
		internal override bool ShowsButton(EditorButton b) => false;
		public decimal Value { get => Convert.ToDecimal(EditValue ?? 0m); set => EditValue = value; }
		public event EventHandler ValueChanged;
		protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }
		public override object EditValue
		{
			get => base.EditValue;
			set
			{
				decimal d = 0m;
				if (value is string s) decimal.TryParse(s, out d); else if (value != null) d = Convert.ToDecimal(value);
				var p = Properties;
				if (p != null && p.MaxValue > p.MinValue) d = Math.Max(p.MinValue, Math.Min(p.MaxValue, d));
				if (p != null && !p.IsFloatValue) d = Math.Round(d);
				base.EditValue = d;
			}
		}
		internal override void ShowValueCore() { spinning = true; try { var d = Value; Spin.Value = Math.Max(Spin.Minimum, Math.Min(Spin.Maximum, d)); } finally { spinning = false; } }
		internal override void OnInnerTextChanged() { }
		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			var p = Properties;
			spinning = true;
			try
			{
				Spin.Minimum = p.MaxValue > p.MinValue ? p.MinValue : -1e12m;
				Spin.Maximum = p.MaxValue > p.MinValue ? p.MaxValue : 1e12m;
				Spin.Increment = p.Increment;
				Spin.DecimalPlaces = p.IsFloatValue ? 2 : 0;
				Spin.ReadOnly = p.ReadOnly;
				Spin.InterceptArrowKeys = !p.ReadOnly;
			}
			finally { spinning = false; }
			ShowValue();
		}
	}

	// Hosts a CheckBox; EditValue is true or false.
	public class CheckEdit : BaseEdit
	{
		bool syncing;
		public CheckEdit() { base.EditValue = false; }
		internal override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();
		internal override Control CreateInner()
		{
			var c = new CheckBox();
			// A checked box of a radio group stays checked when clicked; another of its group unchecks it.
			EventHandler h = (s, e) => { if (syncing) return; if (Checked && Properties.RadioGroupIndex >= 0) ShowValue(); else CheckState = c.CheckState; };
			c.CheckStateChanged += h;
			c.CheckedChanged += h;
			return c;
		}
		internal CheckBox Box => (CheckBox)Inner;
		public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
		public event EventHandler CheckedChanged;
		public bool Checked { get => CheckState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		public CheckState CheckState
		{
			get => EditValue is bool b && b ? CheckState.Checked : CheckState.Unchecked;
			set => EditValue = value == CheckState.Checked;
		}
		public override string Text { get => Properties.Caption; set => Properties.Caption = value; }
		protected override void OnEditValueChanged()
		{
			if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
				foreach (Control c in Parent.Controls)
					if (c != this && c is CheckEdit o && o.Properties.RadioGroupIndex == Properties.RadioGroupIndex) o.Checked = false;
			base.OnEditValueChanged();
			CheckedChanged?.Invoke(this, EventArgs.Empty);
			Properties.RaiseCheckedChanged(this);
		}
		internal override void ShowValueCore() { syncing = true; try { Box.CheckState = CheckState; } finally { syncing = false; } }
		internal override void OnInnerTextChanged() { }
		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			Box.Text = Properties.Caption;
			Box.AutoCheck = !Properties.ReadOnly;
			Box.Appearance = System.Windows.Forms.Appearance.Normal;
			ShowValue();
		}
	}

	public class PictureEdit : BaseEdit
	{
		internal override RepositoryItem CreateRepositoryItem() => new RepositoryItemPictureEdit();
		internal override Control CreateInner() => new PictureBox { SizeMode = PictureBoxSizeMode.Zoom };
		public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
		public Image Image { get => EditValue as Image; set => EditValue = value; }
		internal override void ShowValueCore() => ((PictureBox)Inner).Image = EditValue as Image;
		internal override void OnInnerTextChanged() { }
		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			var m = Properties.SizeMode;
			((PictureBox)Inner).SizeMode = m == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : m == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.Zoom;
		}
	}

	// A colour swatch; a click opens a ColorDialog. EditValue is the Color.
	public class ColorEdit : PopupBaseEdit
	{
		public ColorEdit() { base.EditValue = Color.Empty; }
		internal override RepositoryItem CreateRepositoryItem() => new RepositoryItemColorEdit();
		internal override Control CreateInner()
		{
			var b = new Button { FlatStyle = FlatStyle.Flat };
			b.Click += (s, e) => ShowPopup();
			return b;
		}
		public new RepositoryItemColorEdit Properties => (RepositoryItemColorEdit)base.Properties;
		public Color Color { get => EditValue is Color c ? c : Color.Empty; set => EditValue = value; }
		public override void ShowPopup()
		{
			using (var d = new ColorDialog { Color = Color })
				if (d.ShowDialog(FindForm()) == DialogResult.OK) Color = d.Color;
			RaiseClosed();
		}
		internal override void ShowValueCore() { Inner.BackColor = Color.IsEmpty ? SystemColors.Control : Color; Inner.Text = Color.IsEmpty ? "" : Color.Name; }
		// Delete or Ctrl+Delete clears the colour back to the empty value.
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyData == Keys.Delete || e.KeyData == (Keys.Control | Keys.Delete)) Color = Color.Empty;
		}
		internal override void OnInnerTextChanged() { }
	}

	public class SplitGroupPanel : PanelControl
	{
		int minSize = 25;
		public SplitGroupPanel() { Dock = DockStyle.Fill; BorderStyle = BorderStyles.NoBorder; }
		public int MinSize
		{
			get => minSize;
			set
			{
				minSize = value;
				if (Parent is SplitterPanel p && p.Parent is SplitContainer s)
					try { if (p == s.Panel1) s.Panel1MinSize = value; else s.Panel2MinSize = value; } catch (InvalidOperationException) { }
			}
		}
	}

	// Hosts a SplitContainer; Panel1 and Panel2 fill its halves.
	public class SplitContainerControl : XtraScrollableControl
	{
		readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
		SplitFixedPanel fixedPanel;
		public SplitContainerControl()
		{
			split.Panel1.Controls.Add(Panel1);
			split.Panel2.Controls.Add(Panel2);
			Panel1.MinSize = Panel1.MinSize; Panel2.MinSize = Panel2.MinSize;
			Controls.Add(split);
		}
		public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel();
		public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel();
		public bool Horizontal { get => split.Orientation == Orientation.Vertical; set => split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
		int pendingPosition = -1;
		int Extent => Horizontal ? split.Width : split.Height;
		public int SplitterPosition
		{
			get => pendingPosition >= 0 ? pendingPosition : fixedPanel == SplitFixedPanel.Panel2 ? Extent - split.SplitterDistance - split.SplitterWidth : split.SplitterDistance;
			set { pendingPosition = value; ApplyPosition(); }
		}
		// The position waits until the split is laid out wide enough to hold it.
		void ApplyPosition()
		{
			if (pendingPosition < 0 || Extent <= pendingPosition + split.SplitterWidth) return;
			int d = fixedPanel == SplitFixedPanel.Panel2 ? Extent - pendingPosition - split.SplitterWidth : pendingPosition;
			try { split.SplitterDistance = d; pendingPosition = -1; } catch (Exception e) when (e is InvalidOperationException || e is ArgumentException) { }
		}
		protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); ApplyPosition(); }
		public SplitFixedPanel FixedPanel { get => fixedPanel; set { fixedPanel = value; split.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None; } }
		public bool Collapsed { get => fixedPanel == SplitFixedPanel.Panel2 ? split.Panel2Collapsed : split.Panel1Collapsed; set { if (fixedPanel == SplitFixedPanel.Panel2) split.Panel2Collapsed = value; else split.Panel1Collapsed = value; } }
	}

}

namespace DevExpress.XtraEditors.ViewInfo { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.Drawing { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Drawing { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Controls { internal static class NamespaceMarker { } }
