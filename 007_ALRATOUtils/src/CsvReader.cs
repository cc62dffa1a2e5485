using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ALRATO.Utils {
/// <summary>
/// A class that generates an enumeration of rows from a csv file.
/// each read line in the enumeration is split into a list of unquoted columns.
/// handles escape sequences (like two sequential quotes for one in the result).
/// </summary><remarks>
/// there is some care in handling two-common-types of line-breaks: linux ('\n')
/// and windows ('\r\n').
/// </remarks>
public class CsvReader {
private char m_ColDelimiter;
private char m_QuoteChar;
private int m_CurrentRowIndex;
private readonly StreamReader m_StreamReader;
public CsvReader(Stream stream, Encoding encoding) {
if (stream == null)
throw new ArgumentNullException("stream");
if (encoding == null)
throw new ArgumentNullException("encoding");

ColDelimiter = ',';
QuoteChar = '"';
m_StreamReader = new StreamReader(stream, encoding);
// It starts at -1, so the first row read has index 0.
setCurrentRowIndex(-1);
}

/// <summary>
/// reads the next row form the stream - in case the stream has ended, 'null' is returned.
/// </summary>
public List<string> ReadRow() {
string line = m_StreamReader.ReadLine();
if (line == null)
return null;
var lineBuilder = new StringBuilder(line);
int rowIndex = CurrentRowIndex;
setCurrentRowIndex(rowIndex + 1);

// An empty line yields an empty list, not null, so null still means only the end of the stream.
var result = new List<string>();
bool first = true;
bool inQuote = false;
int colStartCharIndex = 0;
for (int charIndex = 0; charIndex < lineBuilder.Length; charIndex++) {
char c = lineBuilder[charIndex];
// Only the first char decides whether a column is quoted; a quote later in an unquoted column
// stays as text.
if (first) {
inQuote = (c == QuoteChar);
first = false;
} else if (inQuote) {
if (c == QuoteChar) {
// Two quote chars in a row inside a quote are one escaped quote. The second is skipped so it does
// not close the quote.
if ((charIndex + 1 < lineBuilder.Length) && (lineBuilder[charIndex + 1] == QuoteChar)) {
//escape sequence:
charIndex++;
} else {
inQuote = false;
}
}
}
// Delimiters inside an open quote are part of the value.
if (!inQuote) {
if (c == ColDelimiter) {
string col = lineBuilder.ToString(colStartCharIndex, charIndex - colStartCharIndex);
string dequoted = StringUtil.DequoteString(col, QuoteChar);
result.Add(dequoted);
first = true;
colStartCharIndex = charIndex + 1;
}
}
//the last col:
if (charIndex == lineBuilder.Length - 1) {
bool addLastCol = true;
//line continued because we are in a quote (and this line just ended in it)
if (inQuote) {
//break lines are enabled, so read the next line and append to this line
string nextLine = m_StreamReader.ReadLine();
// If the stream ends inside an open quote, the rest of the line is taken as the last column.
if (nextLine != null) {
// The row index counts physical lines, so a row spanning three lines moves it by three.
rowIndex = CurrentRowIndex;
setCurrentRowIndex(rowIndex + 1);
// The break ReadLine dropped comes back as '\n' whatever the file used, so "\r\n" inside a quoted
// value becomes "\n".
lineBuilder.Append('\n');
lineBuilder.Append(nextLine);
// The loop bound reads lineBuilder.Length on each pass, so scanning goes on into the appended
// line.
addLastCol = false;
}
}
if (addLastCol) {
string col = lineBuilder.ToString(colStartCharIndex, lineBuilder.Length - colStartCharIndex);
result.Add(StringUtil.DequoteString(col, QuoteChar));
}
}
}
return result;
}

public void Close() {
m_StreamReader.Close();
}

public char ColDelimiter { get { return m_ColDelimiter; } set { m_ColDelimiter = value; } }
public char QuoteChar { get { return m_QuoteChar; } set { m_QuoteChar = value; } }
public int CurrentRowIndex { get { return m_CurrentRowIndex; } }
private void setCurrentRowIndex(int index) { m_CurrentRowIndex = index; }
} // class CsvReader
} // namespace
