/*
 * Reads schema metadata through a Cassandra driver session into three lists: tables, indexes and
 * user types. End drives the whole load. It reads connection settings and version checks, refuses
 * some server versions, and picks the table query by version. It then optionally drops special
 * tables, loads indexes and user types, and sorts the lists if asked. The version policy kept in
 * _settings is read by the table and user-type loaders, so End must run before FindUserType. Reset
 * clears the lists and settings, and the Find methods query the server again instead of searching
 * the loaded lists.
 */
using CassandraManager;
using System;
using System.Collections.Generic;
using System.Linq;

using Cassandra;

/// <summary>
/// Loads the schema entities of the active database.
/// </summary>
internal sealed class SchemaLoader2 : CassandraSessionBase, ExecutionResult, IMenuBuilder
{
	#region Fields

	private StateChangedHandler _statusChanged;
	/// <summary>
	/// Filled by LoadSettings during End and set to null by Reset; the policy it holds decides
	/// every version-dependent branch below.
	/// </summary>
	private ConnectionSettings _settings;
	/// <summary>
	/// These three flags are fixed at construction and steer End: whether to sort the lists, drop
	/// special tables, and allow the index load to be skipped.
	/// </summary>
	private readonly bool _sortItems;
	private readonly bool _filterSpecialTables;
	private readonly bool _filterIndexes;

	/// <summary>
	/// These are the live lists returned by GetTables, GetIndexes and GetUserTypes, so callers see
	/// each reload and any change made through them.
	/// </summary>
	private readonly List<ExportOptions4> _tables = new List<ExportOptions4>();
	private readonly List<ItemState> _indexes = new List<ItemState>();
	private readonly List<ConfigEntry> _userTypes = new List<ConfigEntry>();

	#endregion

	#region Constructors

	internal SchemaLoader2(IWorkbook workbook, bool sortItems, bool filterSpecialTables, bool filterIndexes)
		: base(workbook)
	{
		_sortItems = sortItems;
		_filterSpecialTables = filterSpecialTables;
		_filterIndexes = filterIndexes;
	}

	#endregion

	#region Methods

	/// <summary>
	/// Clears the loaded entities.
	/// </summary>
	public override void Reset()
	{
		GetTables().Clear();
		GetIndexes().Clear();
		GetUserTypes().Clear();
		// With the settings cleared, the version-dependent loaders cannot run until End reads the
		// settings again.
		_settings = null;
		base.Reset();
	}

	/// <summary>
	/// Fills the tables, indexes and user types list.
	/// </summary>
	public void End()
	{
		// Clearing first means a failure later in End leaves empty or partly filled lists rather
		// than the previous load.
		GetTables().Clear();
		GetIndexes().Clear();
		GetUserTypes().Clear();

		// The settings must be loaded before any of the checks below, since all of them read the
		// policy.
		LoadSettings(Session());

		// A policy that reports IsExactly2_0 is refused before any table is read.
		if (_settings.GetPolicy().IsExactly2_0())
		{
			throw new AppException4(EmbeddedStringTable.GetString(1324715652));
		}

		// An empty message means the version is accepted; either branch below fills it with a text
		// built around the version number it objects to.
		var exceptionMessage = string.Empty;

		// With a secondary version present, only IsSecondaryAtLeastV6_09 is tested; without one,
		// only IsAtLeastV5_01 is, so the two tests never both apply.
		if (_settings.GetPolicy().HasSecondaryVersion() && _settings.GetPolicy().IsSecondaryAtLeastV6_09())
		{
			exceptionMessage = $"{EmbeddedStringTable.GetString(1324715559)}{_settings.GetPolicy().GetSecondaryVersion()}{EmbeddedStringTable.GetString(1324715543)}" +
			                   EmbeddedStringTable.GetString(1324716016);
		}
		else if (!_settings.GetPolicy().HasSecondaryVersion() && _settings.GetPolicy().IsAtLeastV5_01())
		{
			exceptionMessage = $"{EmbeddedStringTable.GetString(1324715875)}{_settings.GetPolicy().GetPrimaryVersion()}{EmbeddedStringTable.GetString(1324715543)}" +
			                   EmbeddedStringTable.GetString(1324716016);
		}

		if (exceptionMessage != string.Empty)
		{
			// Reset also drops the settings, so the loader keeps nothing from the refused server
			// once the exception leaves.
			Reset();

			throw new AppException4(exceptionMessage);
		}

		// IsAtLeastV3 selects the query and the row layout; the two loaders differ in whether the
		// options arrive as text or as a map.
		if (_settings.GetPolicy().IsAtLeastV3())
		{
			LoadTablesV3(Session());
		}
		else
		{
			LoadTables(Session());
		}

		if (_filterSpecialTables)
		{
			// The loop walks backward so that RemoveAt does not shift items still to be visited:
			// with tables a, b, c where b is special, i goes 2, then 1 (removing b), then 0.
			for (var i = GetTables().Count - 1; i >= 0; i--)
			{
				if (CqlText.IsSpecialValue(GetTables()[i].GetName(), _settings.GetPolicy().HasSecondaryVersion()))
				{
					GetTables().RemoveAt(i);
				}
			}
		}

		// Indexes and user types are loaded after filtering, and both loaders read the policy in
		// _settings.
		LoadIndexes();

		LoadUserTypes();

		if (_sortItems)
		{
			// Sorting runs last, so each list is ordered by NameComparer2 after all removals.
			GetTables().Sort(new NameComparer2<ExportOptions4>());
			GetIndexes().Sort(new NameComparer2<ItemState>());
			GetUserTypes().Sort(new NameComparer2<ConfigEntry>());
		}
	}

