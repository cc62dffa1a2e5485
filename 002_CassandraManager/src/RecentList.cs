/*
 * Most-recent-first list of at most ten distinct strings, saved under one key either to a property
 * bag or through a value parser; the key must be non-empty.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed class RecentList : IPageSink, IEnumerable<string>
{
	private readonly List<string> _pages;
	private readonly string _key;

	public RecentList(string key)
	{
		if (string.IsNullOrEmpty(key))
			throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324670543));

		_key = key;
		_pages = new List<string>();
	}

	public IEnumerator<string> GetEnumerator() => _pages.GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

	public void Accept(IPropertyBag propertyBag) => propertyBag.SetStringList(_key, _pages);

	public void Notify(IValueParser parser, int index) => parser.SaveNames(_pages, _key);

	/// <summary>
	/// Empty input is ignored. An existing entry moves to the front instead of being duplicated, so
	/// [a,b,c] plus b gives [b,a,c], and an eleventh entry pushes the oldest one off the end.
	/// </summary>
	public void AddRecent(string pagingState)
	{
		if (pagingState == string.Empty)
			return;

		var previous = _pages.IndexOf(pagingState);
		if (previous != -1)
			_pages.RemoveAt(previous);

		_pages.Insert(0, pagingState);

		while (_pages.Count > 10)
			_pages.RemoveAt(_pages.Count - 1);
	}

	public string this[int pageNumber] => _pages[pageNumber];

	public int GetCount() => _pages.Count;

	/// <summary>
	/// Returns an empty string when the list is empty, rather than throwing.
	/// </summary>
	public string GetMostRecent()
	{
		if (_pages.Count == 0)
			return string.Empty;

		return _pages[0];
	}
}
