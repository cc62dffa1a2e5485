using System.Windows.Forms;

/// <summary>
/// A titled list of names with check boxes. Checking a name raises FolderChanged with it,
/// unchecking raises FormatChanged; filling the list between BeginUpdate and EndUpdate raises
/// nothing.
/// </summary>
internal sealed class FileListView : UserControl
{
	private readonly Label header = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };

	private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.List, CheckBoxes = true };

	private FolderChangedHandler folderChanged;

	private FormatChangedHandler formatChanged;

	private int updating;

	public FileListView()
	{
		Controls.Add(list);
		Controls.Add(header);
		list.ItemChecked += OnItemChecked;
	}

	public ImageList Source { get => list.SmallImageList; set => list.SmallImageList = value; }

	public ImageList Images { get => Source; set => Source = value; }

	public string FolderName { get => header.Text; set => header.Text = value; }

	public string TitleText { get => FolderName; set => FolderName = value; }

	public bool ShowToolbar { get => header.Visible; set => header.Visible = value; }

	public bool ShowHeader { get => ShowToolbar; set => ShowToolbar = value; }

	public string LayoutName { get; set; }

	public string HintText { get => LayoutName; set => LayoutName = value; }

	public void AddFolderChanged(FolderChangedHandler handler) => folderChanged += handler;

	public void AddFolderChangedHandler(FolderChangedHandler handler) => AddFolderChanged(handler);

	public void AddFormatChanged(FormatChangedHandler handler) => formatChanged += handler;

	public void AddFormatChangedHandler(FormatChangedHandler handler) => AddFormatChanged(handler);

	public void BeginUpdate()
	{
		updating++;
		list.BeginUpdate();
	}

	public void EndUpdate()
	{
		list.EndUpdate();
		updating--;
	}

	public void ClearItems() => list.Items.Clear();

	public void AddItem(string name, int imageIndex, object tag) => Add(name, imageIndex, tag, false);

	public void AddSelectedItem(string name, int imageIndex, object tag) => Add(name, imageIndex, tag, true);

	public void AddCheckedItem(string name, int imageIndex, object tag) => Add(name, imageIndex, tag, true);

	private void Add(string name, int imageIndex, object tag, bool check)
	{
		list.Items.Add(new ListViewItem(name, imageIndex) { Tag = tag, Checked = check });
	}

	private void OnItemChecked(object sender, ItemCheckedEventArgs e)
	{
		if (updating != 0)
		{
			return;
		}
		if (e.Item.Checked)
		{
			folderChanged?.Invoke(e.Item.Text);
		}
		else
		{
			formatChanged?.Invoke(e.Item.Text);
		}
	}
}
