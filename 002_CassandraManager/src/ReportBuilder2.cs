using System.Text;
//---------------------------------------------------------------
/// <summary>
/// Builds the CQL that creates or drops a user-defined aggregate.
/// </summary>
internal sealed class ReportBuilder2
{
	//---------------------------------------------------------------
	/// <summary>
	/// CREATE AGGREGATE with the argument types, state function and type, and the final function
	/// and initial condition when they are set.
	/// </summary>
	internal CqlStatement CreateReport(ConnectionOptions iAggregate)
	{
		var args = new StringBuilder();
		foreach (ColumnPathSet arg in iAggregate.Hosts())
		{
			if (args.Length != 0)
			{
				args.Append(", ");
			}
			args.Append(arg.GetPathText());
		}
		var sb = new StringBuilder();
		sb.AppendLine($"CREATE AGGREGATE {CqlText.QuoteIdentifier(iAggregate.GetName())}({args})");
		sb.AppendLine($"SFUNC {CqlText.QuoteIdentifier(iAggregate.Keyspace())}");
		sb.Append($"STYPE {iAggregate.Options().Render()}");
		if (iAggregate.Username() != string.Empty)
		{
			sb.AppendLine().Append($"FINALFUNC {CqlText.QuoteIdentifier(iAggregate.Username())}");
		}
		if (iAggregate.Password() != string.Empty)
		{
			sb.AppendLine().Append($"INITCOND {iAggregate.Password()}");
		}
		sb.Append(';');
		return new CqlStatement(sb.ToString());
	}
	//---------------------------------------------------------------
	internal string DescribeRelation(IContextItem iItem)
	{
		return $"DROP AGGREGATE {CqlText.QuoteIdentifier(iItem.GetModel().GetName(), iItem.GetItem().GetName())};";
	}
	//---------------------------------------------------------------
}//~class
