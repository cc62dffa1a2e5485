using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Page of the SQL source (WorkspacePresenter2): commands, source choice, SQL Server settings (this
/// panel as IFilterPanel2), MySQL settings (ConnectionForm), status, the checked table list and a
/// log of records.
/// </summary>
internal sealed class ObjectExplorer : ShortcutHostControl, IObjectExplorer, IFilterPanel2, IPanelHost
{
	private readonly PanelControl settingsPanel = new PanelControl();
	private readonly SimpleButton loadButton = new SimpleButton();
	private readonly SimpleButton selectAllButton = new SimpleButton();
	private readonly SimpleButton clearButton = new SimpleButton();
	private readonly SimpleButton importButton = new SimpleButton();
	private readonly CheckEdit sqlServerCheck = new CheckEdit();
	private readonly CheckEdit mySqlCheck = new CheckEdit();
	private readonly CheckEdit functionsCheck = new CheckEdit();
	private readonly CheckEdit eventsCheck = new CheckEdit();
	private readonly CheckEdit templatesCheck = new CheckEdit();
	private readonly SpinEdit firstSpin = new SpinEdit();
	private readonly SpinEdit secondSpin = new SpinEdit();
	private readonly ComboBoxEdit serverCombo = new ComboBoxEdit();
	private readonly CheckEdit integratedCheck = new CheckEdit();
	private readonly CheckEdit credentialsCheck = new CheckEdit();
	private readonly TextEdit userEdit = new TextEdit();
	private readonly TextEdit passwordEdit = new TextEdit();
	private readonly SpinEdit timeoutSpin = new SpinEdit();
	private readonly ComboBoxEdit databaseCombo = new ComboBoxEdit();
	private readonly ConnectionForm mySqlForm = new ConnectionForm();
	private readonly LabelControl statusLabel = new LabelControl();
	private readonly LabelControl filterLabel = new LabelControl();
	private readonly FileListView tableList = new FileListView();
	private readonly OutputView logView = new OutputView();
	private readonly List<string> tags = new List<string>();
	private readonly HashSet<string> marked = new HashSet<string>();
	private readonly INodeSource loadCommand;
	private readonly INodeSource selectAllCommand;
	private readonly INodeSource clearCommand;
	private readonly INodeSource importCommand;
	private readonly CheckBinding views;
	private readonly CheckBinding procedures;
	private readonly CheckBinding functions;
	private readonly CheckBinding events;
	private readonly CheckBinding templates;
	private readonly INumericBinding commands;
	private readonly INumericBinding shortcuts;
	private readonly IStringListStore treeRoot;
	private readonly CheckBinding nodeA;
	private readonly CheckBinding nodeB;
	private readonly ControlBinding selectorA;
	private readonly ControlBinding selectorB;
	private readonly INumericBinding groupItem;
	private readonly IStringListStore treeLabel;
	private NoteHandler expanded;
	private TextHandler2 selected;
	private ItemRenamedHandler renamed;
	private EnumerateHandler nodeAdded;
	private GetNamesHandler nodeRemoved;

	public ObjectExplorer(ControlBinder binder)
	{
		int x = 12;
		foreach (SimpleButton button in new[] { loadButton, selectAllButton, clearButton, importButton })
		{
			button.SetBounds(x, 8, 90, 24);
			settingsPanel.Controls.Add(button);
			x += 96;
		}
		loadButton.Text = "Load";
		selectAllButton.Text = "All";
		clearButton.Text = "None";
		importButton.Text = "Import";
		sqlServerCheck.Text = "SQL Server";
		mySqlCheck.Text = "MySQL";
		integratedCheck.Text = "Integrated security";
		credentialsCheck.Text = "User and password";
		int y = 40;
		AddRow(null, sqlServerCheck, ref y);
		AddRow(null, mySqlCheck, ref y);
		AddRow(null, functionsCheck, ref y);
		AddRow(null, eventsCheck, ref y);
		AddRow(null, templatesCheck, ref y);
		AddRow(null, firstSpin, ref y);
		AddRow(null, secondSpin, ref y);
		AddRow("Server", serverCombo, ref y);
		AddRow(null, integratedCheck, ref y);
		AddRow(null, credentialsCheck, ref y);
		AddRow("User", userEdit, ref y);
		AddRow("Password", passwordEdit, ref y);
		AddRow("Timeout", timeoutSpin, ref y);
		AddRow("Database", databaseCombo, ref y);
		mySqlForm.SetBounds(12, y, 420, mySqlForm.Height);
		settingsPanel.Controls.Add(mySqlForm);
		y += mySqlForm.Height + 4;
		AddRow(null, statusLabel, ref y);
		AddRow(null, filterLabel, ref y);
		settingsPanel.Dock = DockStyle.Left;
		settingsPanel.Width = 450;
		settingsPanel.AutoScroll = true;
		logView.Dock = DockStyle.Bottom;
		logView.Height = 120;
		tableList.Dock = DockStyle.Fill;
		Controls.Add(tableList);
		Controls.Add(logView);
		Controls.Add(settingsPanel);
		Size = new Size(800, 560);
		// A checked table is selected, an unchecked one deselected.
		tableList.AddFolderChanged(new FolderChangedHandler(name => { marked.Add(name); selected?.Invoke(name); }));
		tableList.AddFormatChanged(new FormatChangedHandler(name => { marked.Remove(name); expanded?.Invoke(name); }));
		loadCommand = binder.BindSimpleButton(loadButton);
		selectAllCommand = binder.BindSimpleButton(selectAllButton);
		clearCommand = binder.BindSimpleButton(clearButton);
		importCommand = binder.BindSimpleButton(importButton);
		views = binder.BindCheck(sqlServerCheck, null);
		procedures = binder.BindCheck(mySqlCheck, null);
		functions = binder.BindCheck(functionsCheck, null);
		events = binder.BindCheck(eventsCheck, null);
		templates = binder.BindCheck(templatesCheck, null);
		commands = binder.BindSpin(firstSpin, null);
		shortcuts = binder.BindSpin(secondSpin, null);
		treeRoot = binder.BindCombo(serverCombo, null);
		nodeA = binder.BindCheck(integratedCheck, null);
		nodeB = binder.BindCheck(credentialsCheck, null);
		selectorA = binder.BindText(userEdit, null);
		selectorB = binder.BindText(passwordEdit, null);
		groupItem = binder.BindSpin(timeoutSpin, null);
		treeLabel = binder.BindCombo(databaseCombo, null);
		mySqlForm.BindSettings(binder);
	}

	private void AddRow(string caption, Control control, ref int y)
	{
		if (caption != null)
		{
			LabelControl label = new LabelControl();
			label.Text = caption;
			label.SetBounds(12, y + 3, 110, 20);
			settingsPanel.Controls.Add(label);
		}
		control.SetBounds(128, y, 290, 22);
		settingsPanel.Controls.Add(control);
		y += 28;
	}

	/// <summary>
	/// Rebuilds the table list from tags, checking the marked ones; the list raises no check events
	/// while it is rebuilt.
	/// </summary>
	private void RebuildList()
	{
		tableList.BeginUpdate();
		try
		{
			tableList.ClearItems();
			for (int i = 0; i < tags.Count; i++)
			{
				if (marked.Contains(tags[i]))
					tableList.AddSelectedItem(tags[i], 0, i);
				else
					tableList.AddItem(tags[i], 0, i);
			}
		}
		finally
		{
			tableList.EndUpdate();
		}
	}

	public void SetStatus(StatusCode status)
	{
		statusLabel.Text = status.ToString();
	}

	/// <summary>
	/// Marks exactly the given tables, adding any that are not listed.
	/// </summary>
	public void AddTags(IEnumerable<string> names)
	{
		marked.Clear();
		foreach (string name in names)
		{
			marked.Add(name);
			if (!tags.Contains(name))
				tags.Add(name);
		}
		RebuildList();
	}

	public void MergeTags(IEnumerable<string> added, IEnumerable<string> removed)
	{
		tags.AddRange(added.Where(name => !tags.Contains(name)).ToList());
		foreach (string name in removed)
		{
			tags.Remove(name);
			marked.Remove(name);
		}
		RebuildList();
	}

	public void RemoveTags(IEnumerable<string> names)
	{
		foreach (string name in names.ToList())
		{
			tags.Remove(name);
			marked.Remove(name);
		}
		RebuildList();
	}

	public void AddRecords(IEnumerable<SearchOptions> records)
	{
		foreach (SearchOptions record in records)
		{
			logView.Append(record.GetName() + " " + record.GetText() + Environment.NewLine);
		}
		logView.ScrollToEnd();
	}

	public void SetFilter(string filter)
	{
		filterLabel.Text = filter;
	}

	public INodeSource GetNodes() { return importCommand; }
	public INodeSource GetColumns() { return clearCommand; }
	public INodeSource GetIndexes() { return loadCommand; }
	public INodeSource GetTriggers() { return selectAllCommand; }
	public CheckBinding GetViews() { return views; }
	public CheckBinding GetProcedures() { return procedures; }
	public CheckBinding GetFunctions() { return functions; }
	public CheckBinding GetEvents() { return events; }
	public INumericBinding GetCommands() { return commands; }
	public INumericBinding GetShortcuts() { return shortcuts; }
	public CheckBinding GetTemplates() { return templates; }
	public IFilterPanel2 GetSchema() { return this; }
	public IDataProvider GetTreeState() { return mySqlForm; }
	public void AddExpandHandler(NoteHandler handler) { expanded += handler; }
	public void RemoveExpandHandler(NoteHandler handler) { expanded -= handler; }
	public void AddSelectHandler(TextHandler2 handler) { selected += handler; }
	public void RemoveSelectHandler(TextHandler2 handler) { selected -= handler; }
	public void AddRenameHandler(ItemRenamedHandler handler) { renamed += handler; }
	public void RemoveRenameHandler(ItemRenamedHandler handler) { renamed -= handler; }

	public IStringListStore GetTreeRoot() { return treeRoot; }
	public CheckBinding GetNodeA() { return nodeA; }
	public CheckBinding GetNodeB() { return nodeB; }
	public ControlBinding GetSelectorA() { return selectorA; }
	public ControlBinding GetSelectorB() { return selectorB; }
	public INumericBinding GetGroupItem() { return groupItem; }
	public IStringListStore GetTreeLabel() { return treeLabel; }
	public void AddNodeAdded(EnumerateHandler handler) { nodeAdded += handler; }
	public void RemoveNodeAdded(EnumerateHandler handler) { nodeAdded -= handler; }
	public void AddNodeRemoved(GetNamesHandler handler) { nodeRemoved += handler; }
	public void RemoveNodeRemoved(GetNamesHandler handler) { nodeRemoved -= handler; }
}
