using System.Text;

/// <summary>
/// Builds the CQL that selects from, creates or drops a materialized view.
/// </summary>
internal sealed class CqlScriptFormatter
{
	/// <summary>
	/// SELECT of every view column in column order.
	/// </summary>
	internal string BuildPartitionKeyClause(ConfigurableNode view)
	{
		return $"SELECT {FormatColumns(view)} FROM {CqlText.QuoteIdentifier(view.GetName())};";
	}

	/// <summary>
	/// CREATE MATERIALIZED VIEW over the base table, with the filter clause when it is set and the
	/// view's primary key.
	/// </summary>
	internal CqlStatement BuildTableScript(ConfigurableNode view)
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine($"CREATE MATERIALIZED VIEW {CqlText.QuoteIdentifier(view.GetName())} AS");
		sb.AppendLine($"SELECT {FormatColumns(view)} FROM {CqlText.QuoteIdentifier(view.GetPrimaryValue())}");
		if (view.GetSecondaryValue() != string.Empty)
		{
			sb.AppendLine($"WHERE {view.GetSecondaryValue()}");
		}
		sb.Append(SqlScriptBuilder.FormatColumnsClause(view.GetOptions()));
		sb.Append(';');
		return new CqlStatement(sb.ToString());
	}

	internal string BuildTypeScript(IQueryProvider view)
	{
		return $"DROP MATERIALIZED VIEW {CqlText.QuoteIdentifier(view.GetModel().GetName(), view.GetQueryBuilder().GetName())};";
	}

	private static string FormatColumns(ConfigurableNode view)
	{
		StringBuilder columns = new StringBuilder();
		foreach (ItemValue entry in view.GetEntries())
		{
			if (columns.Length != 0)
			{
				columns.Append(", ");
			}
			columns.Append(CqlText.QuoteIdentifier(entry.GetName()));
		}
		return columns.ToString();
	}
}
