/*
 * Builds tab-separated text from a sequence of DataRow objects. It writes a header line of column
 * names taken from the first row's table, then one line per row. Any field containing a space,
 * control character or double quote goes through TextUtil.QuoteDouble. The two DateTime tests
 * beside it are not called by the formatter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

internal static class DataTableFormatter {
	public static string ToText(System.Collections.Generic.IEnumerable<System.Data.DataRow> rows, bool skipFirstColumn) {
		int column;
		System.Text.StringBuilder builder;
		System.Data.DataTable table;
		int headerColumn;
		// With skipFirstColumn set, column 0 is left out of the header and every row, so a
		// 3-column table gives 2 fields per line.
		int firstColumn = skipFirstColumn != false ? 1 : 0;
		builder = new System.Text.StringBuilder();
		table = null;
		foreach (System.Data.DataRow row in rows) {
			// The header comes from the first row's table only, and every row is read using that
			// table's column count; an empty sequence returns an empty string.
			if (table == null) {
				table = row.Table;
				for (headerColumn = firstColumn; headerColumn < table.Columns.Count; headerColumn++) {
					if (headerColumn != firstColumn) {
						builder.Append('\t');
					}

					builder.Append(QuoteIfNeeded(table.Columns[headerColumn].ColumnName));
					if (headerColumn == table.Columns.Count - 1) {
						builder.AppendLine();
					}
				}
			}

			for (column = firstColumn; column < table.Columns.Count; column++) {
				if (column != firstColumn) {
					builder.Append('\t');
				}

				string text;
				if (row[column] is string) {
					text = (string) row[column];
				} else if (row[column] is System.DBNull) {
					text = string.Empty;
				} else {
					text = row[column].ToString();
				}

				builder.Append(QuoteIfNeeded(text));
				if (column == table.Columns.Count - 1) {
					builder.AppendLine();
				}
			}
		}

		return builder.ToString();
	}

	public static bool HasTimeOfDay(System.DateTime value) {
		return value.Hour != 0 || value.Minute != 0 || value.Second != 0 || value.Millisecond != 0;
	}

	public static bool IsNotEpochDate(System.DateTime value) {
		return value.Year != 1970 || value.Month != 1 || !(value.Day == 1);
	}

	private static string QuoteIfNeeded(string text) {
		bool needsQuotes = false;
		string chars = text;
		for (int i = 0; i < chars.Length; i++) {
			char c = chars[i];
			// Any character at or below U+0020, which covers tab, CR and LF, or any double quote
			// forces quoting, so a b is quoted while ab is not.
			if (c <= ' ' || c == '"') {
				needsQuotes = true;
				break;
			}
		}

		if (!needsQuotes) {
			return text;
		}

		return TextUtil.QuoteDouble(text);
	}
}
