/*
 * Wraps an existing MySqlConnection behind the DatabaseAccess members. Open and Close4 pass
 * straight through to the connection. The query methods build their command text by appending the
 * name returned by TypeNameUtil.StripGenericArity to a fixed prefix, then run it on the shared
 * connection, which has to be open first.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;

/// <summary>
/// This executes MySql database connection component.
/// </summary>
internal sealed class MySqlDatabase : DatabaseAccess
{
	private readonly MySqlConnection connection;

	public MySqlDatabase(MySqlConnection mySqlConnection)
	{
		if (object.ReferenceEquals(mySqlConnection, null))
		{
			// A null connection is rejected at once, so every later member can use the field
			// without a null check.
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324670520));
		}
		connection = mySqlConnection;
	}

	public override void Open()
	{
		connection.Open();
	}

	public override void Close4()
	{
		connection.Close();
	}

	public override IReadOnlyList<string> GetTableNames()
	{
		List<string> list = new List<string>();
		using (MySqlCommand mySqlCommand = new MySqlCommand(EmbeddedStringTable.GetString(1324670501), connection))
		{
			DataTable dataTable = new DataTable();
			dataTable.Load(mySqlCommand.ExecuteReader());
			foreach (DataRow row in dataTable.Rows)
			{
				// The first column of each row is cast to string, so a null or non-string value
				// there throws InvalidCastException.
				list.Add((string)row[0]);
			}
		}
		// The names are sorted after loading, so callers get them in the default string order no
		// matter what order the server returns.
		list.Sort();
		return list;
	}

	public override IDataReader ExecuteReader(string tableName)
	{
		using MySqlCommand mySqlCommand = new MySqlCommand(EmbeddedStringTable.GetString(1324670487) + TypeNameUtil.StripGenericArity(tableName), connection);
		return mySqlCommand.ExecuteReader();
	}

	public override int ExecuteNonQuery(string tableName)
	{
		using (MySqlCommand mySqlCommand = new MySqlCommand(EmbeddedStringTable.GetString(1324670474) + TypeNameUtil.StripGenericArity(tableName), connection))
		{
			DataTable dataTable = new DataTable();
			dataTable.Load(mySqlCommand.ExecuteReader());
			// Only the first cell of the first row is read; an empty result throws at Rows[0].
			object obj = dataTable.Rows[0][0];
			if (obj is int)
			{
				return (int)obj;
			}
			if (obj is uint)
			{
				return (int)(uint)obj;
			}
			if (obj is long)
			{
				return (int)(long)obj;
			}
			if (obj is ulong)
			{
				return (int)(ulong)obj;
			}
			// The driver may return the count as a signed or unsigned 32- or 64-bit integer, and
			// each one is narrowed to int; any other type, including DBNull, gives 0.
			return 0;
		}
	}
}
