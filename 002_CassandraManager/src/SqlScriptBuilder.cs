/*
 * Builds statement text from ClientOptions and grid records by joining string-table fragments
 * around identifiers quoted by CqlText. BuildScript is the main path. It first writes one
 * statement around the quoted options name, covering the key handlers, the filter names and the
 * clause from BuildFilterClause. It then adds one statement per filter rule through
 * FormatReference and one per binding through FormatDefaultValue, all gathered in a CqlStatement.
 * The other Format methods each return one standalone statement or fragment and share the same
 * closing and separator fragments.
 */
using Cassandra;

using System.Text;
using System;
using System.Collections.Generic;

internal sealed class SqlScriptBuilder : ComponentBase
{
	/// <summary>
	/// Passed to options.Select in BuildFilterClause, where it decides which value holders are
	/// returned.
	/// </summary>
	private readonly VersionChecks versionChecks;

	#region Constructors and Destructors

	internal SqlScriptBuilder(VersionChecks checks)
	{
		versionChecks = checks ?? throw new ArgumentNullException (EmbeddedStringTable.GetString(1324718936));
	}

	#endregion

	#region Internal Methods

	internal CqlStatement BuildScript(ClientOptions options)
	{
		int i;
		CqlStatement commands = new CqlStatement ();
		StringBuilder sb = new StringBuilder ();

		// A dirty options object gets an extra line naming it before the main statement.
		if (options.GetIsDirty ())
		{
			sb.AppendLine (EmbeddedStringTable.GetString(1324718917) + options.GetName() + EmbeddedStringTable.GetString(1324718905));
		}

		sb.AppendFormat (EmbeddedStringTable.GetString(1324719344), CqlText.QuoteIdentifier (options.GetName ()));

		// Each handler becomes a condition from FormatCondition. The separator follows every
		// handler but the last, so three handlers give separators after the first and second only.
		for (i = 0; i < options.GetHandlers().GetCount (); i++)
		{
			// Add constraint.
			sb.Append (EmbeddedStringTable.GetString(1324666225) + FormatCondition (options.GetHandlers ()[i]));

			// Do we need comma?
			if (i != options.GetHandlers().GetCount () - 1)
			{
				sb.Append (EmbeddedStringTable.GetString(1324675612));
			}
		}


		// Here the same separator comes before the column clause. It therefore follows the last
		// handler, or the opening text when there are no handlers.
		if (options.GetFilters().GetNames().Count != 0)
		{
			sb.Append (EmbeddedStringTable.GetString(1324675612));
			sb.Append (EmbeddedStringTable.GetString(1324666225) + FormatColumnsClause (options.GetFilters ()));
		}

		sb.Append (EmbeddedStringTable.GetString(1324719341));

		// The result is empty when nothing contributes: no read-only line, no flagged filter entry
		// and no non-default value holder. In that case the joining text is left out too.
		string allowFilters = BuildFilterClause (options);

		if (allowFilters != string.Empty)
		{
			sb.Append (EmbeddedStringTable.GetString(1324719319));
			sb.Append (allowFilters);
		}

		// Ends the first statement; rules and bindings each become a separate statement after it.
		sb.Append (';');

		commands.Add (sb.ToString ());

		// Rule and binding statements keep the order in which options return them.
		foreach (FilterRule filter in options.GetRules())
		{
			commands.Add (FormatReference (options.GetName (), filter));
		}

		foreach (StringToken rawFilter in options.GetBindings())
		{
			commands.Add (FormatDefaultValue (options, rawFilter) + EmbeddedStringTable.GetString(1324676363));
		}

		return commands;
	}

