/// <summary>
/// Callback that takes a TextPair and a string named databaseschemanev.
/// </summary>
internal delegate void Font2(TextPair connectioncassandraengines, string databaseschemanev);
