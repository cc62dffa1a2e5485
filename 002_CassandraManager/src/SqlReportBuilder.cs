/// <summary>
/// Builds statement text fragments from export options, and each fragment can end with a label from
/// CqlText when appendLabel is set. BuildDetails and BuildDetailsFromItem emit the same layout.
/// They differ only in where the name and the version policy come from.
/// </summary>
internal sealed class SqlReportBuilder : ComponentBase
{
    private readonly bool appendLabel;

    internal SqlReportBuilder(bool appendLabel)
    {
        this.appendLabel = appendLabel;
    }

    internal string BuildDetails(ExportOptions4 options, VersionChecks versionChecks)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        sb.AppendLine(EmbeddedStringTable.GetString(1324727834) + CqlText.QuoteString(options.GetName()));
        sb.AppendLine(EmbeddedStringTable.GetString(1324728307) + FormatKind(options) + EmbeddedStringTable.GetString(1324665663));
        // Appended without a newline, so the optional locked clause or the suffix closes this
        // line.
        sb.Append(EmbeddedStringTable.GetString(1324728272) + CqlLiteralFormatter.FormatBoolean(options.GetIsHidden()));
        // The locked clause is added only when the version check passes and the options are
        // locked.
        if (versionChecks.SupportsV6080Features() && options.GetIsLocked())
        {
            sb.AppendLine();
            sb.Append(EmbeddedStringTable.GetString(1324728240));
        }
        // The suffix goes at the end of the last clause, followed by the final newline.
        sb.AppendLine(GetSuffix());

        return sb.ToString();
    }

    internal string BuildDetailsFromItem(IDocumentModel model, ExportOptions4 options)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        sb.AppendLine(EmbeddedStringTable.GetString(1324728212) + CqlText.QuoteString(model.GetName()));
        sb.AppendLine(EmbeddedStringTable.GetString(1324728307) + FormatKind(options) + EmbeddedStringTable.GetString(1324665663));
        sb.Append(EmbeddedStringTable.GetString(1324728272) + CqlLiteralFormatter.FormatBoolean(options.GetIsHidden()));
        if (model.GetCluster().GetSchema().GetPolicy().SupportsV6080Features() && options.GetIsLocked())
        {
            sb.AppendLine();
            sb.Append(EmbeddedStringTable.GetString(1324728240));
        }
        sb.AppendLine(GetSuffix());

        return sb.ToString();
    }
    
    internal string FormatLine(string text, bool includePrefix)
    {
        return EmbeddedStringTable.GetString(1324728202) + (includePrefix ? EmbeddedStringTable.GetString(1324728161) : string.Empty) + CqlText.QuoteString(text) + GetSuffix();
    }

    internal string FormatNote(string text)
    {
        return EmbeddedStringTable.GetString(1324728144) + CqlText.QuoteString(text) + GetSuffix();
    }

    /// <summary>
    /// Any kind other than the three handled returns an empty string, which leaves nothing between
    /// the fixed text on either side of the kind.
    /// </summary>
    private static string FormatKind(ExportOptions4 options)
    {
        string result = string.Empty;

        switch (options.GetKind())
        {
            case ItemKind.Constrained:
                result = string.Format(EmbeddedStringTable.GetString(1324728157), options.GetLevel());
                break;
            case ItemKind.Multiple:
                result = EmbeddedStringTable.GetString(1324728088);
                // Adds one formatted segment per snapshot, holding its name and count, in the
                // order GetItems yields them.
                foreach (SnapshotRecord snapshot in options.GetItems())
                {
                    result += string.Format(EmbeddedStringTable.GetString(1324724450), snapshot.GetName(), snapshot.GetCount());
                }
                break;
            case ItemKind.ValuesInList:
                result = EmbeddedStringTable.GetString(1324724438);
                break;
        }
        return result;
    }

    /// <summary>
    /// Returns an empty string unless the builder was created with appendLabel true.
    /// </summary>
    private string GetSuffix()
    {
        if (!this.appendLabel)
            return string.Empty;

        return CqlText.GetLabel();
    }
}