	/// <summary>
	/// The quoted model name and the quoted record name are joined by a separator and closed with
	/// the fragment that ends most statements here.
	/// </summary>
	internal string FormatColumnPair(IGridRecord record) => EmbeddedStringTable.GetString (1324719299) + CqlText.QuoteIdentifier (record.GetModel().GetName()) + EmbeddedStringTable.GetString (1324673714) + CqlText.QuoteIdentifier (record.GetName()) + EmbeddedStringTable.GetString (1324676363);
	internal string FormatKeyPair(string owner, string name) => EmbeddedStringTable.GetString(1324719299) + CqlText.QuoteIdentifier (owner) + EmbeddedStringTable.GetString (1324673714) + CqlText.QuoteIdentifier (name) + EmbeddedStringTable.GetString (1324676363);
	internal string FormatIndexColumn(IGridRecord record, ItemValue value) => EmbeddedStringTable.GetString (1324719285) + CqlText.QuoteIdentifier (record.GetName()) + EmbeddedStringTable.GetString (1324719270) + FormatCondition (value) + EmbeddedStringTable.GetString (1324676363);
	internal string FormatColumnDescriptor(IGridRecord record, ItemValue value)
	{
		// Display text, when present, is prefixed by the same fragment that FormatCondition uses;
		// empty display text adds nothing.
		string filtering = value.GetDisplayText ();

		if (filtering.Length != 0)
		{
			filtering = EmbeddedStringTable.GetString(1324675284) + filtering;
		}

		// The format arguments, in order, are the quoted record name, the quoted value name, the
		// unquoted value text and the optional suffix.
		return string.Format (EmbeddedStringTable.GetString(1324719250), CqlText.QuoteIdentifier (record.GetName()), CqlText.QuoteIdentifier (value.GetName ()), value.GetText(), filtering);
	}

	internal string FormatNameAndTarget(IGridRecord record, string target) => EmbeddedStringTable.GetString (1324719285) + CqlText.QuoteIdentifier (record.GetName()) + EmbeddedStringTable.GetString (1324719201) + CqlText.QuoteIdentifier (target) + EmbeddedStringTable.GetString (1324676363);
	internal string FormatConstraint(IGridRecord record, ValueHolderBase holder) => EmbeddedStringTable.GetString (1324719285) + CqlText.QuoteIdentifier (record.GetName()) + EmbeddedStringTable.GetString (1324719215) + holder.Describe() + EmbeddedStringTable.GetString (1324676363);
	/// <param name="table">
	/// The table.
	/// </param>
	/// <param name="rule">
	/// The filter.
	/// </param>
	/// <returns>
	/// The <see cref="string"/>.
	/// </returns>
	internal string FormatReference(string table, FilterRule rule)
	{
		// Both this prefix and the quoted suffix added below depend on GetName2 being non-empty.
		// GetName, when set, adds a quoted name after a separator.
		string ALLOW_FILTERING = rule.GetName2 () != string.Empty ? EmbeddedStringTable.GetString(1324719197) : string.Empty;
		string partitionKeyValue = rule.GetName () != string.Empty
			                          ? EmbeddedStringTable.GetString(1324675284) + CqlText.QuoteIdentifier (rule.GetName ())
			                          : string.Empty;
		// The format arguments, in order, are the prefix, the name part, the quoted table and the
		// item list wrapped by FormatIndexType.
		string  result = string.Format (EmbeddedStringTable.GetString(1324719179), ALLOW_FILTERING, partitionKeyValue,
		                               CqlText.QuoteIdentifier (table), FormatIndexType (rule));

		if (rule.GetName2 () != string.Empty)
		{
			result += EmbeddedStringTable.GetString(1324719121) + CqlText.QuoteSingle (rule.GetName2 ());
		}

		// Settings are serialized and appended only when the settings count is non-zero.
		if (rule.GetSettings().GetCount () != 0)
		{
			result += EmbeddedStringTable.GetString(1324719104) + rule.GetSettings().Serialize (true, 4);
		}

		return result + EmbeddedStringTable.GetString(1324676363);
	}

