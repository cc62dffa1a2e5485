using System;
using MongoDB.Bson;
using MongoDB.Bson.IO;

/// <summary>
/// Turns BSON values and documents into text: JSON in the chosen output mode, dates in UTC or local
/// time, strings as they are.
/// </summary>
internal sealed class BsonValueFormatter
{
	private readonly TimeZoneKind timeKind;

	private JsonOutputMode mode;

	private bool indent;

	private bool emitHeader;

	private bool emitIndex;

	public BsonValueFormatter() : this(ExcelFormat.Default, TimeZoneKind.Utc)
	{
	}

	public BsonValueFormatter(ExcelFormat format, TimeZoneKind timeKind)
	{
		this.timeKind = timeKind;
		mode = ToOutputMode(format);
	}

	private static JsonOutputMode ToOutputMode(ExcelFormat format)
	{
		switch (format)
		{
			case ExcelFormat.Tree:
				return JsonOutputMode.Strict;
			case ExcelFormat.Schema:
				return JsonOutputMode.Shell;
			case ExcelFormat.Table:
				return JsonOutputMode.CanonicalExtendedJson;
			case ExcelFormat.Indexes:
				return JsonOutputMode.RelaxedExtendedJson;
			default:
				throw new ArgumentOutOfRangeException(nameof(format));
		}
	}

	public void SetUseIndentation(bool value) => indent = value;

	public void SetIsStrict(bool value) => mode = value ? JsonOutputMode.Strict : JsonOutputMode.RelaxedExtendedJson;

	public void SetEmitHeader(bool value) => emitHeader = value;

	public void SetEmitIndex(bool value) => emitIndex = value;

	public string ToJson(BsonDocument document) => FormatDocument(document);

	public string FormatDocument(BsonDocument document)
	{
		return document.ToJson(new JsonWriterSettings { OutputMode = mode, Indent = indent });
	}

	/// <summary>
	/// Strings come back unquoted, dates in the chosen time zone, null as empty text and every
	/// other value as its JSON text.
	/// </summary>
	public string Format(BsonValue value)
	{
		switch (value.BsonType)
		{
			case BsonType.String:
				return value.AsString;
			case BsonType.Null:
				return string.Empty;
			case BsonType.DateTime:
				return ToTimeZone(value.ToUniversalTime()).ToString("o");
			case BsonType.Document:
				return FormatDocument(value.AsBsonDocument);
			default:
				return value.ToJson(new JsonWriterSettings { OutputMode = mode, Indent = indent });
		}
	}

	private DateTime ToTimeZone(DateTime utc)
	{
		switch (timeKind)
		{
			case TimeZoneKind.Local:
				return utc.ToLocalTime();
			case TimeZoneKind.LocalIgnoreDst:
				return DateTime.SpecifyKind(utc + TimeZoneInfo.Local.BaseUtcOffset, DateTimeKind.Unspecified);
			default:
				return utc;
		}
	}
}
