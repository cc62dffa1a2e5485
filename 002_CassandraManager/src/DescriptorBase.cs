/*
 * Every child link change goes through the children list. AddChild appends a child and sets its
 * parent, RemoveChild and Expand detach children and reset their links, and Collapse clears only
 * this node's own links. Subclasses supply the icon, display text, range and a data source, which
 * GetFormat, GetOwner and GetStyle query. GetSummary and RefreshCachedText share cachedText under
 * syncRoot: the caller reads the cache while a background task rewrites it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;

/// <summary>
/// Base tree node holding its children in a linked list. When IsCacheEnabled is true, GetSummary
/// serves its text from a cache refreshed on a background task.
/// </summary>
internal abstract class DescriptorBase : IDocumentNode
{
	#region Ctor
	protected DescriptorBase(string label)
	{
		// A null label raises ArgumentNullException before the children list is created.
		this.SetLabel(label ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324659551)));
		this.children = new LinkedList<IDocumentNode>();
		this.lastRefresh = DateTime.MinValue;
	}
	#endregion

	#region IDataBase Members 树形结构
	public void AddChild(IDocumentNode child)
    {
		// LinkedList.Find walks the whole list comparing with the default equality, so each add
		// costs O(n); a child already present raises NamedItemException before any link is
		// touched.
		if (this.children.Find(child) != null)
		{
			throw new NamedItemException(child);
		}
		this.children.AddLast(child);
		child.SetParent(this);
	}
	public void RemoveChild(IDocumentNode child)
	{
		// The list node is looked up first; a child not in the list raises MissingItemException
		// and nothing is changed.
		LinkedListNode<IDocumentNode> node = this.children.Find(child) ?? throw new MissingItemException(child);
		child.SetNext(this);
		child.SetPrevious((node.Next != null) ? node.Next.Value : null);
		child.SetFirstChild((node.Previous != null) ? node.Previous.Value : null);
		child.SetParent(null);
		// Removal comes last because the node's Next and Previous neighbours are read above and
		// would be null after removing it.
		this.children.Remove(node);
	}
	public void Expand()
    {
		// Detaches children from the front one at a time, clearing every link and the parent of
		// each; on an empty list the loop does nothing.
		while (this.children.First != null)
		{
			IDocumentNode child = this.children.First.Value;
			child.SetNext(null);
			child.SetPrevious(null);
			child.SetFirstChild(null);
			child.SetParent(null);
			this.children.RemoveFirst();
		}
	}
	public void Collapse()
    {
		// Only this node's own links are cleared; its parent and its children list are left as
		// they are.
		this.SetNext(null);
		this.SetPrevious(null);
		this.SetFirstChild(null);
	}

	[SpecialName]
	public int GetDepth()
	{
		// Returns the count of direct children, not a nesting depth: after three AddChild calls it
		// is 3.
		return this.children.Count;
	}
	[SpecialName]
	public virtual bool IsLeaf()
	{
		return true;
	}
	[SpecialName]
	public virtual bool IsSelected()
    {
		return false;
	}

	[SpecialName]
	public System.Collections.Generic.IEnumerable<IDocumentNode> GetChildren()
	{
		return this.children;
	}
	[SpecialName]
	public IDocumentNode GetParent()
	{
		return this.parent;
	}
	[SpecialName]
	public void SetParent(IDocumentNode value)
	{
		this.parent = value;
	}

	[SpecialName]
	public IDocumentNode GetNext()
	{
		return this.next;
	}

	[SpecialName]
	public void SetNext(IDocumentNode value)
	{
		this.next = value;
	}

	[SpecialName]
	public IDocumentNode GetPrevious()
	{
		return this.previous;
	}

	[SpecialName]
	public void SetPrevious(IDocumentNode value)
	{
		this.previous = value;
	}

	[SpecialName]
	public IDocumentNode GetFirstChild()
	{
		return this.firstChild;
	}

	[SpecialName]
	public void SetFirstChild(IDocumentNode value)
	{
		this.firstChild = value;
	}
	#endregion

	#region IDataBase Members 属性
	[SpecialName]
	public string GetLabel()
    {
		return this.label;
	}
	private void SetLabel(string value)
	{
		this.label = value;
	}
	#endregion

	#region 重写IDocumentNode的外观
	[SpecialName]
	public virtual System.Nullable<System.Drawing.Color> GetColor()
	{
		return default;
	}
	#endregion
	#region DbViewInfoTreeItem Members
	[SpecialName]
	public bool IsEnabled()
	{
		return this.enabled;
	}
	[SpecialName]
	public void SetEnabled(bool value)
	{
		this.enabled = value;
	}

	[SpecialName]
	public virtual int GetChildCount()
	{
		return 10;
	}
    [SpecialName]
    public ItemList2 GetFormat()
    {
		return this.GetDataSource();
	}

    [SpecialName]
    public MenuItem GetOwner()
    {
		// Returns the first data-source item whose IsSelected is true, or the default value when
		// none is.
		return this.GetDataSource().FirstOrDefault(item => item.IsSelected());
	}
    #endregion

    #region 外观
	[SpecialName]
    public abstract System.Drawing.Image GetIcon();
	#endregion

	#region 其它
	public abstract TextKey GetRange();

	[SpecialName]
	public abstract string GetDisplayText();

	/// <summary>
	/// ComputeText runs outside the lock, so GetSummary readers are not blocked while it works; if
	/// it throws, the exception message becomes the cached text instead of the error escaping the
	/// task.
	/// </summary>
	private void RefreshCachedText()
	{
        string text;
        try
        {
			text = this.ComputeText();
			lock (this.syncRoot)
            {
				this.cachedText = text;
			}
		}
        catch (Exception ex)
        {
			lock (this.syncRoot)
			{
				this.cachedText = ex.Message;
			}
		}
	}

	// Get the data source.
	protected abstract ItemList2 GetDataSource();

	public virtual DropResult GetStyle(MenuItem item)
	{
		DropResult result = new DropResult();
		// On a miss the result still comes back, with empty text and Found false, so callers check
		// Found rather than null.
		MenuItem found = this.GetDataSource().FindByName(item.GetKey(), true);
		if (found != null)
		{
			result.SetText(found.GetDisplayName());
			result.SetFound(true);
		} else
        {
			result.SetText(string.Empty);
			result.SetFound(false);
		}
		return result;
	}
    /// <summary>
    /// The node's name: its display text.
    /// </summary>
    public string GetName()
    {
        return this.GetDisplayText();
    }
    /// <summary>
    /// The tooltip summary. lastRefresh starts at MinValue, so the first call always starts a
    /// refresh. With the 30-second interval, calls at 0 s, 10 s and 35 s start refreshes only at
    /// 0 s and 35 s. Each call returns the current cache without waiting for the refresh.
    /// </summary>
    public string GetSummary()
    {
        if (this.IsCacheEnabled())
        {
            if (DateTime.Now - this.lastRefresh > this.refreshInterval)
            {
                this.lastRefresh = DateTime.Now;
                Task.Factory.StartNew(this.RefreshCachedText);
            }
            lock (this.syncRoot)
            {
                // Until the first background refresh finishes the cache is empty, so it is filled
                // with the display text and the caller gets text at once.
                if (this.cachedText == null)
                {
                    this.cachedText = this.GetDisplayText();
                }
                return this.cachedText;
            }
        }
        // Without caching, the text is computed synchronously on every call.
        return this.ComputeText();
    }
    public virtual string GetKind()
    {
        return this.GetDisplayText();
    }
    public virtual string GetAttribute(string name)
    {
        return string.Empty;
    }
    public virtual string GetDescription()
    {
        return string.Empty;
    }
    /// <summary>
    /// Subclasses return true to switch GetSummary to the cached path; ComputeText supplies the
    /// text on both paths.
    /// </summary>
    protected virtual bool IsCacheEnabled()
    {
        return false;
    }
    protected virtual string ComputeText()
    {
        return this.GetDisplayText();
    }
    #endregion

    #region 属性
    private readonly System.Collections.Generic.LinkedList<IDocumentNode> children;
    private IDocumentNode next;
    private IDocumentNode previous;
    private IDocumentNode firstChild;
    private string label;
    private bool enabled;
    private IDocumentNode parent;
    /// <summary>
    /// Read and written only inside lock(syncRoot), by GetSummary and by the background refresh.
    /// </summary>
    private string cachedText;
    private readonly object syncRoot = new object();
    private System.DateTime lastRefresh;
    /// <summary>
    /// Minimum time between background refreshes started by GetSummary.
    /// </summary>
    private readonly TimeSpan refreshInterval = new TimeSpan(0, 0, 30);
	#endregion
}