	internal string FormatQualified(string owner, string name) => EmbeddedStringTable.GetString(1324719610) + CqlText.QuoteIdentifier (owner, name);
	/// <param name="options">
	/// The options.
	/// </param>
	/// <param name="token">
	/// The token.
	/// </param>
	/// <returns>
	/// The <see cref="string"/>.
	/// </returns>
	internal string FormatDefaultValue(ClientOptions options, StringToken token) =>  EmbeddedStringTable.GetString(1324719596) + CqlText.QuoteIdentifier (token.GetName()) +
	                                      EmbeddedStringTable.GetString(1324719554) + CqlText.QuoteIdentifier (options.GetName()) +
	                                      EmbeddedStringTable.GetString(1324675686) +
	                                      EmbeddedStringTable.GetString(1324719567) + CqlText.QuoteSingle (token.GetValue());
	/// <param name="table">
	/// The table.
	/// </param>
	/// <param name="name">
	/// The name.
	/// </param>
	/// <returns>
	/// The <see cref="string"/>.
	/// </returns>
	internal string FormatPair(string table, string name) => EmbeddedStringTable.GetString(1324719546) + CqlText.QuoteIdentifier (name) + EmbeddedStringTable.GetString(1324719554) + CqlText.QuoteIdentifier (table);
	#endregion

	#region Methods

	/// <param name="rule">
	/// The rule.
	/// </param>
	/// <returns>
	/// The <see cref="string"/>.
	/// </returns>
	internal static string FormatIndexType(FilterRule rule)
	{
		// Items are quoted and joined with a separator. With no items the string is empty, but the
		// collection modes still wrap it.
		string values = string.Empty;

		foreach (string subValue in rule.GetItems())
		{
			if (values != string.Empty)
			{
				values += EmbeddedStringTable.GetString(1324673739);
			}

			values += CqlText.QuoteIdentifier (subValue);
		}

		// None leaves the list bare. List, Set, Map and Tuple each add their own opening fragment
		// and a shared closing fragment. Any other mode throws.
		switch (rule.GetMode())
		{
			case CollectionKind.None:
				break;
			case CollectionKind.List:
				values = EmbeddedStringTable.GetString(1324719534) + values + EmbeddedStringTable.GetString(1324673698);
				break;
			case CollectionKind.Set:
				values = EmbeddedStringTable.GetString(1324719514) + values + EmbeddedStringTable.GetString(1324673698);
				break;
			case CollectionKind.Map:
				values = EmbeddedStringTable.GetString(1324719496) + values + EmbeddedStringTable.GetString(1324673698);
				break;
			case CollectionKind.Tuple:
				values = EmbeddedStringTable.GetString(1324719481) + values + EmbeddedStringTable.GetString(1324673698);
				break;
			default:
				throw new ArgumentOutOfRangeException ();
		}

		return values;
	}

	#endregion

	internal static string FormatColumns(NameCollection names)
	{
		// Names are quoted and joined. More than one name is wrapped by a format fragment, then
		// each entry is appended after a separator. Example: names a and b with entry c give the
		// wrapped pair of a and b, then c.
		string effectiveColumns = string.Empty;

		foreach (string subValue in names.GetNames())
		{
			if (effectiveColumns != string.Empty)
			{
				effectiveColumns += EmbeddedStringTable.GetString(1324673739);
			}

			effectiveColumns += CqlText.QuoteIdentifier (subValue);
		}

		// A single name is left unwrapped, so one name plus entries gives a flat list.
		if (names.GetNames().Count > 1)
		{
			effectiveColumns = string.Format (EmbeddedStringTable.GetString(1324719461), effectiveColumns);
		}

		foreach (LabeledItem criteria in names.GetEntries())
		{
			effectiveColumns += EmbeddedStringTable.GetString(1324673739) + CqlText.QuoteIdentifier (criteria.GetName ());
		}

		return effectiveColumns;
	}

	internal static string FormatColumnsClause(NameCollection names)
	{
		// Wraps the whole column list in an opening fragment and the shared closing fragment.
		string effectiveColumns = FormatColumns (names);
		return EmbeddedStringTable.GetString(1324719441) + effectiveColumns + EmbeddedStringTable.GetString(1324673698);
	}

