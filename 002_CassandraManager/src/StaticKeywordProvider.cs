/*
 * Supplies a fixed autocomplete list that is built once from a static table of keyword and tooltip
 * pairs and shared by every instance. The first request builds the list, and later requests reuse
 * it, ignoring both the typed text and the force flag. Every item is blue with image index minus
 * one, and its tooltip title is the keyword while the tooltip body comes from the pair's second
 * element.
 */
using System.Collections.Generic;
using System.Drawing;
using FastColoredTextBoxNS;

/// <summary>
/// Provides static list of items for autocompletion.
/// </summary>
internal sealed class StaticKeywordProvider : IAutocompleteItemProvider
{
    /// <summary>
    /// Null until the first request; once built it is never rebuilt or changed here.
    /// </summary>
    private static IList<AutocompleteItem>
        popupItems;
    private static readonly object popupItemsLock = new();

    /// <summary>
    /// In each pair, element 0 is the display text and tooltip title and element 1 is the tooltip
    /// body; several pairs share the same body string.
    /// </summary>
    private static readonly List<string[]> keywordPairs = new()
    {
        new[] { EmbeddedStringTable.GetString(1324677082), EmbeddedStringTable.GetString(1324645858) },
        new[] { EmbeddedStringTable.GetString(1324665229), EmbeddedStringTable.GetString(1324645787) },
        new[] { EmbeddedStringTable.GetString(1324664913), EmbeddedStringTable.GetString(1324645656) },
        new[] { EmbeddedStringTable.GetString(1324646060), EmbeddedStringTable.GetString(1324646040) },
        new[] { EmbeddedStringTable.GetString(1324677013), EmbeddedStringTable.GetString(1324645977) },
        new[] { EmbeddedStringTable.GetString(1324646372), EmbeddedStringTable.GetString(1324646354) },
        new[] { EmbeddedStringTable.GetString(1324646243), EmbeddedStringTable.GetString(1324646252) },
        new[] { EmbeddedStringTable.GetString(1324642546), EmbeddedStringTable.GetString(1324642556) },
        new[] { EmbeddedStringTable.GetString(1324677043), EmbeddedStringTable.GetString(1324642455) },
        new[] { EmbeddedStringTable.GetString(1324665084), EmbeddedStringTable.GetString(1324642455) },
        new[] { EmbeddedStringTable.GetString(1324642400), EmbeddedStringTable.GetString(1324642455) },
        new[] { EmbeddedStringTable.GetString(1324676721), EmbeddedStringTable.GetString(1324642415) },
        new[] { EmbeddedStringTable.GetString(1324642363), EmbeddedStringTable.GetString(1324642347) },
        new[] { EmbeddedStringTable.GetString(1324642808), EmbeddedStringTable.GetString(1324642347) }
    };

    /// <summary>
    /// Provider main function, returns the static popup items.
    /// </summary>
    /// <param name="text"></param>
    /// <param name="force"></param>
    public IEnumerator<AutocompleteItem> GetItemEnumerator(string text, bool force)
    {
        // Builds the list on first use; the text and force arguments do not affect the result.
        TransposePopupList();

        return popupItems.GetEnumerator();
    }

    /// <summary>
    /// Transposing list to popup list containing all possible autocomplete items.
    /// </summary>
    private static void TransposePopupList()
    {
        // Once the list exists this returns at once without taking the lock; otherwise the list is
        // assigned and filled inside the lock.
        if (popupItems != null)
        {
            return;
        }

        lock (popupItemsLock)
        {
            popupItems = new List<AutocompleteItem>();
            // All items get Color.Blue and image index minus one.
            AppendKeyWords(popupItems, keywordPairs, Color.Blue, -1);
        }
    }

    private static void AppendKeyWords(ICollection<AutocompleteItem> list, IEnumerable<string[]> keywordListPair,
        Color color, int imageIndex)
    {
        foreach (string[] keyword in keywordListPair)
        {
            // The keyword serves as both the item text and the tooltip title.
            list.Add(new ColoredAutocompleteItem(keyword[0], null)
            {
                ToolTipTitle = keyword[0],
                ToolTipText = keyword[1],
                ImageIndex = imageIndex,
                ForeColor = color
            });
        }
    }
}
