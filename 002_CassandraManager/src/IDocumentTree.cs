/// <summary>
/// Panel host contract for a tree of projects, labels and members. Each kind has an Add method plus
/// Remove and Select methods keyed by string. Whole lists are read and replaced through getter and
/// setter pairs that exchange List instances. Commands come back as INodeSource actions, title and
/// detail text as ControlBinding, and the level selector as a numeric binding. Selection, clear and
/// value changes reach callers through paired Add and Remove subscription methods.
/// </summary>
internal interface IDocumentTree : IPanelHost {
	void SetPlaceholderVisible(bool p0);
	INodeSource HelpAction();

	void AddLabel(LabelRecord p0);

	void RemoveLabel(string p0);

	void SelectLabel(string p0);

	void AddMember(ValuePair p0);

	void RemoveMember(string p0);

	void SelectMember(string p0);

	void SetMembersPageVisible(bool p0);

	void ClearSelection();
	void ExpandProject(string p0);

	/// <summary>
	/// AddProject takes a whole ConnectionInfo2, while ExpandProject, RemoveProject and
	/// SelectProject name the project by string.
	/// </summary>
	void AddProject(ConnectionInfo2 p0);

	/// <summary>
	/// ReplaceProject puts the project in the place of the one with the given old name.
	/// </summary>
	void ReplaceProject(ConnectionInfo2 p0, string p1);

	void RemoveProject(string p0);

	void SelectProject(string p0);

	System.Collections.Generic.List<ConnectionInfo2> Projects();

	void SetProjects(System.Collections.Generic.List<ConnectionInfo2> p0);

	System.Collections.Generic.List<LabelRecord> Labels();

	void SetLabels(System.Collections.Generic.List<LabelRecord> p0);

	System.Collections.Generic.List<ValuePair> Members();

	void SetMembers(System.Collections.Generic.List<ValuePair> p0);

	/// <summary>
	/// PropertyRows holds NamedValue entries and is replaced as a whole through SetPropertyRows.
	/// </summary>
	System.Collections.Generic.List<NamedValue> PropertyRows();

	void SetPropertyRows(System.Collections.Generic.List<NamedValue> p0);

	INodeSource NewAction();

	INodeSource OpenAction();

	INodeSource ExportAction();

	INodeSource SaveAction();

	INodeSource MoveUpAction();

	INodeSource MoveDownAction();

	INodeSource AddAction();

	INodeSource EditAction();

	INodeSource RemoveAction();

	INodeSource CopyAction();

	INodeSource PasteAction();

	INodeSource DeleteAction();

	INodeSource RefreshAction();
	INodeSource ImportAction();
	INodeSource ReloadAction();

	INodeSource SearchAction();
	INumericBinding LevelSelectorProperty();

	ControlBinding TitleBinding();

	ControlBinding DetailBinding();
	IGridView PlaceholderView();
	/// <summary>
	/// SelectedTabKind and SetSelectedTabKind form a get and set pair over one TabKind value.
	/// </summary>
	TabKind SelectedTabKind();

	void SetSelectedTabKind(TabKind p0);

	void AddClearRequested(ClearHandler p0);

	void RemoveClearRequested(ClearHandler p0);

	void AddNodeSelected(NameChangedHandler p0);

	void RemoveNodeSelected(NameChangedHandler p0);

	void AddSourceSelected(InfoHandler p0);

	void RemoveSourceSelected(InfoHandler p0);

	void AddGroupSelected(GroupSelectedHandler p0);

	void RemoveGroupSelected(GroupSelectedHandler p0);

	void AddValueChanged(NameValueHandler p0);

	void RemoveValueChanged(NameValueHandler p0);
}
