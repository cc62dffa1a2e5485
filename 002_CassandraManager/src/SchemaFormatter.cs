/*
 * Builds CQL statement text from string-table fragments and identifiers quoted by CqlText, taken
 * from schema items. RenderEntity lists all columns of an ItemNode in one statement, while the
 * Describe methods produce text for one table, DescribeColumnChange giving up to two statements.
 */
using System.Linq;
using System.Text;

internal sealed class SchemaFormatter : ComponentBase
{
	public SchemaFormatter()
	{
	}

	internal CqlStatement RenderEntity(ItemNode at)
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.AppendFormat(EmbeddedStringTable.GetString(1324717226), CqlText.QuoteIdentifier(at.GetName()));
		// The flag puts the separator only between columns: columns a, b, c give a, separator, b,
		// separator, c; no columns leave just the opening and closing fragments.
		bool first = true;
		foreach (ClusterKey key in at.GetItems())
		{
			if (!first)
			{
				stringBuilder.Append(EmbeddedStringTable.GetString(1324675612));
			}
			first = false;
			stringBuilder.Append(FormatColumn(key));
		}
		stringBuilder.Append(EmbeddedStringTable.GetString(1324717188));
		CqlStatement statement = new CqlStatement();
		statement.Add(stringBuilder.ToString());
		return statement;
	}

	internal string DescribeRelation(FileItem at)
	{
		return EmbeddedStringTable.GetString(1324717169) + CqlText.QuoteIdentifier(at.GetModel().GetName()) + EmbeddedStringTable.GetString(1324673714) + CqlText.QuoteIdentifier(at.GetName()) + EmbeddedStringTable.GetString(1324676363);
	}

	internal CqlStatement DescribeColumnAdd(FileItem at, ClusterKey to)
	{
		return new CqlStatement(EmbeddedStringTable.GetString(1324717152) + CqlText.QuoteIdentifier(at.GetName()) + EmbeddedStringTable.GetString(1324719270) + FormatColumn(to));
	}

	internal CqlStatement DescribeColumnChange(FileItem at, ClusterKey t1, ClusterKey t2)
	{
		CqlStatement statement = new CqlStatement();
		string str = EmbeddedStringTable.GetString(1324717152) + CqlText.QuoteIdentifier(at.GetName());
		// The key-text change is added before the rename and addresses the column by t1's name,
		// which is still its name at that point.
		if (t1.GetKeyText() != t2.GetKeyText())
		{
			statement.Add($"{str}{EmbeddedStringTable.GetString(1324717138)}{CqlText.QuoteIdentifier(t1.GetName())}{EmbeddedStringTable.GetString(1324717120)}{t2.GetKeyText()}");
		}
		if (t1.GetName() != t2.GetName())
		{
			statement.Add($"{str}{EmbeddedStringTable.GetString(1324717135)}{CqlText.QuoteIdentifier(t1.GetName())}{EmbeddedStringTable.GetString(1324717116)}{CqlText.QuoteIdentifier(t2.GetName())}");
		}
		// With equal key text and name the statement comes back empty.
		return statement;
	}

	private static string FormatColumn(ClusterKey key)
	{
		// The column name is quoted but the key text is appended as it is.
		return EmbeddedStringTable.GetString(1324666225) + EmbeddedStringTable.GetString(1324675284) + CqlText.QuoteIdentifier(key.GetName()) + EmbeddedStringTable.GetString(1324675284) + key.GetKeyText();
	}
}
