/*
 * Loads rows from an IDataReader under a limit and reports count, index and total.
 */
using System.Data;

internal interface BatchWriterBase
{
	void SetLimit(int newvalue);
	void Load(IDataReader dr);
	void SetEnabled(bool loaded);
	int GetCount();
	int GetIndex();
	int GetTotal();
}
