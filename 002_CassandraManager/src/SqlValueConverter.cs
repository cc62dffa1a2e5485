using Cassandra;

using System;
using System.Globalization;

using DevExpress.Data.Filtering;

public static class SqlValueConverter
{
	#region Internal Methods
	/// <summary>
	/// Converts a zero-based column index to a column name (A, B, ..., AA).
	/// </summary>
	/// <param name="columnIndex">Uint32 index.</param>
	/// <returns>Column name.</returns>
	internal static string ToColumnName(uint columnIndex)
	{
		// Indices 0 to 25 give A to Z, so 0 gives "A" and 25 gives "Z".
		if (columnIndex <= 25u)
		{
			return new string ((char)(65u + columnIndex), 1);
		}

		// Indices 26 to 701 give two letters, so 26 gives "AA" and 701 gives "ZZ". Any higher
		// index is returned as decimal digits.
		if (columnIndex <= 701u)
		{
			return new string ((char)(64u + columnIndex / 26u), 1) + new string ((char)(65u + columnIndex % 26u), 1);
		}

		return columnIndex.ToString (CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Gets column type of the value.
	/// </summary>
	/// <param name="value"> The value. </param>
	/// <returns> Column type. </returns>
	/// <exception cref="ArgumentNullException">Argument can not be null - value</exception>
	internal static CqlType GetSqlType(object value)
	{
		if (value == null)
		{
			throw new ArgumentNullException (EmbeddedStringTable.GetString(1324726919));
		}

		if (value is string)
		{
			return CqlType.Varchar;
		}

		if (value is double)
		{
			return CqlType.Double;
		}

		if (value is int)
		{
			return CqlType.Int;
		}

		if (value is bool)
		{
			return CqlType.Boolean;
		}

		// A DateTime with no time part maps to Date; any other DateTime maps to Timestamp.
		if (value is DateTime)
		{
			var ts = (DateTime)value;

			if (!DateTimeHelpers.HasTimePart (ts))
			{
				return CqlType.Date;
			}

			return CqlType.Timestamp;
		}

		if (value is TimeSpan)
		{
			return CqlType.Time;
		}

		// Types not listed here fall back to Varchar.
		return CqlType.Varchar;
	}

	/// <summary>
	/// The get string db value.
	/// </summary>
	/// <param name="obj">The obj.</param>
	/// <returns>CQL formated string.</returns>
	internal static string ToSqlLiteral(object obj)
	{
		// A null input returns null rather than a literal.
		if (obj == null)
		{
			return null;
		}

		string s = obj as string;
		if (s != null)
		{
			// A string is returned exactly as given, without quoting or escaping.
			return s;
		}

		if (obj is double)
		{
			double d = (double)obj;
			return CqlLiteralFormatter.FormatDouble (d);
		}

		if (obj is int)
		{
			int i = (int)obj;
			return CqlLiteralFormatter.FormatInt (i);
		}

		if (obj is bool)
		{
			bool b = (bool)obj;
			return CqlLiteralFormatter.FormatBoolean (b);
		}

		if (obj is DateTime)
		{
			var ts = (DateTime)obj;

			if (!DateTimeHelpers.HasTimePart (ts))
			{
				return CqlLiteralFormatter.FormatDateTimeAsDate(ts);
			}

			return CqlLiteralFormatter.FormatTimestamp (ts);
		}

		if (obj is TimeSpan)
		{
			var t = (TimeSpan)obj;
			return CqlLiteralFormatter.FormatTimeSpan(t);
		}

		return obj.ToString ();
	}
	#endregion
}
