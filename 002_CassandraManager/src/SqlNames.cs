/// <summary>
/// Helpers for SQL Server names. GetDataSourceNames lists the instances that SqlClient's data
/// source enumerator reports, taking the first column of each row. QuoteName and QuotePart wrap
/// names in delimiters from EmbeddedStringTable.
/// </summary>
internal static class SqlNames
{
    public static System.Collections.Generic.IEnumerable<string> GetDataSourceNames()
    {
        return System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<System.Data.DataRow>(System.Data.SqlClient.SqlClientFactory.Instance.CreateDataSourceEnumerator().GetDataSources().Rows), arg => (string)arg[0]);
    }

    public static string QuoteName(string a)
    {
        // Only the first separator splits the name, so any later separators stay inside the second
        // part and are quoted along with it.
        var num = a.IndexOf(EmbeddedStringTable.GetString(1324673714), System.StringComparison.Ordinal);
        if (num != -1)
        {
            var text = a.Substring(0, num);
            var text2 = a.Substring(num + 1);
            return QuotePart(text) + EmbeddedStringTable.GetString(1324673714) + QuotePart(text2);
        }
        return QuotePart(a);
    }

    public static string QuotePart(string a)
    {
        var closing = EmbeddedStringTable.GetString(1324675604);
        // The closing delimiter is doubled inside the part so it cannot end the quoted name early.
        // A null part stays null, and string concatenation then treats it as empty.
        var escaped = string.IsNullOrEmpty(closing) ? a : a?.Replace(closing, closing + closing);
        return EmbeddedStringTable.GetString(1324675628) + escaped + closing;
    }
}
