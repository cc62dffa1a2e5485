/*
 * Holds string keys and values in order, in two parallel lists that always grow and shrink
 * together. Add refuses duplicate keys. A list can be built by parsing key = value text, and
 * Serialize writes it back out with each key and value single-quoted through CqlText. A read-only
 * flag fixed at construction makes every mutating member throw DataLoadException; the shared
 * Empty() instance and copies of it are read-only.
 */
using System.Collections.Generic;
using System.Text;

internal sealed class NameValueList : System.ICloneable {
	private readonly bool readOnly;
	private readonly System.Collections.Generic.List<string> keys;
	private readonly System.Collections.Generic.List<string> values;

	public NameValueList() : this(false) {
	}

	public NameValueList(string key, string value) : this(false) {
		Add(key, value);
	}

	/// <summary>
	/// Copies both lists and keeps the source's read-only flag, so cloning Empty() yields another
	/// read-only list.
	/// </summary>
	public NameValueList(NameValueList other) {
		keys = new System.Collections.Generic.List<string>((System.Collections.Generic.IEnumerable<string>)other.keys);
		values = new System.Collections.Generic.List<string>((System.Collections.Generic.IEnumerable<string>)other.values);
		readOnly = other.readOnly;
	}

	/// <summary>
	/// Pairs arrive in the dictionary's sorted key order, and the keys are already unique, so they
	/// are added directly without Add's duplicate check.
	/// </summary>
	public NameValueList(System.Collections.Generic.SortedDictionary<string, string> entries) : this(false) {
		foreach (System.Collections.Generic.KeyValuePair<string, string> entry in entries) {
			keys.Add(entry.Key);
			values.Add(entry.Value);
		}
	}

	private NameValueList(bool isReadOnly) {
		readOnly = isReadOnly;
		keys = new System.Collections.Generic.List<string>();
		values = new System.Collections.Generic.List<string>();
	}

	private static readonly NameValueList empty = new NameValueList(true);

	private static TokenScanner tokenizer = new TokenScanner(new TokenRule[]
		{new DelimitedTextPattern(), new DefaultRegexRule(), new QuotedTokenMatcher(), new QuotedStringToken(), new PatternRule4(), new NumberPattern(), new NumericToken(), new ValueTokenRule()});

	/// <summary>
	/// Expects a leading LabelledBase token, then key, EqualsToken and value triples separated by
	/// PrimaryAction tokens, closed by an EndOfInputToken. Any other shape throws ScriptException,
	/// passing the offending token's container where there is one. If the scanner yields no tokens,
	/// an empty list is returned.
	/// </summary>
	public static NameValueList Parse(string text) {
		NameValueList result = new NameValueList();
		System.Collections.Generic.List<NamedEntity> tokens =
			new System.Collections.Generic.List<NamedEntity>((System.Collections.Generic.IEnumerable<NamedEntity>)tokenizer.Tokenize(text, true));
		if (tokens.Count == 0) {
			return result;
		}

		if (tokens[0].GetType() != typeof(LabelledBase)) {
			throw new ScriptException(EmbeddedStringTable.GetString(1324666071));
		}

		if (tokens[tokens.Count - 1].GetType() != typeof(EndOfInputToken)) {
			throw new ScriptException(EmbeddedStringTable.GetString(1324666037));
		}

		// Removing the end marker lets the token count stand for end of input; the loop starts at
		// index 1 to step past the leading token.
		tokens.RemoveAt(tokens.Count - 1);
		int index = 1;
		while (index < tokens.Count) {
			string key;
			if (tokens[index].GetType() == typeof(NamedToken)) {
				key = tokens[index].GetName();
			} else if (tokens[index].GetType() == typeof(LabeledItem3)) {
				// A LabeledItem3 key is its label with the same table string added on both sides.
				key = EmbeddedStringTable.GetString(1324673351) + ((LabeledItem3) (object) tokens[index]).GetLabel() + EmbeddedStringTable.GetString(1324673351);
			} else if (tokens[index].GetType() == typeof(NamedItem2)) {
				key = tokens[index].GetName();
			} else {
				throw new ScriptException(EmbeddedStringTable.GetString(1324666003), tokens[index].GetContainer());
			}

			index++;
			if (index >= tokens.Count) {
				throw new ScriptException(EmbeddedStringTable.GetString(1324665991));
			}

			if (tokens[index].GetType() != typeof(EqualsToken)) {
				throw new ScriptException(EmbeddedStringTable.GetString(1324665991), tokens[index].GetContainer());
			}

			index++;
			if (index >= tokens.Count) {
				throw new ScriptException(EmbeddedStringTable.GetString(1324665979));
			}

			string value;
			if (tokens[index].GetType() == typeof(NamedToken)) {
				value = tokens[index].GetName();
			} else if (tokens[index].GetType() == typeof(LabeledItem3)) {
				value = EmbeddedStringTable.GetString(1324673351) + ((LabeledItem3) (object) tokens[index]).GetLabel() + EmbeddedStringTable.GetString(1324673351);
			} else if (tokens[index].GetType() == typeof(NamedItem2) || tokens[index].GetType() == typeof(TimedValueKey)) {
				value = tokens[index].GetName();
			} else {
				throw new ScriptException(EmbeddedStringTable.GetString(1324665979), tokens[index].GetContainer());
			}

			index++;
			// A pair may end the input, or be followed by a separator that must be followed by
			// another pair, so a separator after the last value throws.
			if (index == tokens.Count) {
				result.Add(key, value);
			} else if (tokens[index].GetType() == typeof(PrimaryAction)) {
				result.Add(key, value);
				index++;
				if (index >= tokens.Count) {
					throw new ScriptException(EmbeddedStringTable.GetString(1324666003));
				}
			} else {
				throw new ScriptException(EmbeddedStringTable.GetString(1324665937), tokens[index].GetContainer());
			}
		}

		return result;
	}

