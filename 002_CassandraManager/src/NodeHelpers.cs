/*
 * Static helpers over the document tree. Ancestor searches walk GetParent upward, and the
 * active-state checks are built on them. Other helpers generate unique names and build a text
 * summary and child descriptors for a node. Each search includes the starting node itself and
 * returns null when no match is found before the root.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

internal static class NodeHelpers
{
    /// <summary>
    /// False when no workbook lies between the node and the root, or when the one found is
    /// inactive.
    /// </summary>
    internal static bool HasActiveLicenseAncestor(IDocumentNode node)
    {
        IWorkbook workbook = FindProductAncestor(node);
        return workbook != null && workbook.IsActive();
    }

    internal static bool HasActiveTrialAncestor(IDocumentNode node)
    {
        IDocumentModel model = FindLicenseAncestor(node);
        return model != null && model.IsActive();
    }

    internal static IDocumentModel FindLicenseAncestor(IDocumentNode node)
    {
        // The walk starts at the node itself, so a model returns itself and a null node returns
        // null at once.
        for (; node != null; node = node.GetParent())
        {
            IDocumentModel model = node as IDocumentModel;
            if (model != null)
            {
                return model;
            }
        }
        return null;
    }

    internal static IWorkbook FindProductAncestor(IDocumentNode node)
    {
        for (; node != null; node = node.GetParent())
        {
            IWorkbook workbook = node as IWorkbook;
            if (workbook != null)
            {
                return workbook;
            }
        }
        return null;
    }

    /// <summary>
    /// The same upward walk written as a while loop. It stops at the first IProjectItem, including
    /// the start node.
    /// </summary>
    internal static IProjectItem FindSettingsAncestor(IDocumentNode node)
    {
        IProjectItem result = null;
        while (result == null && node != null)
        {
            IProjectItem item = node as IProjectItem;
            if (item != null)
            {
                result = item;
            }
            else
            {
                node = node.GetParent();
            }
        }
        return result;
    }

    /// <summary>
    /// Works on a copied list and searches it again for each try. Without alwaysNumber, the bare
    /// base name is tried first, then 1, 2 and so on: with A and A1 taken, the result is A2. With
    /// alwaysNumber, a fixed table string is the first suffix and counting continues from 2.
    /// </summary>
    internal static string CreateUniqueName(IEnumerable<string> existingNames, string baseName, bool alwaysNumber)
    {
        List<string> names = new List<string>(existingNames);
        int counter = alwaysNumber ? 1 : 0;
        string suffix = alwaysNumber ? EmbeddedStringTable.GetString(1324677476) : string.Empty;
        while (names.IndexOf(baseName + suffix) != -1)
        {
            counter++;
            suffix = counter.ToString(CultureInfo.InvariantCulture);
        }
        return baseName + suffix;
    }

    internal static string BuildDescription(DocumentSource source)
    {
        StringBuilder builder = new StringBuilder();
        IDocumentModel model = source as IDocumentModel;
        // For a model source, the workbook comes from its cluster; otherwise the source itself
        // must be a workbook.
        IWorkbook workbook = model != null ? model.GetCluster() : source as IWorkbook;
        if (workbook != null)
        {
            builder.AppendLine(EmbeddedStringTable.GetString(1324724648) + workbook.GetName());
            var book = workbook.GetBook();
            // Connection kinds other than these two add no kind-specific line.
            switch (book.Kind())
            {
                case ConnectionKind.ContactPoints:
                    // A single tag goes on one line. Any other count, including zero, gets a
                    // heading line followed by the tags, each ended by a separator, with a
                    // different one after the last.
                    if (book.GetTags().Count == 1)
                    {
                        builder.AppendLine(EmbeddedStringTable.GetString(1324734004) + book.GetTags()[0]);
                    }
                    else
                    {
                        builder.AppendLine(EmbeddedStringTable.GetString(1324733987));
                        for (int index = 0; index < book.GetTags().Count; index++)
                        {
                            // GetTags() is called on every pass, so the list must not change
                            // while the text is being built.
                            builder.Append(book.GetTags()[index] + (index != book.GetTags().Count - 1 ? EmbeddedStringTable.GetString(1324673739) : EmbeddedStringTable.GetString(1324675686)));
                        }
                    }
                    builder.AppendLine(EmbeddedStringTable.GetString(1324733969) + book.GetCount());
                    break;
                case ConnectionKind.CloudBundle:
                    // Only the file-name part of the title is shown.
                    builder.AppendLine(EmbeddedStringTable.GetString(1324734429) + Path.GetFileName(book.Title()));
                    break;
            }
            if (book.IsReady())
            {
                builder.AppendLine(EmbeddedStringTable.GetString(1324706491));
                builder.AppendLine(EmbeddedStringTable.GetString(1324706453) + book.GetPath());
            }
        }
        // The model name line appears only when the source is a model.
        if (model != null)
        {
            builder.AppendLine(EmbeddedStringTable.GetString(1324706435) + model.GetName());
        }
        return builder.ToString();
    }

    /// <summary>
    /// Returns a filled list, so the children are read now, unlike
    /// ExpiredPageDefinition.GetDescriptors.
    /// </summary>
    internal static IEnumerable<NamedValueDescriptor> BuildChildItems(IDocumentNode node, string category)
    {
        List<NamedValueDescriptor> items = new List<NamedValueDescriptor>();
        foreach (IDocumentNode child in node.GetChildren())
        {
            items.Add(new NamedValueDescriptor(child.GetName(), string.Empty, category));
        }
        return items;
    }
}