	/// <summary>
	/// Returns the target index by its name.
	/// </summary>
	/// <param name="name">Name of the target index.</param>
	/// <returns>The target index or null.</returns>
	public ItemState FindIndex(string name)
	{
		// Runs the index query again rather than searching GetIndexes, so it finds an index even
		// when LoadIndexes skipped loading them; only the first match is returned.
		var results = LoadIndexes(name);

		if (results.Count != 0)
		{
			return results[0];
		}

		return null;
	}

	/// <summary>
	/// Returns the target user type by its name.
	/// </summary>
	/// <param name="name">Name of the target user type.</param>
	/// <returns>The target user type or null.</returns>
	public ConfigEntry FindUserType(string name)
	{
		// This also queries the server anew, but LoadUserTypes reads _settings, so End must have
		// loaded the settings first.
		var results = LoadUserTypes(name);

		if (results.Count != 0)
		{
			return results[0];
		}

		return null;
	}

	/// <summary>
	/// Fills the tables for older servers.
	/// </summary>
	private void LoadTables(ISession session)
	{
		GetTables().Clear();
		ExportOptions4 table;

		foreach (var row in session.Execute(EmbeddedStringTable.GetString(1324715867)).GetRows())
		{
			// Each row becomes one table named by a column value; its kind and options arrive as
			// text and are parsed.
			table = new ExportOptions4(row.GetValue<string>(EmbeddedStringTable.GetString(1324715815)));

			var kindText = row.GetValue<string>(EmbeddedStringTable.GetString(1324715803));
			table.SetKind(ParseKind(kindText));

			var optionsText = row.GetValue<string>(EmbeddedStringTable.GetString(1324715790));
			// ParseOptions turns the option text into a key-sorted map of integer values and
			// throws FormatException on a non-integer value.
			IDictionary<string, int> options = ParseOptions(optionsText);

			switch (table.GetKind())
			{
				case ItemKind.Simple:
					// Simple needs an entry under one fixed key that gives the level; when it is
					// missing, the exception carries the raw option text.
					if (!options.TryGetValue(EmbeddedStringTable.GetString(1324712167), out var level))
					{
						throw new OperationException2(string.Format(EmbeddedStringTable.GetString(1324712158), optionsText));
					}
					table.SetLevel(level);
					break;
				case ItemKind.NetworkTopology:
					// For NetworkTopology, every parsed entry becomes a SnapshotRecord of its key
					// and integer value.
					foreach (var option in options)
					{
						table.GetItems().Add(new SnapshotRecord(option.Key, option.Value));
					}
					break;
				case ItemKind.None:
				// These kinds keep no options; any kind not listed raises UnknownKindException
				// with the raw kind text.
				case ItemKind.Local:
				case ItemKind.Everywhere:
				case ItemKind.Custom:
					break;
				default:
					throw new UnknownKindException(kindText, EmbeddedStringTable.GetString(1324715803));
			}

			table.SetIsHidden(row.GetValue<bool>(EmbeddedStringTable.GetString(1324712100)));

			GetTables().Add(table);
		}
	}

