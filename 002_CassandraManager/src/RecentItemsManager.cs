/*
 * Tracks open view items, one of which is active, and keeps a recent-links list of at most 15
 * LinkDefinition entries with hidden-flagged entries sorted first. Closing a view moves its link
 * to the front of that list. A change of the active item raises the tick handlers, and changes to
 * the list raise the items-changed handlers. The StateModel receives CloseOthers as its stop
 * callback, and the constructor stores each new instance in a static field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

internal sealed class RecentItemsManager : IDesignSurface
{
    private readonly StateModel state;
    private TickHandler tickHandler;
    private ItemsChangedHandler itemsChanged;
    private readonly List<IViewItem> controls;
    private IViewItem activeControl;
    private readonly List<LinkDefinition> recentItems;
    private static RecentItemsManager current = null;
    public RecentItemsManager()
    {
        current = this;
        controls = new();
        recentItems = new();
        state = new(new StopHandler(CloseOthers));
    }

    /// <summary>
    /// Subscribes OnViewClosed, which later unsubscribes itself and records the item's link.
    /// </summary>
    public void AddControl(IViewItem item)
    {
        controls.Add(item);
        item.AddViewHandler(new ViewHandler(OnViewClosed));
    }
    /// <summary>
    /// When the active item is removed, the item that moved into its index becomes active. If the
    /// removed item was last, the new last item becomes active, and if the list is empty none is
    /// active. For example, removing B from [A,B,C] activates C, and removing C activates B.
    /// </summary>
    public void RemoveControl(IViewItem item)
    {
        int index = controls.IndexOf(item);
        controls.Remove(item);

        if (ReferenceEquals(item, activeControl))
        {
            if (index >= controls.Count)
            {
                if (controls.Count != 0)
                {
                    index = controls.Count - 1;
                }
                else
                {
                    index = -1;
                }
            }
            if (index != -1)
            {
                SetActiveControl(controls[index]);
            }
            else
            {
                SetActiveControl(null);
            }
        }
    }

    /// <summary>
    /// Moves the active item to the previous control and wraps from the first control to the last.
    /// Does nothing when there are fewer than two controls or when the active item is not in the
    /// list.
    /// </summary>
    public void BeginEdit()
    {
        if (activeControl == null || controls.Count < 2)
        {
            return;
        }
        int index = controls.IndexOf(activeControl);
        if (index == -1)
        {
            return;
        }
        if (index > 0)
        {
            index--;
        }
        else {
            index = controls.Count - 1;
        }
        SetActiveControl(controls[index]);
    }
    /// <summary>
    /// Same as BeginEdit but moves forward, wrapping from the last control to the first.
    /// </summary>
    public void ClearSelection()
    {
        if (activeControl == null || controls.Count < 2)
        {
            return;
        }
        int index = controls.IndexOf(activeControl);
        if (index == -1)
        {
            return;
        }
        if (index < controls.Count - 1)
        {
            index++;
        }
        else {
            index = 0;
        }
        SetActiveControl(controls[index]);
    }

    public void EndEdit()
    {
        // Going from back to front keeps the indexes valid if a call leads to RemoveControl.
        for (int i = controls.Count - 1; i >= 0; i--)
        {
            controls[i].IsActive();
        }
    }
    public void Highlight(IViewItem item)
    {
        item.IsActive();
    }
    /// <summary>
    /// Removes the matching link. If no link matches, the list stays unchanged, but the handlers
    /// are still notified.
    /// </summary>
    public void AddLayoutHandler(LinkDefinition link)
    {
        LinkDefinition found = recentItems.Find(z => z.Equals(link));
        recentItems.Remove(found);
        itemsChanged?.Invoke();
    }
    public void RenameControl(string oldName, string newName)
    {
        foreach (LinkDefinition f in recentItems)
        {
            f.Open(oldName, newName);
        }
        itemsChanged?.Invoke();
    }
    /// <summary>
    /// The link must already be in the list. Its hidden flag is toggled; a link that becomes hidden
    /// moves to the very front, and otherwise the list is only sorted again.
    /// </summary>
    public void RemoveLayoutHandler(LinkDefinition link)
    {
        LinkDefinition found = recentItems.Find(z => z.Equals(link));
        found.SetIsHidden(!found.GetIsHidden());
        SortHistory(found.GetIsHidden() ? found : null);
        itemsChanged?.Invoke();
    }
    private void SortHistory(LinkDefinition first)
    {
        // Comparing z2 against z1 puts true before false, so hidden-flagged links come first.
        recentItems.Sort((z1, z2) => z2.GetIsHidden().CompareTo(z1.GetIsHidden()));
        if (first != null)
        {
            recentItems.Remove(first);
            recentItems.Insert(0, first);
        }
    }
    private void OnViewClosed(IViewItem item)
    {
        item.RemoveViewHandler(new ViewHandler(OnViewClosed));
        LinkDefinition link = item.GetTheme();
        if (link == null)
        {
            return;
        }
        // An equal entry is replaced by the new link, which takes over its hidden flag.
        LinkDefinition existing = recentItems.Find(z => z.Equals(link));
        if (existing != null)
        {
            link.SetIsHidden(existing.GetIsHidden());
            recentItems.Remove(existing);
        }
        recentItems.Insert(0, link);
        // Trimming happens before sorting, so when the list already holds 15 entries, the entry at
        // the end of the previous order is dropped.
        while (recentItems.Count > 15)
        {
            recentItems.RemoveAt(recentItems.Count - 1);
        }
        SortHistory(null);
        itemsChanged?.Invoke();
    }
    private void CloseOthers()
    {
        // Works like EndEdit but skips the active control.
        for (int i = controls.Count - 1; i >= 0; i--)
        {
            if (!ReferenceEquals(controls[i], activeControl))
            {
                controls[i].IsActive();
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public StateModel GetPropertyItems() => state;
    [System.Runtime.CompilerServices.SpecialName]
    public IViewItem GetActiveControl() => activeControl;
    /// <summary>
    /// Raises the tick handlers on every call, even when the item has not changed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void SetActiveControl(IViewItem item)
    {
        activeControl = item;
        tickHandler?.Invoke();
    }
    [System.Runtime.CompilerServices.SpecialName]
    public IViewItem[] GetControls() => controls.ToArray();
    [System.Runtime.CompilerServices.SpecialName]
    public LinkDefinition[] GetLinks() => recentItems.ToArray();
    /// <summary>
    /// Replaces the list and sorts it without notifying the items-changed handlers.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void SetLinks(LinkDefinition[] items)
    {
        recentItems.Clear();
        recentItems.AddRange(items);
        SortHistory(null);
    }
    /// <summary>
    /// A lock-free add that retries when another thread changed the field between the read and the
    /// compare-exchange. The other three handler methods follow the same pattern.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public void AddTickHandler(TickHandler handler)
    {
        TickHandler expected;
        TickHandler seen = tickHandler;
        do
        {
            expected = seen;
            TickHandler combined = (TickHandler)System.Delegate.Combine(expected, handler);
            seen = System.Threading.Interlocked.CompareExchange(ref tickHandler, combined, expected);
        }
        while (!ReferenceEquals(seen, expected));
    }
    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveTickHandler(TickHandler handler)
    {
        TickHandler expected;
        TickHandler seen = tickHandler;
        do
        {
            expected = seen;
            TickHandler remaining = (TickHandler)System.Delegate.Remove(expected, handler);
            seen = System.Threading.Interlocked.CompareExchange(ref tickHandler, remaining, expected);
        }
        while (!ReferenceEquals(seen, expected));
    }
    [System.Runtime.CompilerServices.SpecialName]
    public void AddDesignHandler(ItemsChangedHandler handler)
    {
        ItemsChangedHandler expected;
        ItemsChangedHandler seen = itemsChanged;
        do
        {
            expected = seen;
            ItemsChangedHandler combined = (ItemsChangedHandler)System.Delegate.Combine(expected, handler);
            seen = System.Threading.Interlocked.CompareExchange(ref itemsChanged, combined, expected);
        }
        while (!ReferenceEquals(seen, expected));
    }
    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveDesignHandler(ItemsChangedHandler handler)
    {
        ItemsChangedHandler expected;
        ItemsChangedHandler seen = itemsChanged;
        do
        {
            expected = seen;
            ItemsChangedHandler remaining = (ItemsChangedHandler)System.Delegate.Remove(expected, handler);
            seen = System.Threading.Interlocked.CompareExchange(ref itemsChanged, remaining, expected);
        }
        while (!ReferenceEquals(seen, expected));
    }
}