	public object Clone() {
		return new NameValueList(this);
	}

	public void Add(string key, string value) {
		if (readOnly) {
			throw new DataLoadException();
		}

		// Keys match through List.IndexOf with ordinal, case-sensitive equality, so keys that
		// differ only in case are both kept.
		if (IndexOfKey(key) != -1) {
			throw new System.Exception(string.Format(EmbeddedStringTable.GetString(1324665931), (object) key));
		}

		keys.Add(key);
		values.Add(value);
	}

	public void AddRange(NameValueList other) {
		if (readOnly) {
			throw new DataLoadException();
		}

		// Pairs are added one at a time, so a duplicate key throws partway through and leaves the
		// earlier pairs added.
		for (int i = 0; i < other.GetCount(); i++) {
			Add(other.GetKey(i), other.GetValue(i));
		}
	}

	/// <summary>
	/// Reading a missing key returns null rather than throwing; writing one replaces the value in
	/// place or appends a new pair at the end.
	/// </summary>
	public string this[string key] {
		get {
			int index = IndexOfKey(key);
			if (index == -1) {
				return null;
			}

			return values[index];
		}
		set {
			if (readOnly) {
				throw new DataLoadException();
			}

			int index = IndexOfKey(key);
			if (index != -1) {
				values[index] = value;
				return;
			}

			keys.Add(key);
			values.Add(value);
		}
	}

	public string GetKey(int index) {
		return keys[index];
	}

	public string GetValue(int index) {
		return values[index];
	}

	public void Clear() {
		if (readOnly) {
			throw new DataLoadException();
		}

		keys.Clear();
		values.Clear();
	}

	private int IndexOfKey(string key) {
		return keys.IndexOf(key);
	}

	/// <summary>
	/// Compares position by position, so the same pairs in a different order are not equal.
	/// </summary>
	public bool ContentEquals(NameValueList other) {
		return SequenceComparer.SequenceEqual<string>(keys, other.keys) && SequenceComparer.SequenceEqual<string>(values, other.values);
	}

	/// <summary>
	/// With no pairs, a fixed table string is returned. Otherwise the pairs are joined as key:value
	/// with both sides single-quoted, and the result is formatted into a wrapping template. In
	/// multiline mode each separator is followed by indent spaces, so indent 4 puts four spaces
	/// before the second pair.
	/// </summary>
	public string Serialize(bool multiline, int indent) {
		if (GetCount() == 0) {
			return EmbeddedStringTable.GetString(1324665899);
		}

		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		for (int i = 0; i < keys.Count; i++) {
			if (i != 0) {
				if (multiline) {
					builder.Append(EmbeddedStringTable.GetString(1324675612) + new string(' ', indent));
				} else {
					builder.Append(EmbeddedStringTable.GetString(1324673739));
				}
			}

			builder.Append(CqlText.EnsureSingleQuoted(keys[i]));
			builder.Append(':');
			builder.Append(CqlText.EnsureSingleQuoted(values[i]));
		}

		return string.Format(EmbeddedStringTable.GetString(1324665877), (object) builder);
	}

	public override bool Equals(object obj) {
		NameValueList other = obj as NameValueList;
		if (other == null) {
			return false;
		}

		return ContentEquals(other);
	}

	public int GetCount() {
		return keys.Count;
	}

	public static NameValueList Empty() {
		return empty;
	}
}
