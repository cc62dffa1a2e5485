/// <summary>
/// Values run from 0 to 31 with no gaps. Keep them explicit so existing numbers never shift when
/// members move.
/// </summary>
internal enum NodeKind : int
{
	Ascii = 0,
	Bigint = 1,
	Blob = 2,
	Boolean = 3,
	Counter = 4,
	Decimal = 5,
	Double = 6,
	Float = 7,
	Int = 8,
	Text = 9,
	Timestamp = 10,
	Uuid = 11,
	Varchar = 12,
	Varint = 13,
	Timeuuid = 14,
	Inet = 15,
	List = 16,
	Map = 17,
	Set = 18,
	UserType = 19,
	Tuple = 20,
	Smallint = 21,
	Tinyint = 22,
	Date = 23,
	Time = 24,
	Custom = 25,
	Duration = 26,
	Point = 27,
	LineString = 28,
	Polygon = 29,
	Vector = 30,
	Unknown = 31,
}
