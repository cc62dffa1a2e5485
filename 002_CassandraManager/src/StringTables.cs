/// <summary>
/// Static lookup tables whose strings are all resolved from EmbeddedStringTable by integer key when
/// the class is first used, then shared by every caller. It holds a flat array of item names, a
/// list of three-part column definitions and a list of column names. The last nine entries of the
/// definitions and the names line up: each of those definitions uses, as its third part, the same
/// key as the name at the same index. The fields are readonly only as references, so any code can
/// still change elements, and every reader sees the change.
/// </summary>
internal static class StringTables
{
	/// <summary>
	/// Holds 126 names, fetched in the order written, so each index refers to a fixed position in
	/// this listing. One key appears at indexes 72 and 73, so the array holds the same string twice
	/// and a search by value finds index 72. If any lookup throws while the class initializes,
	/// every later access to StringTables throws TypeInitializationException.
	/// </summary>
	internal static readonly string[] ItemNames = new string[]
	{
		EmbeddedStringTable.GetString(1324676851), EmbeddedStringTable.GetString(1324649167), EmbeddedStringTable.GetString(1324676861), EmbeddedStringTable.GetString(1324676839), EmbeddedStringTable.GetString(1324676819),
		EmbeddedStringTable.GetString(1324676831), EmbeddedStringTable.GetString(1324676809), EmbeddedStringTable.GetString(1324676787), EmbeddedStringTable.GetString(1324708725), EmbeddedStringTable.GetString(1324676799),
		EmbeddedStringTable.GetString(1324676350), EmbeddedStringTable.GetString(1324676777), EmbeddedStringTable.GetString(1324676761), EmbeddedStringTable.GetString(1324676741), EmbeddedStringTable.GetString(1324676330),
		EmbeddedStringTable.GetString(1324674842), EmbeddedStringTable.GetString(1324676313), EmbeddedStringTable.GetString(1324676721), EmbeddedStringTable.GetString(1324708732), EmbeddedStringTable.GetString(1324676728),
		EmbeddedStringTable.GetString(1324676715), EmbeddedStringTable.GetString(1324676700), EmbeddedStringTable.GetString(1324676662), EmbeddedStringTable.GetString(1324676682), EmbeddedStringTable.GetString(1324676295),
		EmbeddedStringTable.GetString(1324676648), EmbeddedStringTable.GetString(1324676553), EmbeddedStringTable.GetString(1324676563), EmbeddedStringTable.GetString(1324676277), EmbeddedStringTable.GetString(1324676631),
		EmbeddedStringTable.GetString(1324676610), EmbeddedStringTable.GetString(1324676259), EmbeddedStringTable.GetString(1324676623), EmbeddedStringTable.GetString(1324677112), EmbeddedStringTable.GetString(1324708715),
		EmbeddedStringTable.GetString(1324720300), EmbeddedStringTable.GetString(1324677098), EmbeddedStringTable.GetString(1324708697), EmbeddedStringTable.GetString(1324676270), EmbeddedStringTable.GetString(1324677082),
		EmbeddedStringTable.GetString(1324721580), EmbeddedStringTable.GetString(1324649206), EmbeddedStringTable.GetString(1324708681), EmbeddedStringTable.GetString(1324677063), EmbeddedStringTable.GetString(1324720315),
		EmbeddedStringTable.GetString(1324677043), EmbeddedStringTable.GetString(1324677050), EmbeddedStringTable.GetString(1324676148), EmbeddedStringTable.GetString(1324708658), EmbeddedStringTable.GetString(1324708643),
		EmbeddedStringTable.GetString(1324677030), EmbeddedStringTable.GetString(1324676250), EmbeddedStringTable.GetString(1324677013), EmbeddedStringTable.GetString(1324708655), EmbeddedStringTable.GetString(1324677022),
		EmbeddedStringTable.GetString(1324708630), EmbeddedStringTable.GetString(1324677000), EmbeddedStringTable.GetString(1324676985), EmbeddedStringTable.GetString(1324708611), EmbeddedStringTable.GetString(1324676969),
		EmbeddedStringTable.GetString(1324676949), EmbeddedStringTable.GetString(1324676129), EmbeddedStringTable.GetString(1324676929), EmbeddedStringTable.GetString(1324676913), EmbeddedStringTable.GetString(1324676138),
		EmbeddedStringTable.GetString(1324720326), EmbeddedStringTable.GetString(1324676898), EmbeddedStringTable.GetString(1324676881), EmbeddedStringTable.GetString(1324676867), EmbeddedStringTable.GetString(1324720290),
		EmbeddedStringTable.GetString(1324663758), EmbeddedStringTable.GetString(1324665077), EmbeddedStringTable.GetString(1324665084), EmbeddedStringTable.GetString(1324665084), EmbeddedStringTable.GetString(1324665063),
		EmbeddedStringTable.GetString(1324709104), EmbeddedStringTable.GetString(1324720283), EmbeddedStringTable.GetString(1324665041), EmbeddedStringTable.GetString(1324665053), EmbeddedStringTable.GetString(1324665034),
		EmbeddedStringTable.GetString(1324665021), EmbeddedStringTable.GetString(1324665007), EmbeddedStringTable.GetString(1324664989), EmbeddedStringTable.GetString(1324664968), EmbeddedStringTable.GetString(1324720258),
		EmbeddedStringTable.GetString(1324709118), EmbeddedStringTable.GetString(1324664951), EmbeddedStringTable.GetString(1324648717), EmbeddedStringTable.GetString(1324706376), EmbeddedStringTable.GetString(1324664930),
		EmbeddedStringTable.GetString(1324664913), EmbeddedStringTable.GetString(1324676116), EmbeddedStringTable.GetString(1324709100), EmbeddedStringTable.GetString(1324676596), EmbeddedStringTable.GetString(1324664924),
		EmbeddedStringTable.GetString(1324709080), EmbeddedStringTable.GetString(1324664906), EmbeddedStringTable.GetString(1324664890), EmbeddedStringTable.GetString(1324676228), EmbeddedStringTable.GetString(1324664861),
		EmbeddedStringTable.GetString(1324676572), EmbeddedStringTable.GetString(1324676209), EmbeddedStringTable.GetString(1324676167), EmbeddedStringTable.GetString(1324676581), EmbeddedStringTable.GetString(1324664870),
		EmbeddedStringTable.GetString(1324664849), EmbeddedStringTable.GetString(1324709060), EmbeddedStringTable.GetString(1324664841), EmbeddedStringTable.GetString(1324665334), EmbeddedStringTable.GetString(1324676104),
		EmbeddedStringTable.GetString(1324665312), EmbeddedStringTable.GetString(1324665322), EmbeddedStringTable.GetString(1324665303), EmbeddedStringTable.GetString(1324665284), EmbeddedStringTable.GetString(1324665267),
		EmbeddedStringTable.GetString(1324665277), EmbeddedStringTable.GetString(1324665254), EmbeddedStringTable.GetString(1324665234), EmbeddedStringTable.GetString(1324676193), EmbeddedStringTable.GetString(1324665246),
		EmbeddedStringTable.GetString(1324676202), EmbeddedStringTable.GetString(1324676184), EmbeddedStringTable.GetString(1324648704), EmbeddedStringTable.GetString(1324665229), EmbeddedStringTable.GetString(1324665209),
		EmbeddedStringTable.GetString(1324665186)
	};

