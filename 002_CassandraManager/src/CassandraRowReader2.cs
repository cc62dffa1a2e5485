/*
 * Reads variable definitions for one object from a Cassandra table and turns each row into an
 * OptionSetRecord that carries its TypeSpec items. The query path is chosen on each call from the
 * server version checks. Version 3 and later use the CQL query. Servers passing only the 2.02
 * check use a legacy path that yields no records, and older servers yield none as well. Formula
 * and definition text is parsed with the keyword list given at construction.
 */
using System;
using System.Collections.Generic;
using Cassandra;

internal sealed class CassandraRowReader2
{
	private readonly ISession session;

	private readonly VersionChecks versions;

	private readonly List<string> keywords;

	internal CassandraRowReader2(ISession session, VersionChecks versions, IEnumerable<string> keywords)
	{
		if (session == null)
		{
			throw new ArgumentNullException("session");
		}
		if (versions == null)
		{
			throw new ArgumentNullException("product");
		}
		if (keywords == null)
		{
			throw new ArgumentNullException("keywords");
		}
		this.session = session;
		this.versions = versions;
		// Copied so that later changes to the caller's sequence do not change parsing. The
		// sequence is enumerated once here.
		this.keywords = new List<string>(keywords);
	}

	internal System.Collections.Generic.IEnumerable<OptionSetRecord> Query(string objectId)
	{
		// An empty variable name means no filter, so every record for the object is returned,
		// possibly none.
		return Load(objectId, string.Empty);
	}

	internal OptionSetRecord Query(string objectId, string variableName)
	{
		System.Collections.Generic.List<OptionSetRecord> list = Load(objectId, variableName);
		if (list.Count == 0)
		{
			// No match throws with the variable name. This also happens on every server below
			// version 3, where Load always yields an empty list.
			throw new WrappedException(variableName);
		}
		return list[0];
	}

	private System.Collections.Generic.List<OptionSetRecord> Load(string objectId, string variableName)
	{
		// Order matters: the version 3 test runs before the 2.02 test.
		if (versions.IsAtLeastV3())
		{
			return QueryCurrent(objectId, variableName);
		}
		if (versions.IsAtLeastV2_02())
		{
			return QueryLegacy(objectId, variableName);
		}
		return new System.Collections.Generic.List<OptionSetRecord>();
	}

	private System.Collections.Generic.List<OptionSetRecord> QueryLegacy(string objectId, string variableName)
	{
		return new System.Collections.Generic.List<OptionSetRecord>();
	}

	private System.Collections.Generic.List<OptionSetRecord> QueryCurrent(string objectId, string variableName)
	{
		System.Collections.Generic.List<OptionSetRecord> list = new System.Collections.Generic.List<OptionSetRecord>();
		string cqlPrebuilt = "SELECT columnGrain,variableName,tags,clusteringOrder,variableType,isOptional,columnDesc FROM DELETED_VARIABLE_DEPENDENCIES WHERE objectId = ?";
		System.Collections.Generic.List<object> values = new System.Collections.Generic.List<object> { objectId };
		// Example: objectId "a" with name "x" binds two values, ["a","x"]. Name "" binds only
		// ["a"] and returns all of the object's rows.
		if (variableName != string.Empty)
		{
			cqlPrebuilt = cqlPrebuilt + " AND variableName = ?";
			values.Add(variableName);
		}
		// Values bind positionally to the ? markers, so the values list must grow in the same
		// order as the conditions are appended.
		RowSet rowSet = session.Execute(new SimpleStatement(cqlPrebuilt, values.ToArray()));
		foreach (Row row in rowSet.GetRows())
		{
			string name = row.GetValue<string>(1);
			System.Collections.Generic.List<string> definitions = row.GetValue<System.Collections.Generic.List<string>>(2);
			System.Collections.Generic.List<string> typeNames = row.GetValue<System.Collections.Generic.List<string>>(3);
			string label = row.GetValue<string>(4);
			bool enabled = row.GetValue<bool>(5);
			string title = row.GetValue<string>(6);
			FormulaNode formula = FormulaNode.Parse(row.GetValue<string>(7), keywords);
			formula.SetQuoted(false);
			OptionSetRecord record = new OptionSetRecord(name);
			record.SetLabel(label);
			record.SetTitle(title);
			record.SetOptions(formula);
			record.SetEnabled(enabled);
			// Type names and definitions are paired by index, and the loop runs over the type
			// names, so each row's definition list must be at least as long. For type names
			// ["a","b"], the two specs get definitions[0] and definitions[1].
			for (int i = 0; i < typeNames.Count; i++)
			{
				TypeSpec spec = new TypeSpec(typeNames[i]);
				spec.Configure(definitions[i], keywords);
				spec.GetOptions().SetQuoted(false);
				record.GetItems().AddItem(spec);
			}
			list.Add(record);
		}
		return list;
	}
}
