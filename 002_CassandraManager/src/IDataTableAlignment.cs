/*
 * Predicate over an ADO.NET DataRow and a boolean, with the same signature as IRowFilter.Matches.
 */
using System.Data;

internal delegate bool RowPredicate(DataRow p0, bool p1);
