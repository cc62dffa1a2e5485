/*
 * Wraps a FastColoredTextBox in a DevExpress bar manager to make an editor control. It adds a
 * themed context menu, an optional status bar, clickable highlighted words, and per-line markers
 * shown as an icon and a tooltip. InitializeComponent builds the editor, the menu and most event
 * wiring. The constructor then adds the theme styles, the copy-as-HTML item and the forwarding of
 * text changes. Text, selection and word-click events are relayed to listener lists kept here, and
 * the paint and tooltip handlers search the marker list by line. Subclasses hook in through the
 * virtual tooltip, popup-state, read-only and initialization methods.
 */
using FastColoredTextBoxNS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;

internal class CodeEditor : StatusPanel, IInitializable
{
	private readonly List<FileHandler> textChangedHandlers;

	private readonly List<NamedHandler> selectionHandlers;

	private readonly List<IWordClickListener> wordClickListeners;

	private readonly TextStyle highlightStyle;

	/// <summary>
	/// Holds at most one marker per line, because SetMarker replaces an existing entry for the same
	/// line instead of adding a second one.
	/// </summary>
	private readonly List<LineMarker> markers;

	private readonly TextStyle hyperlinkStyle;

	/// <summary>
	/// Patterns that HighlightWords styles with hyperlinkStyle; while the list is empty, the mouse
	/// handlers skip all hit testing.
	/// </summary>
	private readonly List<string> highlightWords;

	private readonly BarButtonItem copyAsHtmlItem;

	private IContainer components = null;

	private FastColoredTextBox editor;

	private BarDockControl barDockControlTop;

	private BarDockControl barDockControlBottom;

	private BarDockControl barDockControlLeft;

	private BarDockControl barDockControlRight;

	private BarButtonItem cutItem;

	private BarButtonItem copyItem;

	private BarButtonItem pasteItem;

	private BarButtonItem undoItem;

	private BarButtonItem redoItem;

	private BarButtonItem selectAllItem;

	private BarButtonItem spareCutItem;

	private BarButtonItem spareCopyItem1;

	private BarButtonItem spareCopyItem2;

	private BarButtonItem spareCopyItem3;

	private BarButtonItem spareCopyItem4;

	private BarButtonItem spareSelectAllItem;

	private BarButtonItem spareRedoItem;

	private ImageList imageList;

	private BarSubItem advancedSubItem;

	private BarButtonItem upperCaseItem;

	private BarButtonItem lowerCaseItem;

	private BarButtonItem commentItem;

	private BarButtonItem increaseIndentItem;

	private BarButtonItem decreaseIndentItem;

	private BarButtonItem findItem;

	private BarButtonItem goToItem;

	private BarButtonItem replaceItem;

	protected BarManager barManager;

	protected PopupMenu popupMenu;

	/// <summary>
	/// InitializeComponent must run first, because every editor call here needs the editor and bar
	/// manager it creates. The highlighting TextChanged handler was attached inside
	/// InitializeComponent, so it is attached before OnEditorTextChanged and runs first; listeners
	/// therefore see the new styles. The copy-as-HTML item is built here and appended to the end of
	/// the advanced submenu as a new group.
	/// </summary>
	public CodeEditor()
	{
		textChangedHandlers = new List<FileHandler>();
		selectionHandlers = new List<NamedHandler>();
		wordClickListeners = new List<IWordClickListener>();
		highlightStyle = new TextStyle(new SolidBrush(ThemedForm.GetWarningColor()), null, FontStyle.Regular);
		hyperlinkStyle = new TextStyle(new SolidBrush(ThemedForm.GetHyperlinkColor()), null, FontStyle.Underline);
		highlightWords = new List<string>();
		markers = new List<LineMarker>();
		InitializeComponent();
		editor.TextChanged += OnEditorTextChanged;
		editor.ShowCaretWhenInactive = true;
		editor.CaretBlinking = true;
		editor.LeftPadding = 16;
		barManager.SetPopupContextMenu(editor, popupMenu);
		editor.AddStyle(hyperlinkStyle);
		editor.AddStyle(highlightStyle);
		Disposed += OnDisposed;
		ThemedForm.ApplyEditorColors(editor);
		copyAsHtmlItem = new BarButtonItem(barManager, EmbeddedStringTable.GetString(1324632201));
		copyAsHtmlItem.ItemClick += OnCopyAsHtmlClick;
		copyAsHtmlItem.ImageIndex = 1;
		advancedSubItem.LinksPersistInfo.Add(new LinkPersistInfo(copyAsHtmlItem, true));
	}

