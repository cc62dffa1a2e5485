/*
 * Connection settings that add a recent-items list, most recent first and capped at ten, plus one
 * selected entry. Accept writes both under two keys after the base settings, and Notify reads them
 * back under the same keys after base loading.
 */
using System;
using System.Collections.Generic;

[Priority(1)]
sealed class RecentItemsSettings : ConnectionSettingsBase {
    /// <summary>
    /// Starts empty rather than null, because the constructor sets it.
    /// </summary>
    private string selectedItem;
    private readonly List<string> recentItems;

    public RecentItemsSettings() {
        recentItems = new List<string>();
        SetSelectedItem(string.Empty);
    }

    /// <summary>
    /// Both keys must match the ones Notify reads, or saved values will not come back.
    /// </summary>
    public override void Accept(IPropertyBag bag) {
        base.Accept(bag);
        bag.SetStringList(EmbeddedStringTable.GetString(1324728340), recentItems);
        bag.SetText(EmbeddedStringTable.GetString(1324728328), GetSelectedItem(), false);
    }

    /// <summary>
    /// The selection falls back to an empty string when no value is stored; the list is handed to
    /// parser.SaveNames under the key Accept used.
    /// </summary>
    public override void Notify(IValueParser parser, int version) {
        base.Notify(parser, version);
        parser.SaveNames(recentItems, EmbeddedStringTable.GetString(1324728340));
        SetSelectedItem(parser.GetText(EmbeddedStringTable.GetString(1324728328), string.Empty, false));
    }

    /// <summary>
    /// Null and empty names are ignored. An existing name moves to the front instead of appearing
    /// twice: adding b to [a, b, c] gives [b, a, c].
    /// </summary>
    public void AddRecent(string server) {
        if (string.IsNullOrEmpty(server)) {
            return;
        }

        int index = recentItems.IndexOf(server);
        if (index != -1) {
            recentItems.RemoveAt(index);
        }
        recentItems.Insert(0, server);
        // Trims from the end, so with ten entries a new name drops the oldest one.
        while (recentItems.Count > 10) {
            recentItems.RemoveAt(recentItems.Count - 1);
        }
    }

    /// <summary>
    /// Returns the live list, so changes made by callers alter the stored settings.
    /// </summary>
    public List<string> GetRecentItems() {
        return recentItems;
    }

    public string GetSelectedItem() {
        return selectedItem;
    }

    public void SetSelectedItem(string val) {
        selectedItem = val;
    }
}