	/// <summary>
	/// Fills the tables for servers of version 3 and later.
	/// </summary>
	private void LoadTablesV3(ISession session)
	{
		GetTables().Clear();

		var rowSet = session.Execute(EmbeddedStringTable.GetString(1324712091));

		// Column positions are looked up once, on the first row, and then reused; with no rows the
		// columns stay null and are never read.
		CqlColumn nameColumn = null, flagColumn = null, optionsColumn = null, lockColumn = null;
		foreach (var row in rowSet.GetRows())
		{
			if (nameColumn == null)
			{
				nameColumn = row.GetColumn(EmbeddedStringTable.GetString(1324715815));
				flagColumn = row.GetColumn(EmbeddedStringTable.GetString(1324712100));
				optionsColumn = row.GetColumn(EmbeddedStringTable.GetString(1324712039));
				lockColumn = row.GetColumn(EmbeddedStringTable.GetString(1324712025));
			}

			var table = new ExportOptions4(row.GetValue<string>(nameColumn.Index));
			table.SetIsHidden(row.GetValue<bool>(flagColumn.Index));

			// Options arrive as a string-to-string map, and the kind is taken from one fixed key
			// in it.
			var options = row.GetValue<SortedDictionary<string, string>>(optionsColumn.Index);

			if (!options.TryGetValue(EmbeddedStringTable.GetString(1324637186), out var kindText))
			{
				throw new OperationException2(EmbeddedStringTable.GetString(1324712010));
			}
			table.SetKind(ParseKind(kindText));

			// The kind entry is removed so that the NetworkTopology loop below turns only the
			// remaining entries into records.
			options.Remove(EmbeddedStringTable.GetString(1324637186));

			switch (table.GetKind())
			{
				case ItemKind.Simple:
					if (!options.TryGetValue(EmbeddedStringTable.GetString(1324712167), out var levelText))
					{
						throw new OperationException2(EmbeddedStringTable.GetString(1324711962));
					}
					// Here the level is text and goes through ValueParser.ParseInt, unlike the
					// integer map used by the older path.
					table.SetLevel(ValueParser.ParseInt(levelText));
					break;
				case ItemKind.NetworkTopology:
					foreach (var option in options)
					{
						table.GetItems().Add(new SnapshotRecord(option.Key, ValueParser.ParseInt(option.Value)));
					}
					break;
				case ItemKind.Local:
				case ItemKind.Everywhere:
				case ItemKind.Custom:
					break;
				default:
					throw new OperationException2(EmbeddedStringTable.GetString(1324712418) + kindText + EmbeddedStringTable.GetString(1324675570));
			}

			// The lock column may be absent or null; in that case SetIsLocked is not called. The
			// comparison uses the lowercased text.
			if (lockColumn != null && !row.IsNull(lockColumn.Index))
			{
				var lockText = row.GetValue<string>(lockColumn.Index).ToLowerInvariant();
				table.SetIsLocked(lockText == EmbeddedStringTable.GetString(1324712371));
			}

			GetTables().Add(table);
		}

		// On IsAtLeastV4 policies, the Prefix and Suffix tables are added and marked active when
		// the query did not return them, so both exist before End filters the list.
		if (_settings.GetPolicy().IsAtLeastV4())
		{
			if (GetTables().Find(x => x.GetName() == CqlText.Prefix) == null)
			{
				var prefixTable = new ExportOptions4(CqlText.Prefix);
				prefixTable.SetIsActive(true);
				GetTables().Add(prefixTable);
			}

			if (GetTables().Find(x => x.GetName() == CqlText.Suffix) == null)
			{
				var suffixTable = new ExportOptions4(CqlText.Suffix);
				suffixTable.SetIsActive(true);
				GetTables().Add(suffixTable);
			}
		}
	}

	/// <summary>
	/// Fills the indexes.
	/// </summary>
	private void LoadIndexes()
	{
		GetIndexes().Clear();

		// Indexes are skipped only when the policy reports SupportsV2020Features and the filter
		// flag is set; in every other case all indexes are loaded.
		if (!_settings.GetPolicy().SupportsV2020Features() || !_filterIndexes)
		{
			GetIndexes().AddRange(LoadIndexes(string.Empty));
		}
	}