	/// <summary>
	/// Exports only the current selection, using plain HTML options, and puts the result on the
	/// clipboard as text.
	/// </summary>
	private void OnCopyAsHtmlClick(object sender, ItemClickEventArgs e)
	{
		Clipboard.SetText(new ExportToHTML
		{
			UseNbsp = false,
			UseStyleTag = false,
			UseBr = false,
			UseOriginalFont = false
		}.GetHtml(editor.Selection));
	}

	/// <summary>
	/// Empties the listener lists and detaches the editor handlers, then drops the editor
	/// reference. Any public method that touches the editor will fail after this.
	/// </summary>
	protected virtual void OnDisposed(object sender, EventArgs e)
	{
		if (!IsDisposed)
		{
			textChangedHandlers.Clear();
			selectionHandlers.Clear();
			wordClickListeners.Clear();
			if (editor != null)
			{
				editor.TextChanged -= OnEditorTextChanged;
				editor.ToolTipNeeded -= OnEditorToolTipNeeded;
				editor.PaintLine -= OnEditorPaintLine;
				editor.SelectionChanged -= OnEditorSelectionChanged;
				editor = null;
			}
		}
	}

	public void AppendPlainText(string text)
	{
		editor.AppendText(text);
	}

	public void AppendHighlightedText(string text)
	{
		editor.AppendText(text, highlightStyle);
	}

	public void GoToLine(int line)
	{
		editor.ScrollLeft();
		editor.Navigate(line);
	}

	public void GoToStart()
	{
		editor.ScrollLeft();
		editor.Navigate(0);
	}

	public void GoToEnd()
	{
		editor.ScrollLeft();
		editor.Navigate(editor.Lines.Count - 1);
	}

	/// <summary>
	/// Inserting at index 0 puts the newest item at the top of the menu, so items added later
	/// appear above ones added earlier.
	/// </summary>
	public void InsertPopupItem(BarItem item, bool beginGroup)
	{
		popupMenu.LinksPersistInfo.Insert(0, new LinkPersistInfo(item, beginGroup));
	}

	/// <summary>
	/// Makes a bottom status bar with two items: a 260-pixel fixed-width item, which is returned so
	/// the caller can write status text into it, and a spring item that fills the remaining width.
	/// </summary>
	public BarItem CreateStatusBar()
	{
		Bar statusBar = new Bar(barManager);
		barManager.StatusBar = statusBar;
		statusBar.DockStyle = BarDockStyle.Bottom;
		BarStaticItem infoItem = new BarStaticItem();
		infoItem.Width = 260;
		infoItem.AutoSize = BarStaticItemSize.None;
		BarStaticItem statusItem = infoItem;
		statusBar.AddItem(statusItem);
		BarStaticItem springItem = new BarStaticItem();
		springItem.AutoSize = BarStaticItemSize.Spring;
		BarStaticItem spacerItem = springItem;
		statusBar.AddItem(spacerItem);
		return statusItem;
	}

	/// <summary>
	/// Focuses the hosting control first and then the inner editor, so that the caret ends up in
	/// the text box.
	/// </summary>
	public void FocusEditor()
	{
		if (CanFocus)
		{
			Focus();
		}
		if (editor.CanFocus)
		{
			editor.Focus();
		}
	}

	protected virtual void OnPopupStateUpdated()
	{
	}

	public string GetText()
	{
		return editor.Text;
	}

	public void SetText(string text)
	{
		editor.Text = text;
	}

	public FastColoredTextBox GetEditor()
	{
		return editor;
	}

	public void ClearMarkers()
	{
		markers.Clear();
		editor.Invalidate();
	}

	public virtual void OnMarkersCleared()
	{
	}

	public void SetMarker(string text, int line)
	{
		LineMatcher matcher = new LineMatcher();
		matcher.lineIndex = line;
		int index = markers.FindIndex(matcher.MatchesLine);
		if (index != -1)
		{
			markers[index] = new LineMarker(matcher.lineIndex, text);
		}
		else
		{
			markers.Add(new LineMarker(matcher.lineIndex, text));
		}
		editor.Invalidate();
	}

	/// <summary>
	/// A word only takes effect in text changed after it is added, because HighlightWords runs only
	/// on each TextChanged event's changed range.
	/// </summary>
	public void AddHighlightWord(string word)
	{
		highlightWords.Add(word);
	}

