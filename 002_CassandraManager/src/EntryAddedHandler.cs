/// <summary>
/// Callback with an integer, two strings and a boolean flag.
/// </summary>
internal delegate void EntryAddedHandler(int folio, string nev, string datareturnerinfo, bool enableuzit);
