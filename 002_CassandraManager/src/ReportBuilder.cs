/*
 * Builds a CQL definition statement from an OptionSetRecord as a single text. It joins fixed
 * fragments from the embedded string table with the quoted record name, its column list, a clause
 * chosen by the enabled flag, the rendered options, the title and the quoted label. The text is
 * returned inside a CqlStatement with one element. FormatSummary builds a one-line statement that
 * names a row qualified by its model's name.
 */
using System.Text;
//---------------------------------------------------------------
/// <summary>
/// Genera las sentencias CQL de definición a partir de un registro de opciones
/// </summary>
internal sealed class ReportBuilder : ComponentBase
{
	/// <summary>
	/// Construye la sentencia a partir del registro
	/// </summary>
	/// <param name="iRecord">Registro con las opciones</param>
	/// <returns>Sentencia CQL</returns>
	internal CqlStatement BuildReport(OptionSetRecord iRecord)
	{
		var sb = new StringBuilder();
		// Names pass through QuoteIdentifier, while the label at the end goes through EnsureQuoted
		// instead.
		sb.AppendLine($"{EmbeddedStringTable.GetString(1324716486)}{CqlText.QuoteIdentifier(iRecord.GetName())}" +
			$"{EmbeddedStringTable.GetString(1324678341)}{FormatColumns(iRecord.GetItems())}{EmbeddedStringTable.GetString(1324673698)}");
		//
		sb.AppendLine(iRecord.GetEnabled()
			? EmbeddedStringTable.GetString(1324716427) : EmbeddedStringTable.GetString(1324716456));
		sb.AppendLine(EmbeddedStringTable.GetString(1324716388) + iRecord.GetOptions().Render());
		// The title is appended as it is, without any quoting.
		sb.AppendLine(EmbeddedStringTable.GetString(1324716373) + iRecord.GetTitle());
		sb.Append(EmbeddedStringTable.GetString(1324716357) + CqlText.EnsureQuoted(iRecord.GetLabel()) +
			EmbeddedStringTable.GetString(1324676363));
		//
		var result = new CqlStatement();
		// The whole multi-line text is added as one statement.
		result.Add(sb.ToString());
		return result;
	}
	//---------------------------------------------------------------
	private static string FormatColumns(ItemCollection<TypeSpec> iColumns)
	{
		var sb = new StringBuilder();
		foreach (TypeSpec column in iColumns)
		{
			// The separator is written only between columns: two columns give name, type,
			// separator, name, type, and an empty collection gives an empty string.
			if (sb.Length != 0)
			{
				sb.Append(EmbeddedStringTable.GetString(1324673739));
			}
			sb.Append(CqlText.QuoteIdentifier(column.GetName()) + EmbeddedStringTable.GetString(1324675284) +
				column.GetOptions().Render());
		}
		return sb.ToString();
	}
	//---------------------------------------------------------------
	internal string FormatSummary(IGridRowRecord iRow)
	{
		// The keyspace and row names are both quoted as identifiers.
		return $"{EmbeddedStringTable.GetString(1324716367)}{CqlText.QuoteIdentifier(iRow.GetModel().GetName())}" +
			$"{EmbeddedStringTable.GetString(1324673714)}{CqlText.QuoteIdentifier(iRow.GetName())}" +
			$"{EmbeddedStringTable.GetString(1324676363)}";
	}
	//---------------------------------------------------------------
}//~class
//---------------------------------------------------------------
