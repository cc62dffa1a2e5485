// Stand-in for the Cassandra driver: result sets, rows, column types and the CQL value types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Cassandra
{
	public enum ColumnTypeCode
	{
		Custom, Ascii, Bigint, Blob, Boolean, Counter, Decimal, Double, Float, Int, Text, Timestamp, Uuid, Varchar, Varint,
		Timeuuid, Inet, Date, Time, SmallInt, TinyInt, Duration, List, Map, Set, Udt, Tuple
	}

	public interface IColumnInfo { }

	public class ListColumnInfo : IColumnInfo
	{
		public ColumnTypeCode ValueTypeCode { get; set; }
		public IColumnInfo ValueTypeInfo { get; set; }
	}

	public class SetColumnInfo : IColumnInfo
	{
		public ColumnTypeCode KeyTypeCode { get; set; }
		public IColumnInfo KeyTypeInfo { get; set; }
	}

	public class MapColumnInfo : IColumnInfo
	{
		public ColumnTypeCode KeyTypeCode { get; set; }
		public IColumnInfo KeyTypeInfo { get; set; }
		public ColumnTypeCode ValueTypeCode { get; set; }
		public IColumnInfo ValueTypeInfo { get; set; }
	}

	public class CustomColumnInfo : IColumnInfo
	{
		public string CustomTypeName { get; set; }
	}

	// A user type or tuple value: fields indexed together with their types.
	public class UdtData
	{
		public int Count => Values.Count;
		public IList<string> Names { get; set; } = new List<string>();
		public IList<object> Values { get; set; } = new List<object>();
		public IList<ColumnTypeCode> ValueTypeCodes { get; set; } = new List<ColumnTypeCode>();
		public IList<IColumnInfo> ValueColumnInfos { get; set; } = new List<IColumnInfo>();
	}

	public class TupleData
	{
		public int Count => Values.Count;
		public IList<object> Values { get; set; } = new List<object>();
		public IList<ColumnTypeCode> ValueTypeCodes { get; set; } = new List<ColumnTypeCode>();
		public IList<IColumnInfo> ValueColumnInfos { get; set; } = new List<IColumnInfo>();
	}

	public class CqlColumn
	{
		public string Name { get; set; }
		public int Index { get; set; }
		public Type Type { get; set; }
		public ColumnTypeCode TypeCode { get; set; }
		public IColumnInfo TypeInfo { get; set; }
	}

	public class ExecutionInfo
	{
		public string[] Warnings { get; set; }
	}

	public class RowSet : IEnumerable<Row>
	{
		private readonly List<Row> rows;
		internal RowSet(CqlColumn[] columns, List<Row> rows) { Columns = columns; this.rows = rows; }
		public CqlColumn[] Columns { get; }
		public ExecutionInfo Info { get; } = new ExecutionInfo();
		public IEnumerable<Row> GetRows() { return rows; }
		public IEnumerator<Row> GetEnumerator() { return rows.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class Row
	{
		private readonly object[] values;
		private readonly CqlColumn[] columns;
		internal Row(object[] values, CqlColumn[] columns) { this.values = values; this.columns = columns; }

		public int Length => values.Length;
		public object this[int index] => values[index];
		public bool IsNull(int index) { return values[index] == null; }
		public CqlColumn GetColumn(string name) { return columns.FirstOrDefault(c => c.Name == name); }
		public T GetValue<T>(string name) { return GetValue<T>(Index(name)); }
		public T GetValue<T>(int index) { return (T)Server.Convert(values[index], typeof(T)); }

		private int Index(string name)
		{
			CqlColumn column = GetColumn(name);
			if (column == null)
				throw new ArgumentException("Column " + name + " not found");
			return column.Index;
		}
	}

	public struct LocalDate : IComparable
	{
		public LocalDate(int year, int month, int day) { Year = year; Month = month; Day = day; }
		public int Year { get; }
		public int Month { get; }
		public int Day { get; }
		public static LocalDate Parse(string text)
		{
			var d = DateTime.ParseExact(text.Trim(), "yyyy-M-d", CultureInfo.InvariantCulture);
			return new LocalDate(d.Year, d.Month, d.Day);
		}
		public int CompareTo(object other) { return string.CompareOrdinal(ToString(), other.ToString()); }
		public override string ToString() { return $"{Year:0000}-{Month:00}-{Day:00}"; }
	}

	public struct LocalTime : IComparable
	{
		public LocalTime(int hour, int minute, int second, int nanoseconds) { Hour = hour; Minute = minute; Second = second; Nanoseconds = nanoseconds; }
		public int Hour { get; }
		public int Minute { get; }
		public int Second { get; }
		public int Nanoseconds { get; }
		public static LocalTime Parse(string text)
		{
			var m = Regex.Match(text.Trim(), @"^(\d{1,2}):(\d{2}):(\d{2})(?:\.(\d{1,9}))?$");
			if (!m.Success)
				throw new FormatException("Invalid time " + text);
			int ns = m.Groups[4].Success ? int.Parse(m.Groups[4].Value.PadRight(9, '0')) : 0;
			return new LocalTime(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), ns);
		}
		public int CompareTo(object other) { return string.CompareOrdinal(ToString(), other.ToString()); }
		public override string ToString()
		{
			string text = $"{Hour:00}:{Minute:00}:{Second:00}";
			return Nanoseconds == 0 ? text : text + "." + Nanoseconds.ToString("000000000").TrimEnd('0');
		}
	}

	public struct Duration
	{
		public Duration(int months, int days, long nanoseconds) { Months = months; Days = days; Nanoseconds = nanoseconds; }
		public int Months { get; }
		public int Days { get; }
		public long Nanoseconds { get; }

		// Text such as 1y2mo3w4d5h6m7s8ms9us10ns, with an optional leading minus.
		public static Duration Parse(string text)
		{
			string t = text.Trim().ToLowerInvariant();
			int sign = t.StartsWith("-") ? -1 : 1;
			var parts = Regex.Matches(t.TrimStart('-'), @"(\d+)(y|mo|w|d|h|ms|us|µs|ns|m|s)");
			if (parts.Count == 0 || string.Concat(parts.Cast<Match>().Select(p => p.Value)) != t.TrimStart('-'))
				throw new FormatException("Invalid duration " + text);
			long months = 0, days = 0, ns = 0;
			foreach (Match p in parts)
			{
				long n = long.Parse(p.Groups[1].Value);
				switch (p.Groups[2].Value)
				{
					case "y": months += 12 * n; break;
					case "mo": months += n; break;
					case "w": days += 7 * n; break;
					case "d": days += n; break;
					case "h": ns += n * 3600000000000; break;
					case "m": ns += n * 60000000000; break;
					case "s": ns += n * 1000000000; break;
					case "ms": ns += n * 1000000; break;
					case "ns": ns += n; break;
					default: ns += n * 1000; break;
				}
			}
			return new Duration((int)(sign * months), (int)(sign * days), sign * ns);
		}

		public override string ToString()
		{
			if (Months == 0 && Days == 0 && Nanoseconds == 0)
				return "0s";
			var b = new StringBuilder(Months < 0 || Days < 0 || Nanoseconds < 0 ? "-" : "");
			long mo = Math.Abs((long)Months), ns = Math.Abs(Nanoseconds);
			Append(b, mo / 12, "y"); Append(b, mo % 12, "mo"); Append(b, Math.Abs((long)Days), "d");
			Append(b, ns / 3600000000000, "h"); Append(b, ns / 60000000000 % 60, "m"); Append(b, ns / 1000000000 % 60, "s");
			Append(b, ns / 1000000 % 1000, "ms"); Append(b, ns / 1000 % 1000, "us"); Append(b, ns % 1000, "ns");
			return b.ToString();
		}

		private static void Append(StringBuilder b, long n, string unit)
		{
			if (n != 0)
				b.Append(n).Append(unit);
		}
	}
}

namespace Cassandra.Geometry
{
	// Well-known text: POINT (x y), LINESTRING (x y, ...), POLYGON ((x y, ...), ...).
	public class Point
	{
		public Point(double x, double y) { X = x; Y = y; }
		public double X { get; }
		public double Y { get; }
		public static Point Parse(string text) { return Wkt.Points(Wkt.Body(text, "POINT"))[0]; }
		public override string ToString() { return "POINT (" + Wkt.Text(this) + ")"; }
	}

	public class LineString
	{
		public LineString(IList<Point> points) { Points = points; }
		public IList<Point> Points { get; }
		public static LineString Parse(string text) { return new LineString(Wkt.Points(Wkt.Body(text, "LINESTRING"))); }
		public override string ToString() { return "LINESTRING (" + Wkt.Text(Points) + ")"; }
	}

	public class Polygon
	{
		public Polygon(IList<IList<Point>> rings) { Rings = rings; }
		public IList<IList<Point>> Rings { get; }
		public static Polygon Parse(string text)
		{
			string body = Wkt.Body(text, "POLYGON");
			var rings = Regex.Matches(body, @"\(([^()]*)\)").Cast<Match>().Select(m => Wkt.Points(m.Groups[1].Value)).ToList();
			if (rings.Count == 0 && body.Trim().Length != 0)
				throw new FormatException("Invalid polygon " + text);
			return new Polygon(rings);
		}
		public override string ToString() { return "POLYGON (" + string.Join(", ", Rings.Select(r => "(" + Wkt.Text(r) + ")")) + ")"; }
	}

	internal static class Wkt
	{
		internal static string Body(string text, string tag)
		{
			var m = Regex.Match(text ?? "", @"^\s*" + tag + @"\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (!m.Success)
				throw new FormatException("Invalid " + tag + " text: " + text);
			return m.Groups[1].Value;
		}

		internal static IList<Point> Points(string body)
		{
			var points = new List<Point>();
			foreach (string pair in body.Split(','))
			{
				string[] xy = pair.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				if (xy.Length != 2)
					throw new FormatException("Invalid coordinates: " + pair);
				points.Add(new Point(double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture)));
			}
			return points;
		}

		internal static string Text(Point p) { return p.X.ToString("R", CultureInfo.InvariantCulture) + " " + p.Y.ToString("R", CultureInfo.InvariantCulture); }
		internal static string Text(IEnumerable<Point> points) { return string.Join(", ", points.Select(Text)); }
	}
}
