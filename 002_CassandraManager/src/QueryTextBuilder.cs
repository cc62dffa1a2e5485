/*
 * Builds query text from a ConfigEntry or an IEditorHost name: each result starts with a fixed
 * prefix from EmbeddedStringTable, followed by the name, which is quoted only when CqlText
 * requires it. BuildSelect and BuildJoin then add optional clauses through AppendClauses. The
 * class holds no state, so calls may come in any order.
 */
using System;
using System.Text;

sealed class QueryTextBuilder : ComponentBase
{
    public QueryTextBuilder()
    {

    }
    // SELECT QUERY
    internal string BuildSelect(ConfigEntry entry)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(EmbeddedStringTable.GetString(1324725476) + QuoteIfNeeded(entry.GetName()));
        AppendClauses(sb, entry, false);
        return sb.ToString();
    }
    // SELECT con GROUP BY
    internal string BuildJoin(IEditorHost host, ConfigEntry entry)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(EmbeddedStringTable.GetString(1324725465) + QuoteIfNeeded(host.GetName()));
        // Passing true makes the required and read-only flags always yield a clause, either the
        // set or the unset form.
        AppendClauses(sb, entry, true);
        return sb.ToString();
    }
    internal string BuildTableName(IEditorHost host)
    {
        return EmbeddedStringTable.GetString(1324725451) + QuoteIfNeeded(host.GetName());
    }
    // Xử lý GROUP BY _ ORDER BY
    private static void AppendClauses(StringBuilder builder, ConfigEntry entry, bool withOrder)
    {
        // The first clause gets this opening separator, and every later clause gets the second
        // one. Each branch switches the separator after it appends.
        string separator = EmbeddedStringTable.GetString(1324725434);
        // An empty title adds no clause, and the separator stays as the opening one.
        if (entry.GetTitle() != string.Empty)
        {
            builder.Append(EmbeddedStringTable.GetString(1324675284) + separator + EmbeddedStringTable.GetString(1324725415) + CqlText.QuoteSingle(entry.GetTitle()));
            separator = EmbeddedStringTable.GetString(1324725398);
        }
        if (entry.GetIsRequired())
        {
            builder.Append(EmbeddedStringTable.GetString(1324675284) + separator + EmbeddedStringTable.GetString(1324725376));
            separator = EmbeddedStringTable.GetString(1324725398);
        }
        else if (withOrder)
        {
            builder.Append(EmbeddedStringTable.GetString(1324675284) + separator + EmbeddedStringTable.GetString(1324725362));
            separator = EmbeddedStringTable.GetString(1324725398);
        }
        if (entry.GetIsReadOnly())
        {
            builder.Append(EmbeddedStringTable.GetString(1324675284) + separator + EmbeddedStringTable.GetString(1324725351));
            separator = EmbeddedStringTable.GetString(1324725398);
        }
        else if (withOrder)
        {
            builder.Append(EmbeddedStringTable.GetString(1324675284) + separator + EmbeddedStringTable.GetString(1324725341));
            separator = EmbeddedStringTable.GetString(1324725398);
        }
        // Options are appended last, so the separator is not updated after them.
        if (entry.GetOptions().GetCount() != 0)
        {
            builder.Append(EmbeddedStringTable.GetString(1324675284) + separator + EmbeddedStringTable.GetString(1324725298) + entry.GetOptions().Serialize(true, 2));
        }
    }
    // Tạo tên bị đóng ngoặc "" vào trong
    private static string QuoteIfNeeded(string name)
    {
        // A name that does not need quoting is returned unchanged.
        if (!CqlText.NeedsQuoting(name))
        {
            return name;
        }
        return CqlText.QuoteSingle(name);
    }
}
// Tạo bộ xử lý tùy biến
sealed class QueryBuildException : Exception
{
    public QueryBuildException(string message) : base(message)
    {
    }
}