	protected virtual void OnToolTipNeeded(ToolTipNeededEventArgs e)
	{
	}

	public BarManager GetBarManager()
	{
		return barManager;
	}

	public bool IsReadOnly()
	{
		return editor.ReadOnly;
	}

	/// <summary>
	/// Goes through the virtual SetReadOnly so subclasses can react. The context menu and edit
	/// commands read editor.ReadOnly through IsReadOnly.
	/// </summary>
	public void SetReadOnlyState(bool readOnly)
	{
		SetReadOnly(readOnly);
	}

	protected virtual void SetReadOnly(bool readOnly)
	{
		editor.ReadOnly = readOnly;
	}

	/// <summary>
	/// The setter also sets the editor's font. The Font assignment at the end of
	/// InitializeComponent therefore replaces the editor font set earlier in that method.
	/// </summary>
	public override Font Font
	{
		get
		{
			return base.Font;
		}
		set
		{
			editor.Font = value;
			base.Font = value;
		}
	}

	public void AddTextChangeListener(FileHandler handler)
	{
		textChangedHandlers.Add(handler);
	}

	public void RemoveTextChangeListener(FileHandler handler)
	{
		textChangedHandlers.Remove(handler);
	}

	public void AddSelectionListener(NamedHandler handler)
	{
		selectionHandlers.Add(handler);
	}

	public void RemoveSelectionListener(NamedHandler handler)
	{
		selectionHandlers.Remove(handler);
	}

	public void AddWordClickListener(IWordClickListener listener)
	{
		wordClickListeners.Add(listener);
	}

	public void RemoveWordClickListener(IWordClickListener listener)
	{
		wordClickListeners.Remove(listener);
	}

	private void OnEditorTextChanged(object sender, TextChangedEventArgs e)
	{
		textChangedHandlers?.ForEach(NotifyTextChanged);
	}

	private void OnEditorSelectionChanged(object sender, EventArgs e)
	{
		selectionHandlers?.ForEach(delegate(NamedHandler handler)
		{
			handler(this, editor.SelectedText);
		});
	}

	/// <summary>
	/// Runs each time the menu opens. Copy and copy-as-HTML need a selection. Cut and upper/lower
	/// case need a selection and a writable editor. Paste needs a writable editor and text on the
	/// clipboard. Undo and redo also need the editor's undo or redo history.
	/// </summary>
	private void OnPopupMenuBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
	{
		bool enabled = editor.SelectedText != string.Empty;
		copyItem.Enabled = enabled;
		cutItem.Enabled = !IsReadOnly() & enabled;
		pasteItem.Enabled = !IsReadOnly() && Clipboard.ContainsText();
		undoItem.Enabled = !IsReadOnly() && editor.UndoEnabled;
		redoItem.Enabled = !IsReadOnly() && editor.RedoEnabled;
		replaceItem.Enabled = !IsReadOnly();
		upperCaseItem.Enabled = !IsReadOnly() & enabled;
		lowerCaseItem.Enabled = !IsReadOnly() & enabled;
		commentItem.Enabled = !IsReadOnly();
		increaseIndentItem.Enabled = !IsReadOnly();
		decreaseIndentItem.Enabled = !IsReadOnly();
		copyAsHtmlItem.Enabled = enabled;
		OnPopupStateUpdated();
	}

	private void OnCutClick(object sender, ItemClickEventArgs e)
	{
		editor.Cut();
	}

	private void OnCopyClick(object sender, ItemClickEventArgs e)
	{
		editor.Copy();
	}

	private void OnPasteClick(object sender, ItemClickEventArgs e)
	{
		editor.Paste();
	}

	private void OnSelectAllClick(object sender, ItemClickEventArgs e)
	{
		editor.SelectAll();
	}

	private void OnUndoClick(object sender, ItemClickEventArgs e)
	{
		editor.Undo();
	}

	private void OnRedoClick(object sender, ItemClickEventArgs e)
	{
		editor.Redo();
	}

	/// <summary>
	/// Drops are accepted as a copy only while an ActiveSession exists; the DragDrop handler checks
	/// this again.
	/// </summary>
	private void OnEditorDragOver(object sender, DragEventArgs e)
	{
		e.Effect = (ActiveSession.HasActive() ? DragDropEffects.Copy : DragDropEffects.None);
	}

	private void OnLowerCaseClick(object sender, ItemClickEventArgs e)
	{
		if (!IsReadOnly() && editor.SelectedText != string.Empty)
		{
			editor.LowerCase();
		}
	}

