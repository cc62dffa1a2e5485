/*
 * Reads item definitions stored under a path from Cassandra and turns each row into an ItemNode
 * that holds name-value entries. The version checks pick the table. menu_db is used when the
 * version is at least V3, toolbar_db when it is at least V2_01, and otherwise nothing is queried
 * and the list is empty. FindAll asks for every item at the path, and FindFirst asks for one name
 * and throws if none match. The two row paths differ only in how each stored value string becomes
 * the entry's key: the toolbar path parses it through the shared expression reader, the menu path
 * through FormulaNode.Parse.
 */
using System;
using System.Collections.Generic;
using Cassandra;

internal sealed class SchemaReader2
{
    private readonly ISession _session;
    private readonly VersionChecks _settings;
    private readonly ExpressionReader _expressionReader;

    internal SchemaReader2(ISession session, VersionChecks settings)
    {
        if (session == null)
        {
            throw new ArgumentNullException(nameof(session));
        }
        if (settings == null)
        {
            throw new ArgumentNullException(nameof(settings));
        }
        _session = session;
        _settings = settings;
        _expressionReader = new ExpressionReader();
    }

    internal IEnumerable<ItemNode> FindAll(string path)
    {
        // An empty type name means no item_name condition is added, so every item under the path
        // is returned.
        return GetTypes(path, string.Empty);
    }

    internal ItemNode FindFirst(string path, string typeName)
    {
        var result = GetTypes(path, typeName);
        // If no row has that name under the path, FormattedException3 is thrown carrying the name.
        // If several rows match, the first row returned wins.
        if (result.Count == 0)
        {
            throw new FormattedException3(typeName);
        }
        return result[0];
    }

    private List<ItemNode> GetTypes(string path, string typeName)
    {
        // V3 is tested first, so a server that passes both checks reads menu_db.
        if (_settings.IsAtLeastV3())
        {
            return this.ParseMenu(path, typeName);
        }
        if (_settings.IsAtLeastV2_01())
        {
            return this.ParseToolbar(path, typeName);
        }
        return new List<ItemNode>();
    }

    private List<ItemNode> ParseToolbar(string path, string typeName)
    {
        List<ItemNode> items = new List<ItemNode>();

        // Columns are read by position, so the select order must keep the item name at 1, the
        // names list at 2 and the values list at 3.
        string query = $"SELECT item_id, item_name, fonts_name, fonts_value FROM toolbar_db WHERE path='{CqlText.QuoteSingle(path)}'";
        if (typeName != string.Empty)
        {
            query += $" AND item_name='{CqlText.QuoteSingle(typeName)}'";
        }

        foreach (var row in _session.Execute(query).GetRows())
        {
            ItemNode parent;
            // Rows come back in the order the driver returns them, and each row becomes exactly
            // one node.
            var itemName = row.GetValue<string>(1);
            var fontsNames = row.GetValue<List<string>>(2);
            var fontsValues = row.GetValue<List<string>>(3);

            parent = new ItemNode(itemName);
            this.SetItems(fontsNames, fontsValues, parent);

            items.Add(parent);
        }

        return items;
    }

    private List<ItemNode> ParseMenu(string path, string typeName)
    {
        List<ItemNode> items = new List<ItemNode>();

        string query = "SELECT item_id, item_name, fonts_name, fonts_value FROM menu_db WHERE path=" + CqlText.QuoteSingle(path);
        if (typeName != string.Empty)
        {
            query = query + " AND item_name=" + CqlText.QuoteSingle(typeName);
        }

        foreach (var row in _session.Execute(query).GetRows())
        {
            ItemNode parent;
            var itemName = row.GetValue<string>(1);
            var fontsNames = row.GetValue<List<string>>(2);
            var fontsValues = row.GetValue<List<string>>(3);

            parent = new ItemNode(itemName);
            SetFormulaItems(fontsNames, fontsValues, parent);

            items.Add(parent);
        }

        return items;
    }

    private void SetItems(List<string> fontsNames, List<string> fontsValues, ItemNode node)
    {
        // Names and values pair up by index, so both lists must be non-empty and the same length.
        // Otherwise the node is still added, with no entries. For example, 3 names with 2 values
        // adds nothing.
        if (fontsNames.Count == 0 || fontsNames.Count != fontsValues.Count)
        {
            return;
        }
        for (int i = 0; i < fontsNames.Count; i++)
        {
            // Both the name and the value are unescaped before use.
            string fontPropertyName = CqlText.UnescapeDoubleQuotes(fontsNames[i]);
            string fontValue = CqlText.UnescapeDoubleQuotes(fontsValues[i]);

            ClusterKey setter = new ClusterKey(fontPropertyName);
            // The parsed value is written into the key object the setter already holds. One
            // ExpressionReader instance is reused for every entry and row.
            _expressionReader.ParseInto(fontValue, setter.GetKey());
            node.GetItems().Add(setter);
        }
    }

    private static void SetFormulaItems(List<string> fontsNames, List<string> fontsValues, ItemNode node)
    {
        if (fontsNames.Count == 0 || fontsNames.Count != fontsValues.Count)
        {
            return;
        }
        for (int i = 0; i < fontsNames.Count; i++)
        {
            string fontPropertyName = CqlText.UnescapeDoubleQuotes(fontsNames[i]);
            string fontValue = CqlText.UnescapeDoubleQuotes(fontsValues[i]);

            ClusterKey setter = new ClusterKey(fontPropertyName);
            // Here the parsed formula replaces the key instead of filling the existing one, and no
            // reader instance is needed, so the method is static.
            setter.SetKey(FormulaNode.Parse(fontValue, null));
            node.GetItems().Add(setter);
        }
    }
}