	/// <summary>
	/// Gets the indexes.
	/// </summary>
	/// <param name="name">Name of the index to get, or empty for all of them.</param>
	/// <returns>List of indexes.</returns>
	private IList<ItemState> LoadIndexes(string name)
	{
		var result = new List<ItemState>();

		try
		{
			// The query runs on every call; a row is kept when name is null or empty, or when it
			// equals the row's name exactly.
			foreach (var row in Session().Execute(EmbeddedStringTable.GetString(1324712380)).GetRows())
			{
				var itemName = row.GetValue<string>(EmbeddedStringTable.GetString(1324732313));

				if (string.IsNullOrEmpty(name) || name == itemName)
				{
					var item = new ItemState(itemName);
					item.SetActive(row.GetValue<bool>(EmbeddedStringTable.GetString(1324712367)));
					result.Add(item);
				}
			}
		}
		catch (UnauthorizedException) { }
		catch (InvalidQueryException) { }

		// Authorization and invalid-query errors are swallowed, so the result holds whatever rows
		// were read before the error, possibly none.
		return result;
	}

	/// <summary>
	/// Fills the user types.
	/// </summary>
	private void LoadUserTypes()
	{
		GetUserTypes().Clear();
		GetUserTypes().AddRange(LoadUserTypes(string.Empty));
	}

	/// <summary>
	/// Gets the user types.
	/// </summary>
	/// <param name="name">Name of the user type to get, or empty for all of them.</param>
	/// <returns>List of user types.</returns>
	private IList<ConfigEntry> LoadUserTypes(string name)
	{
		var result = new List<ConfigEntry>();

		// Policies without SupportsV3Storage get an empty list without the server being queried.
		if (!_settings.GetPolicy().SupportsV3Storage())
		{
			return result;
		}

		try
		{
			foreach (var row in Session().Execute(EmbeddedStringTable.GetString(1324712347)).GetRows())
			{
				// Columns are read by position: the name at 0, then two flags at 1 and 2, where a
				// null flag counts as false.
				var itemName = row.GetValue<string>(0);

				if (string.IsNullOrEmpty(name) || name == itemName)
				{
					var entry = new ConfigEntry(itemName);
					entry.SetIsRequired(!row.IsNull(1) && row.GetValue<bool>(1));
					entry.SetIsReadOnly(!row.IsNull(2) && row.GetValue<bool>(2));
					result.Add(entry);
				}
			}
		}
		catch (UnauthorizedException) { }
		catch (InvalidQueryException) { }

		// As with indexes, swallowed errors leave only the entries read up to that point.
		return result;
	}

	/// <summary>
	/// Fills the settings of the active database.
	/// </summary>
	private void LoadSettings(ISession session)
	{
		// A fresh settings object replaces the old one; when the query returns no row or is
		// unauthorized, SetPolicy and the other setters are never called on it.
		_settings = new ConnectionSettings();

		try
		{
			// Only the first row of the result is used.
			var row = session.Execute(EmbeddedStringTable.GetString(1324712261)).GetRows().FirstOrDefault();

			if (row != null)
			{
				var keyspaceColumn = row.GetColumn(EmbeddedStringTable.GetString(1324712228));
				_settings.SetKeyspace(row.GetValue<string>(keyspaceColumn.Index));

				var cqlVersionColumn = row.GetColumn(EmbeddedStringTable.GetString(1324712217));
				var cqlVersion = CqlText.ParseVersion(row.GetValue<string>(cqlVersionColumn.Index));
				// When CqlText.ParseVersion returns null for the text, CqlVersion.V0 is stored
				// instead.
				_settings.SetConsistency(cqlVersion != null ? new CqlVersion(cqlVersion) : CqlVersion.V0);

				var datacenterColumn = row.GetColumn(EmbeddedStringTable.GetString(1324712203));
				_settings.SetDatacenter(row.GetValue<string>(datacenterColumn.Index));

				var releaseColumn = row.GetColumn(EmbeddedStringTable.GetString(1324712701));
				var releaseVersion = VersionFormatter.ParseVersion(row.GetValue<string>(releaseColumn.Index));

				// The secondary column is optional: when GetColumn returns null or its text is
				// empty, VersionNumber.Empty() is kept.
				var secondaryVersion = VersionNumber.Empty();
				var secondaryColumn = row.GetColumn(EmbeddedStringTable.GetString(1324712659));
				if (secondaryColumn != null)
				{
					var secondaryText = row.GetValue<string>(secondaryColumn.Index);
					if (!string.IsNullOrEmpty(secondaryText))
					{
						secondaryVersion = new VersionNumber(VersionFormatter.ParseVersion(secondaryText));
					}
				}

				// The policy pairs the release version with the secondary one, and every version
				// test in End reads from it.
				_settings.SetPolicy(new VersionChecks(new VersionNumber(releaseVersion), secondaryVersion));
			}
		}
		catch (UnauthorizedException)
		{
		}
	}