	private void OnDecreaseIndentClick(object sender, ItemClickEventArgs e)
	{
		if (!IsReadOnly())
		{
			editor.DecreaseIndent();
		}
	}

	private void OnFindClick(object sender, ItemClickEventArgs e)
	{
		editor.ShowFindDialog();
	}

	private void OnReplaceClick(object sender, ItemClickEventArgs e)
	{
		if (!IsReadOnly())
		{
			editor.ShowReplaceDialog();
		}
	}

	private void OnGoToClick(object sender, ItemClickEventArgs e)
	{
		editor.ShowGoToDialog();
	}

	/// <summary>
	/// Uses a matcher object to pass the line being painted into List.Find. Any marker on that line
	/// draws image 5 at the left edge, aligned with the line's top.
	/// </summary>
	private void OnEditorPaintLine(object sender, PaintLineEventArgs e)
	{
		PaintLineMatcher matcher = new PaintLineMatcher();
		matcher.eventArgs = e;
		if (markers.Find(matcher.MatchesLineIndex) != null)
		{
			Image image = imageList.Images[5];
			matcher.eventArgs.Graphics.DrawImage(image, new PointF(0f, matcher.eventArgs.LineRect.Top));
		}
	}

	/// <summary>
	/// Marker text takes priority over other tooltips. Only lines without a marker reach the
	/// virtual OnToolTipNeeded hook.
	/// </summary>
	private void OnEditorToolTipNeeded(object sender, ToolTipNeededEventArgs e)
	{
		ToolTipMatcher matcher = new ToolTipMatcher();
		matcher.args = e;
		LineMarker marker = markers.Find(matcher.MatchesToolTipLine);
		if (marker != null)
		{
			matcher.args.ToolTipText = marker.GetMarkerText();
		}
		else
		{
			OnToolTipNeeded(matcher.args);
		}
	}

	private void OnEditorTextChangedHighlight(object sender, TextChangedEventArgs e)
	{
		HighlightWords(e.ChangedRange);
	}

	/// <summary>
	/// Clears the hyperlink style from the range before reapplying it, so text edited into a
	/// non-matching form loses the style. FastColoredTextBox treats each word as a regex pattern,
	/// so special characters act as regex syntax.
	/// </summary>
	private void HighlightWords(FastColoredTextBoxNS.Range range)
	{
		range.ClearStyle(hyperlinkStyle);
		foreach (string item in highlightWords)
		{
			range.SetStyle(hyperlinkStyle, item);
		}
	}

	/// <summary>
	/// The length check rejects places past the end of the line, which PointToPlace can return for
	/// clicks after the text. Only then is the character indexed, and its style bits tested against
	/// the hyperlink style mask.
	/// </summary>
	private bool IsHighlightedWord(Place place)
	{
		StyleIndex styleIndexMask = editor.GetStyleIndexMask(hyperlinkStyle);
		return place.iChar < editor.GetLineLength(place.iLine) && (editor[place].style & styleIndexMask) != 0;
	}

	/// <summary>
	/// Builds new brushes from the current theme, so recolored text picks up theme changes the next
	/// time it is drawn.
	/// </summary>
	public virtual void Initialize()
	{
		editor.BackColor = ThemedForm.GetSurfaceColor();
		highlightStyle.ForeBrush = new SolidBrush(ThemedForm.GetWarningColor());
		hyperlinkStyle.ForeBrush = new SolidBrush(ThemedForm.GetHyperlinkColor());
	}

