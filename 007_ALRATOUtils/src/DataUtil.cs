using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace ALRATO.Utils
{
/// <summary>
/// Contains some utility functions to generate data that can be presented
/// within the system clipboard.
/// </summary>
public static class DataUtil
{
/// <summary>
/// converts the given data rows into the format used by the windows clipboard that can be pasted
/// into excel. To have any meaning, the rows should all have the same column layout, e.g. the
/// same set of columns.
/// </summary>
/// <param name="rows">the rows to place in the clipboard</param>
/// <param name="ignoreFistColumn">the first column of each
/// row will be ignored in the generation of the output</param>
/// <returns>the generated text that can be pasted into excel. The result will contain
/// a newline for each row</returns>
public static string DataRowsToExcelClipboardFormat(IEnumerable<DataRow> rows, bool ignoreFistColumn)
{
// When set, column 0 is left out of both the header and every row.
int colIndexOffset = ignoreFistColumn ? 1 : 0;
StringBuilder result = new StringBuilder();
DataTable rowsTable = null;
foreach (var curRow in rows)
{
// The header comes from the first row's table, so no rows gives an empty string. Later rows are
// read by index up to that table's column count.
if (rowsTable == null)
{
rowsTable = curRow.Table;
//put the columns names
for (int colIndex = colIndexOffset; colIndex < rowsTable.Columns.Count; colIndex++)
{
if (colIndex != colIndexOffset)
{
result.Append('\t');
}
result.Append(getClipboardFormattedColValue(rowsTable.Columns[colIndex].ColumnName));
if (colIndex == rowsTable.Columns.Count - 1) //end of row...
{
result.AppendLine();
}
}
}

for (int colIndex = colIndexOffset; colIndex < rowsTable.Columns.Count; colIndex++)
{
if (colIndex != colIndexOffset)
{
result.Append('\t');
}
string colValue;
// DBNull becomes an empty cell. Other non-string values use ToString, which formats numbers and
// dates with the current culture.
if (curRow[colIndex] is string)
{
colValue = (string)curRow[colIndex];
}
else if (curRow[colIndex] is System.DBNull)
{
colValue = string.Empty;
}
else
{
colValue = curRow[colIndex].ToString();
}
result.Append(getClipboardFormattedColValue(colValue));
if (colIndex == rowsTable.Columns.Count - 1) //end of row...
{
result.AppendLine();
}
}
}
return result.ToString();
}

public static bool HasTimePart(DateTime value)
{
// Ticks below a millisecond are not checked, so a value with only sub-millisecond time counts as
// having none.
return (value.Hour != 0 || value.Minute != 0 || value.Second != 0 || value.Millisecond != 0);
}

public static bool HasDatePart(DateTime value)
{
// Only the single day tested here counts as having no date part; every other day,
// DateTime.MinValue included, returns true.
return (value.Year != 1970 || value.Month != 1 || value.Day != 1);
}

private static string getClipboardFormattedColValue(string val)
{
bool isSpacePresents = false;
foreach (char curChar in val)
{
// Any control char, space or double quote forces quoting, so tabs and line breaks in a value do
// not split cells or rows.
if ((curChar <= ' ') || (curChar == '\"'))
{
isSpacePresents = true;
break;
}
}
if (!isSpacePresents)
{
return val;
}
return StringUtil.QuoteStringDouble(val);
}
} // class DataUtil
} // namespace
