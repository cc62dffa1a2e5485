/*
 * Takes a DataRow sequence through SetRows, then tests single rows with a flag through Matches.
 */
using System.Collections.Generic;
using System.Data;

internal interface IRowFilter {
	void SetRows(IEnumerable<DataRow> p0);

	bool Matches(DataRow p0, bool p1);
}