	/// <summary>
	/// Gets options parsed from a string.
	/// </summary>
	/// <param name="options">Options as a string.</param>
	/// <returns>Parsed options.</returns>
	private static IDictionary<string, int> ParseOptions(string options)
	{
		// Four fixed substring replacements normalise the text, and it is then split on commas
		// into key/value pieces.
		var parsedOptions = options
			.Replace(EmbeddedStringTable.GetString(1324712645), string.Empty)
			.Replace(EmbeddedStringTable.GetString(1324712652), string.Empty)
			.Replace(EmbeddedStringTable.GetString(1324712631), EmbeddedStringTable.GetString(1324665170))
			.Replace(EmbeddedStringTable.GetString(1324712638), EmbeddedStringTable.GetString(1324665157))
			.Split(',');

		var bufferOptions = new SortedDictionary<string, int>();

		// When the raw text equals one fixed value, the pieces are ignored and an empty map is
		// returned.
		if (options != EmbeddedStringTable.GetString(1324675252))
		{
			foreach (var parsedOption in parsedOptions)
			{
				// Each piece is split on ':'. The second segment, with a fixed substring removed,
				// must parse as an int, and the first segment, stripped the same way, becomes the
				// key. A repeated key makes SortedDictionary.Add throw ArgumentException.
				if (int.TryParse(parsedOption.Split(':')[1].Replace(EmbeddedStringTable.GetString(1324665170), string.Empty), out var value))
				{
					bufferOptions.Add(parsedOption.Split(':')[0].Replace(EmbeddedStringTable.GetString(1324665170), string.Empty), value);
					continue;
				}

				throw new FormatException(EmbeddedStringTable.GetString(1324712617));
			}
		}

		return bufferOptions;
	}

	/// <summary>
	/// Gets a kind from a string.
	/// </summary>
	/// <param name="value">String to get a kind.</param>
	/// <returns>Kind.</returns>
	private static ItemKind ParseKind(string value)
	{
		// Lowercases the input once and tests it against fixed strings: Simple, NetworkTopology,
		// Local and Everywhere each accept two spellings and Custom accepts one. Anything else
		// throws OperationException2 naming the original value.
		var compareValue = value.ToLowerInvariant();

		if (compareValue == EmbeddedStringTable.GetString(1324712551) || compareValue == EmbeddedStringTable.GetString(1324712538))
		{
			return ItemKind.Simple;
		}

		if (compareValue == EmbeddedStringTable.GetString(1324712492) || compareValue == EmbeddedStringTable.GetString(1324712458))
		{
			return ItemKind.NetworkTopology;
		}

		if (compareValue == EmbeddedStringTable.GetString(1324712903) || compareValue == EmbeddedStringTable.GetString(1324712891))
		{
			return ItemKind.Local;
		}

		if (compareValue == EmbeddedStringTable.GetString(1324712797) || compareValue == EmbeddedStringTable.GetString(1324712756))
		{
			return ItemKind.Everywhere;
		}

		if (compareValue == EmbeddedStringTable.GetString(1324712842))
		{
			return ItemKind.Custom;
		}

		throw new OperationException2(EmbeddedStringTable.GetString(1324712714) + value + EmbeddedStringTable.GetString(1324713195));
	}

	internal List<ExportOptions4> GetTables()
	{
		return _tables;
	}

	internal List<ItemState> GetIndexes()
	{
		return _indexes;
	}

	internal List<ConfigEntry> GetUserTypes()
	{
		return _userTypes;
	}

	/// <summary>
	/// Returns null after Reset, and before End has loaded any settings.
	/// </summary>
	internal ConnectionSettings GetMetadata()
	{
		return _settings;
	}

	protected override string GetLocalMachineName()
	{
		return string.Empty;
	}

	public void AddStatusChanged(StateChangedHandler handler)
	{
		_statusChanged += handler;
	}

	public void RemoveStatusChanged(StateChangedHandler handler)
	{
		_statusChanged -= handler;
	}

	void IMenuBuilder.AddStatusHandler(StatusChangedHandler handler)
	{
	}

	void IMenuBuilder.RemoveStatusHandler(StatusChangedHandler handler)
	{
	}

	#endregion
}
