/*
 * Applies added, updated and removed DataRow sequences as three separate batch operations.
 */
using System.Data;

internal interface IRowCopier
{
	void AddRows(System.Collections.Generic.IEnumerable<DataRow> datarows);
	void UpdateRows(System.Collections.Generic.IEnumerable<DataRow> datarows);
	void RemoveRows(System.Collections.Generic.IEnumerable<DataRow> datarows);
}