	/// <summary>
	/// components owns the bar manager, image list and popup menu, so disposing it releases them.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Bracket auto-completion pairs each opening character with its closing one, and each quote
	/// with itself. A drop puts the active session's title at the drop point, followed by a
	/// separator string and also preceded by it unless the drop is at position 0, then deactivates
	/// the session. On a mouse down over hyperlink-styled text, GetFragment grows the click point
	/// across the adjoining styled characters, and the whole word goes to each click listener.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		editor = new FastColoredTextBox();
		barManager = new BarManager(components);
		barDockControlTop = new BarDockControl();
		barDockControlBottom = new BarDockControl();
		barDockControlLeft = new BarDockControl();
		barDockControlRight = new BarDockControl();
		imageList = new ImageList(components);
		cutItem = new DevExpress.XtraBars.BarButtonItem();
		copyItem = new DevExpress.XtraBars.BarButtonItem();
		pasteItem = new DevExpress.XtraBars.BarButtonItem();
		undoItem = new DevExpress.XtraBars.BarButtonItem();
		redoItem = new DevExpress.XtraBars.BarButtonItem();
		selectAllItem = new DevExpress.XtraBars.BarButtonItem();
		advancedSubItem = new DevExpress.XtraBars.BarSubItem();
		upperCaseItem = new DevExpress.XtraBars.BarButtonItem();
		lowerCaseItem = new DevExpress.XtraBars.BarButtonItem();
		commentItem = new DevExpress.XtraBars.BarButtonItem();
		increaseIndentItem = new DevExpress.XtraBars.BarButtonItem();
		decreaseIndentItem = new DevExpress.XtraBars.BarButtonItem();
		findItem = new DevExpress.XtraBars.BarButtonItem();
		goToItem = new DevExpress.XtraBars.BarButtonItem();
		replaceItem = new DevExpress.XtraBars.BarButtonItem();
		popupMenu = new DevExpress.XtraBars.PopupMenu(components);
		spareCutItem = new DevExpress.XtraBars.BarButtonItem();
		spareCopyItem1 = new DevExpress.XtraBars.BarButtonItem();
		spareCopyItem2 = new DevExpress.XtraBars.BarButtonItem();
		spareCopyItem3 = new DevExpress.XtraBars.BarButtonItem();
		spareCopyItem4 = new DevExpress.XtraBars.BarButtonItem();
		spareSelectAllItem = new DevExpress.XtraBars.BarButtonItem();
		spareRedoItem = new DevExpress.XtraBars.BarButtonItem();
		((System.ComponentModel.ISupportInitialize)editor).BeginInit();
		((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
		((System.ComponentModel.ISupportInitialize)popupMenu).BeginInit();
		SuspendLayout();
		editor.AutoCompleteBracketsList = new char[10] { '(', ')', '{', '}', '[', ']', '"', '"', '\'', '\'' };
		editor.AutoIndentCharsPatterns = EmbeddedStringTable.GetString(1324642953);
		editor.AutoScrollMinSize = new System.Drawing.Size(29, 19);
		editor.BackBrush = null;
		editor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		editor.CharHeight = 19;
		editor.CharWidth = 9;
		editor.CurrentLineColor = System.Drawing.Color.Silver;
		editor.Cursor = System.Windows.Forms.Cursors.IBeam;
		editor.DisabledColor = System.Drawing.Color.FromArgb(100, 180, 180, 180);
		editor.Dock = System.Windows.Forms.DockStyle.Fill;
		editor.Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324642844), 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		editor.Hotkeys = new System.ComponentModel.ComponentResourceManager(typeof(CodeEditor)).GetString(EmbeddedStringTable.GetString(1324632168));
		editor.ImeMode = System.Windows.Forms.ImeMode.On;
		editor.IsReplaceMode = false;
		editor.Location = new System.Drawing.Point(0, 0);
		editor.Margin = new System.Windows.Forms.Padding(4);
		editor.Name = EmbeddedStringTable.GetString(1324642829);
		editor.Paddings = new System.Windows.Forms.Padding(0);
		editor.SelectionColor = System.Drawing.Color.FromArgb(60, 0, 0, 255);
		editor.ServiceColors = (ServiceColors)new System.ComponentModel.ComponentResourceManager(typeof(CodeEditor)).GetObject(EmbeddedStringTable.GetString(1324643323));
		editor.Size = new System.Drawing.Size(444, 360);
		editor.TabIndex = 0;
		editor.Zoom = 100;
		editor.ToolTipNeeded += OnEditorToolTipNeeded;
		editor.TextChanged += OnEditorTextChangedHighlight;
		editor.SelectionChanged += OnEditorSelectionChanged;
		editor.PaintLine += OnEditorPaintLine;
		editor.DragDrop += delegate(object sender, DragEventArgs e)
		{
			if (ActiveSession.HasActive())
			{
				e.Effect = DragDropEffects.Copy;
				System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
				System.Drawing.Point client = PointToClient(point);
				int position = editor.PointToPosition(client);
				editor.SelectionStart = position;
				string text = ActiveSession.GetActive().GetTitle() + EmbeddedStringTable.GetString(1324675284);
				if (position != 0)
				{
					text = EmbeddedStringTable.GetString(1324675284) + text;
				}
				editor.InsertText(text);
				ActiveSession.Deactivate();
			}
		};
		editor.DragOver += OnEditorDragOver;
		editor.MouseDown += delegate(object sender, MouseEventArgs e)
		{
			if (highlightWords.Count != 0)
			{
				Place place = editor.PointToPlace(e.Location);
				if (IsHighlightedWord(place))
				{
					FastColoredTextBoxNS.Range range = editor.GetRange(place, place);
					string commandText = range.GetFragment(hyperlinkStyle, false).Text;
					foreach (IWordClickListener item in wordClickListeners)
					{
						item(this, commandText);
					}
				}
			}
		};
		editor.MouseMove += delegate(object sender, MouseEventArgs e)
		{
			if (highlightWords.Count != 0)
			{
				Place place = editor.PointToPlace(e.Location);
				editor.Cursor = (IsHighlightedWord(place) ? System.Windows.Forms.Cursors.Hand : System.Windows.Forms.Cursors.IBeam);
			}
		};
		barManager.DockControls.Add(barDockControlTop);
		barManager.DockControls.Add(barDockControlBottom);
		barManager.DockControls.Add(barDockControlLeft);
		barManager.DockControls.Add(barDockControlRight);
		barManager.Form = this;
		barManager.Images = imageList;
		barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[15] { cutItem, copyItem, pasteItem, undoItem, redoItem, selectAllItem, advancedSubItem, upperCaseItem, lowerCaseItem, commentItem, increaseIndentItem, decreaseIndentItem, findItem, goToItem, replaceItem });
		barManager.MaxItemId = 17;
		barDockControlTop.CausesValidation = false;
		barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
		barDockControlTop.Location = new System.Drawing.Point(0, 0);
		barDockControlTop.Manager = barManager;
		barDockControlTop.Size = new System.Drawing.Size(444, 0);
		barDockControlBottom.CausesValidation = false;
		barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		barDockControlBottom.Location = new System.Drawing.Point(0, 360);
		barDockControlBottom.Manager = barManager;
		barDockControlBottom.Size = new System.Drawing.Size(444, 0);
		barDockControlLeft.CausesValidation = false;
		barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
		barDockControlLeft.Location = new System.Drawing.Point(0, 0);
		barDockControlLeft.Manager = barManager;
		barDockControlLeft.Size = new System.Drawing.Size(0, 360);
		barDockControlRight.CausesValidation = false;
		barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
		barDockControlRight.Location = new System.Drawing.Point(444, 0);
		barDockControlRight.Manager = barManager;
		barDockControlRight.Size = new System.Drawing.Size(0, 360);
		imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
		imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)new System.ComponentModel.ComponentResourceManager(typeof(CodeEditor)).GetObject(EmbeddedStringTable.GetString(1324643287));
		imageList.TransparentColor = System.Drawing.Color.Transparent;
		imageList.Images.SetKeyName(0, EmbeddedStringTable.GetString(1324643278));
		imageList.Images.SetKeyName(1, EmbeddedStringTable.GetString(1324643260));
		imageList.Images.SetKeyName(2, EmbeddedStringTable.GetString(1324643245));
		imageList.Images.SetKeyName(3, EmbeddedStringTable.GetString(1324643200));
		imageList.Images.SetKeyName(4, EmbeddedStringTable.GetString(1324643191));
		imageList.Images.SetKeyName(5, EmbeddedStringTable.GetString(1324632158));
		cutItem.Caption = EmbeddedStringTable.GetString(1324643178);
		cutItem.Id = 0;
		cutItem.ImageOptions.ImageIndex = 0;
		cutItem.Name = EmbeddedStringTable.GetString(1324643156);
		cutItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632116);
		cutItem.ItemClick += OnCutClick;
		copyItem.Caption = EmbeddedStringTable.GetString(1324643136);
		copyItem.Id = 1;
		copyItem.ImageOptions.ImageIndex = 1;
		copyItem.Name = EmbeddedStringTable.GetString(1324643149);
		copyItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632099);
		copyItem.ItemClick += OnCopyClick;
		pasteItem.Caption = EmbeddedStringTable.GetString(1324643128);
		pasteItem.Id = 2;
		pasteItem.ImageOptions.ImageIndex = 2;
		pasteItem.Name = EmbeddedStringTable.GetString(1324643108);
		pasteItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632110);
		pasteItem.ItemClick += OnPasteClick;
		undoItem.Caption = EmbeddedStringTable.GetString(1324643090);
		undoItem.Id = 3;
		undoItem.ImageOptions.ImageIndex = 4;
		undoItem.Name = EmbeddedStringTable.GetString(1324643103);
		undoItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632093);
		undoItem.ItemClick += OnUndoClick;
		redoItem.Caption = EmbeddedStringTable.GetString(1324643082);
		redoItem.Id = 4;
		redoItem.ImageOptions.ImageIndex = 3;
		redoItem.Name = EmbeddedStringTable.GetString(1324643575);
		redoItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632072);
		redoItem.ItemClick += OnRedoClick;
		selectAllItem.Caption = EmbeddedStringTable.GetString(1324643554);
		selectAllItem.Id = 5;
		selectAllItem.Name = EmbeddedStringTable.GetString(1324643541);
		selectAllItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632567);
		selectAllItem.ItemClick += OnSelectAllClick;
		advancedSubItem.Caption = EmbeddedStringTable.GetString(1324632546);
		advancedSubItem.Id = 6;
		advancedSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[5]
		{
			new DevExpress.XtraBars.LinkPersistInfo(upperCaseItem),
			new DevExpress.XtraBars.LinkPersistInfo(lowerCaseItem),
			new DevExpress.XtraBars.LinkPersistInfo(commentItem),
			new DevExpress.XtraBars.LinkPersistInfo(increaseIndentItem),
			new DevExpress.XtraBars.LinkPersistInfo(decreaseIndentItem)
		});
		advancedSubItem.Name = EmbeddedStringTable.GetString(1324632531);
		upperCaseItem.Caption = EmbeddedStringTable.GetString(1324632517);
		upperCaseItem.Id = 7;
		upperCaseItem.Name = EmbeddedStringTable.GetString(1324632504);
		upperCaseItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632494);
		upperCaseItem.ItemClick += delegate(object sender, ItemClickEventArgs e)
		{
			if (editor.SelectedText != string.Empty && !IsReadOnly())
			{
				editor.UpperCase();
			}
		};
		lowerCaseItem.Caption = EmbeddedStringTable.GetString(1324632451);
		lowerCaseItem.Id = 8;
		lowerCaseItem.Name = EmbeddedStringTable.GetString(1324632438);
		lowerCaseItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632428);
		lowerCaseItem.ItemClick += OnLowerCaseClick;
		commentItem.Caption = EmbeddedStringTable.GetString(1324632385);
		commentItem.Id = 9;
		commentItem.Name = EmbeddedStringTable.GetString(1324632355);
		commentItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632346);
		commentItem.ItemClick += delegate
		{
			if (!IsReadOnly())
			{
				editor.CommentSelected();
			}
		};
		increaseIndentItem.Caption = EmbeddedStringTable.GetString(1324632335);
		increaseIndentItem.Id = 11;
		increaseIndentItem.Name = EmbeddedStringTable.GetString(1324632808);
		increaseIndentItem.ItemClick += delegate
		{
			if (!IsReadOnly())
			{
				editor.IncreaseIndent();
			}
		};
		decreaseIndentItem.Caption = EmbeddedStringTable.GetString(1324632773);
		decreaseIndentItem.Id = 12;
		decreaseIndentItem.Name = EmbeddedStringTable.GetString(1324632766);
		decreaseIndentItem.ItemClick += OnDecreaseIndentClick;
		findItem.Caption = EmbeddedStringTable.GetString(1324632731);
		findItem.Id = 13;
		findItem.Name = EmbeddedStringTable.GetString(1324632713);
		findItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632692);
		findItem.ItemClick += OnFindClick;
		goToItem.Caption = EmbeddedStringTable.GetString(1324632675);
		goToItem.Id = 14;
		goToItem.Name = EmbeddedStringTable.GetString(1324632656);
		goToItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632671);
		goToItem.ItemClick += OnGoToClick;
		replaceItem.Caption = EmbeddedStringTable.GetString(1324632650);
		replaceItem.Id = 15;
		replaceItem.Name = EmbeddedStringTable.GetString(1324632612);
		replaceItem.ShortcutKeyDisplayString = EmbeddedStringTable.GetString(1324632596);
		replaceItem.ItemClick += OnReplaceClick;
		popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[10]
		{
			new DevExpress.XtraBars.LinkPersistInfo(cutItem, true),
			new DevExpress.XtraBars.LinkPersistInfo(copyItem),
			new DevExpress.XtraBars.LinkPersistInfo(pasteItem),
			new DevExpress.XtraBars.LinkPersistInfo(selectAllItem),
			new DevExpress.XtraBars.LinkPersistInfo(undoItem, true),
			new DevExpress.XtraBars.LinkPersistInfo(redoItem),
			new DevExpress.XtraBars.LinkPersistInfo(findItem, true),
			new DevExpress.XtraBars.LinkPersistInfo(replaceItem),
			new DevExpress.XtraBars.LinkPersistInfo(goToItem),
			new DevExpress.XtraBars.LinkPersistInfo(advancedSubItem, true)
		});
		popupMenu.Manager = barManager;
		popupMenu.Name = EmbeddedStringTable.GetString(1324643527);
		popupMenu.BeforePopup += OnPopupMenuBeforePopup;
		spareCutItem.Caption = EmbeddedStringTable.GetString(1324643178);
		spareCutItem.Id = 0;
		spareCutItem.Name = EmbeddedStringTable.GetString(1324643508);
		spareCopyItem1.Caption = EmbeddedStringTable.GetString(1324643136);
		spareCopyItem1.Id = 1;
		spareCopyItem1.Name = EmbeddedStringTable.GetString(1324643491);
		spareCopyItem2.Caption = EmbeddedStringTable.GetString(1324643136);
		spareCopyItem2.Id = 1;
		spareCopyItem2.Name = EmbeddedStringTable.GetString(1324643503);
		spareCopyItem3.Caption = EmbeddedStringTable.GetString(1324643136);
		spareCopyItem3.Id = 1;
		spareCopyItem3.Name = EmbeddedStringTable.GetString(1324643485);
		spareCopyItem4.Caption = EmbeddedStringTable.GetString(1324643136);
		spareCopyItem4.Id = 1;
		spareCopyItem4.Name = EmbeddedStringTable.GetString(1324643468);
		spareSelectAllItem.Caption = EmbeddedStringTable.GetString(1324643554);
		spareSelectAllItem.Id = 5;
		spareSelectAllItem.Name = EmbeddedStringTable.GetString(1324643428);
		spareRedoItem.Caption = EmbeddedStringTable.GetString(1324643082);
		spareRedoItem.Id = 4;
		spareRedoItem.Name = EmbeddedStringTable.GetString(1324643419);
		Controls.Add(editor);
		Controls.Add(barDockControlLeft);
		Controls.Add(barDockControlRight);
		Controls.Add(barDockControlBottom);
		Controls.Add(barDockControlTop);
		Font = new System.Drawing.Font(EmbeddedStringTable.GetString(1324672742), 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		Margin = new System.Windows.Forms.Padding(4);
		Name = EmbeddedStringTable.GetString(1324632579);
		Size = new System.Drawing.Size(444, 360);
		((System.ComponentModel.ISupportInitialize)editor).EndInit();
		((System.ComponentModel.ISupportInitialize)barManager).EndInit();
		((System.ComponentModel.ISupportInitialize)popupMenu).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	private void NotifyTextChanged(FileHandler handler)
	{
		handler(this);
	}

	/// <summary>
	/// Carries the line number into the predicate that SetMarker passes to List.FindIndex.
	/// </summary>
	private sealed class LineMatcher
	{
		public int lineIndex;

		internal bool MatchesLine(LineMarker marker)
		{
			return marker.GetLine() == lineIndex;
		}
	}

	private sealed class PaintLineMatcher
	{
		public PaintLineEventArgs eventArgs;

		internal bool MatchesLineIndex(LineMarker marker)
		{
			return marker.GetLine() == eventArgs.LineIndex;
		}
	}

	/// <summary>
	/// Pairs a line index with its tooltip text. The setters are private, so a marker does not
	/// change after construction; SetMarker swaps in a new one.
	/// </summary>
	internal sealed class LineMarker
	{
		private int line;

		private string markerText;

		internal LineMarker(int line, string markerText)
		{
			SetLine(line);
			SetMarkerText(markerText);
		}

		internal int GetLine()
		{
			return line;
		}

		private void SetLine(int value)
		{
			line = value;
		}

		internal string GetMarkerText()
		{
			return markerText;
		}

		private void SetMarkerText(string value)
		{
			markerText = value;
		}
	}

	/// <summary>
	/// Matches markers against the line of the place under the mouse that the tooltip request
	/// reports.
	/// </summary>
	private sealed class ToolTipMatcher
	{
		public ToolTipNeededEventArgs args;

		internal bool MatchesToolTipLine(LineMarker marker)
		{
			return marker.GetLine() == args.Place.iLine;
		}
	}
}