	/// <summary>
	/// Fifteen rows of exactly three strings. The first six rows carry only a first part and hold
	/// empty strings, not null, in the second and third parts. Rows seven to fifteen fill all three
	/// parts. Rows nine and ten use the same key for their second part, so they hold the same
	/// middle string. An empty-string test on part 1 or 2 tells the two kinds of row apart.
	/// </summary>
	internal static readonly System.Collections.Generic.List<string[]> ColumnDefinitions = new System.Collections.Generic.List<string[]>
	{
		new string[3] { EmbeddedStringTable.GetString(1324709042), string.Empty, string.Empty },
		new string[3] { EmbeddedStringTable.GetString(1324709025), string.Empty, string.Empty },
		new string[3] { EmbeddedStringTable.GetString(1324709036), string.Empty, string.Empty },
		new string[3] { EmbeddedStringTable.GetString(1324709019), string.Empty, string.Empty },
		new string[3] { EmbeddedStringTable.GetString(1324708998), string.Empty, string.Empty },
		new string[3] { EmbeddedStringTable.GetString(1324708983), string.Empty, string.Empty },
		new string[3] { EmbeddedStringTable.GetString(1324708962), EmbeddedStringTable.GetString(1324708951), EmbeddedStringTable.GetString(1324709343) },
		new string[3] { EmbeddedStringTable.GetString(1324709327), EmbeddedStringTable.GetString(1324709311), EmbeddedStringTable.GetString(1324709120) },
		new string[3] { EmbeddedStringTable.GetString(1324709135), EmbeddedStringTable.GetString(1324709602), EmbeddedStringTable.GetString(1324709526) },
		new string[3] { EmbeddedStringTable.GetString(1324709512), EmbeddedStringTable.GetString(1324709602), EmbeddedStringTable.GetString(1324709503) },
		new string[3] { EmbeddedStringTable.GetString(1324709457), EmbeddedStringTable.GetString(1324709468), EmbeddedStringTable.GetString(1324709869) },
		new string[3] { EmbeddedStringTable.GetString(1324709847), EmbeddedStringTable.GetString(1324709831), EmbeddedStringTable.GetString(1324709733) },
		new string[3] { EmbeddedStringTable.GetString(1324709712), EmbeddedStringTable.GetString(1324709703), EmbeddedStringTable.GetString(1324697847) },
		new string[3] { EmbeddedStringTable.GetString(1324697833), EmbeddedStringTable.GetString(1324697792), EmbeddedStringTable.GetString(1324697710) },
		new string[3] { EmbeddedStringTable.GetString(1324697668), EmbeddedStringTable.GetString(1324697663), EmbeddedStringTable.GetString(1324697998) }
	};

	/// <summary>
	/// Fifteen names, as many as there are definition rows. For indexes 6 to 14 each key matches
	/// the third part of the definition at that index, so ColumnNames[6] equals
	/// ColumnDefinitions[6][2]. Indexes 0 to 5 use keys of their own, since those definition rows
	/// have empty third parts. Adding or reordering an entry in one list without the other breaks
	/// this match between the lists.
	/// </summary>
	internal static readonly System.Collections.Generic.List<string> ColumnNames = new System.Collections.Generic.List<string>
	{
		EmbeddedStringTable.GetString(1324697956), EmbeddedStringTable.GetString(1324697966), EmbeddedStringTable.GetString(1324697944), EmbeddedStringTable.GetString(1324697922), EmbeddedStringTable.GetString(1324697932),
		EmbeddedStringTable.GetString(1324697912), EmbeddedStringTable.GetString(1324709343), EmbeddedStringTable.GetString(1324709120), EmbeddedStringTable.GetString(1324709526), EmbeddedStringTable.GetString(1324709503),
		EmbeddedStringTable.GetString(1324709869), EmbeddedStringTable.GetString(1324709733), EmbeddedStringTable.GetString(1324697847), EmbeddedStringTable.GetString(1324697710), EmbeddedStringTable.GetString(1324697998)
	};
}