	#region InsertDataStatement

	internal string FormatTableRef(IGridRecord record) => EmbeddedStringTable.GetString (1324719429) + FormatKeyColumns (record.GetRecordState()) + EmbeddedStringTable.GetString (1324719411) + CqlText.QuoteIdentifier (record.GetName()) + EmbeddedStringTable.GetString (1324676363);
	internal string FormatPlaceholders(IGridRecord record)
	{
		StringBuilder bracket = new StringBuilder ();
		// Appends count minus one separators, one between each pair of placeholders. With zero
		// handlers the bound is negative and the loop does not run.
		for (int c = 0; c < record.GetRecordState().GetHandlers().GetCount() - 1; c++)
		{
			bracket.Append (EmbeddedStringTable.GetString(1324673739));
		}

		return EmbeddedStringTable.GetString(1324721095) + CqlText.QuoteIdentifier (record.GetName()) + EmbeddedStringTable.GetString(1324673722) + FormatKeyColumns (record.GetRecordState()) + EmbeddedStringTable.GetString(1324719393) +
		       EmbeddedStringTable.GetString(1324719403) + bracket + EmbeddedStringTable.GetString(1324721068);
	}
	#endregion

	/// <summary>
	/// Table name and columns.
	/// </summary>
	/// <param name="options"></param>
	internal string FormatTableDefinition(ClientOptions options)
	{
		int i;

		StringBuilder rowKeysBuilder = new StringBuilder (),
		              columnkeysToBuildresult = new StringBuilder ();

		// Each handler name is quoted and followed by a fixed fragment. Separators go between
		// names but not after the last.
		for (i = 0; i < options.GetHandlers().GetCount(); i++)
		{
			rowKeysBuilder.Append (CqlText.QuoteIdentifier (options.GetHandlers ()[i].GetName()) + EmbeddedStringTable.GetString (1324723941));

			// Do we need comma?
			if (i != options.GetHandlers().GetCount() - 1)
			{
				rowKeysBuilder.Append (EmbeddedStringTable.GetString(1324675612));
			}
		}

		// Filter names are flattened into one list and joined with a separator different from the
		// one used for handlers.
		List<string> columns = options.GetFilters().ToFlatList ();

		for (i = 0; i < columns.Count; i++)
		{
			columnkeysToBuildresult.Append (CqlText.QuoteIdentifier (columns[i]) + EmbeddedStringTable.GetString (1324723941));

			// Do we need comma?
			if (i != columns.Count - 1)
			{
				columnkeysToBuildresult.Append (EmbeddedStringTable.GetString(1324719384));
			}
		}

		return EmbeddedStringTable.GetString(1324721047) + CqlText.QuoteIdentifier (options.GetName()) +
		       EmbeddedStringTable.GetString(1324719367) + rowKeysBuilder +
		       EmbeddedStringTable.GetString(1324721011) + columnkeysToBuildresult +
		       EmbeddedStringTable.GetString(1324676363);
	}

	internal string FormatKeyList(ClientOptions options)
	{
		int i;

		StringBuilder cb = new StringBuilder ();

		// Same column list as FormatTableDefinition, without the key handlers.
		List<string> columnsToBuild = options.GetFilters().ToFlatList ();

		for (i = 0; i < columnsToBuild.Count; i++)
		{
			cb.Append (CqlText.QuoteIdentifier (columnsToBuild[i]) + EmbeddedStringTable.GetString (1324723941));

			// Do we need comma?
			if (i != columnsToBuild.Count - 1)
			{
				cb.Append (EmbeddedStringTable.GetString(1324719384));
			}
		}

		return EmbeddedStringTable.GetString(1324721004) + CqlText.QuoteIdentifier (options.GetName()) +
		       EmbeddedStringTable.GetString(1324719858) + cb +
		       EmbeddedStringTable.GetString(1324676363);
	}

	/// <summary>
	/// Constraint generation.
	/// </summary>
	/// <param name="constraint"> The constraint. </param>
	/// <returns> Cql constraint. </returns>
	private static string FormatCondition(ItemValue constraint)
	{
		// The result is the quoted name, a separator and the raw text. The display text follows
		// with its own separator only when it is non-empty.
		string filteringKeyword = constraint.GetDisplayText();
		if (filteringKeyword != string.Empty)
		{
			filteringKeyword = EmbeddedStringTable.GetString(1324675284) + filteringKeyword;
		}

		return CqlText.QuoteIdentifier (constraint.GetName ()) + EmbeddedStringTable.GetString(1324675284) + constraint.GetText() + filteringKeyword;
	}


	/// <summary>
	/// Filter clause.
	/// </summary>
	/// <param name="options"> The options. </param>
	private string BuildFilterClause(ClientOptions options)
	{
		StringBuilder allowFilters = new StringBuilder ();
		// Read-only options add a fixed line and skip the flagged-entry clause. Value holders are
		// still processed below.
		if (options.GetIsReadOnly ())
		{
			allowFilters.AppendLine (EmbeddedStringTable.GetString(1324719843));
		}
		else
		{
			string filter = string.Empty;
			bool isFilterApplied = false;

			// Every entry is listed, each with one of two suffixes chosen by its flag. The list is
			// emitted only if at least one entry is flagged.
			foreach (LabeledItem indexKey in options.GetFilters().GetEntries())
			{
				if (indexKey.IsFlagged())
				{
					isFilterApplied = true;
				}

				if (filter != string.Empty)
				{
					filter += EmbeddedStringTable.GetString(1324675710);
				}

				filter += CqlText.QuoteIdentifier (indexKey.GetName ()) + (indexKey.IsFlagged () ? EmbeddedStringTable.GetString(1324719813) : EmbeddedStringTable.GetString(1324719832));
			}

			if (isFilterApplied && filter != string.Empty)
			{
				if (allowFilters.Length != 0)
				{
					allowFilters.Append (EmbeddedStringTable.GetString(1324719793));
				}
				else
				{
					allowFilters.Append (' ');
				}

				allowFilters.AppendLine (EmbeddedStringTable.GetString(1324719805) + filter + EmbeddedStringTable.GetString(1324673698));
			}
		}

		// Holders are sorted by name, so their order in the clause does not depend on Select.
		// SortedList.Add throws ArgumentException on a duplicate name.
		SortedList<string, ValueHolderBase> valueFilters = new SortedList<string, ValueHolderBase> ();

		foreach (ValueHolderBase filter in options.Select(versionChecks))
		{
			valueFilters.Add (filter.GetName (), filter);
		}

		foreach (KeyValuePair<string, ValueHolderBase> valueFilter in valueFilters)
		{
			// Holders still at their default value are left out.
			if (!valueFilter.Value.IsDefaultValue ())
			{
				// Each later part gets a joining fragment in front of it; the first part gets a
				// single space instead.
				if (allowFilters.Length != 0)
				{
					allowFilters.Append (EmbeddedStringTable.GetString(1324719793));
				}
				else
				{
					allowFilters.Append (' ');
				}

				allowFilters.AppendLine (valueFilter.Value.Describe());
			}
		}

		// Passed through TextUtil.TrimLineEnding before returning; BuildScript treats an empty
		// result as no clause.
		return TextUtil.TrimLineEnding (allowFilters.ToString ());
	}

	private static string FormatKeyColumns(ClientOptions options)
	{
		StringBuilder col = new StringBuilder ();
		// Handler names are quoted and joined with no trailing separator. With no handlers the
		// result is empty.
		for (int index = 0; index < options.GetHandlers().GetCount(); index++)
		{
			col.Append ((CqlText.QuoteIdentifier (options.GetHandlers()[index].GetName())));

			// Do we need comma?
			if (index != options.GetHandlers().GetCount() - 1)
			{
				col.Append (EmbeddedStringTable.GetString(1324673739));
			}
		}

		return col.ToString ();
	}
}
