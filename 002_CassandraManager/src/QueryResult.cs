/*
 * Carries one of three query outcomes: a result table, a bare success flag or an exception. Each
 * factory sets only its own field and leaves the others null or false. For example, FromTable
 * leaves IsSucceeded false and GetError null. The setters are private, so callers cannot change a
 * result after the factory returns it.
 */
using System;
using System.Data;

internal sealed class QueryResult
{
    private DataTable table;
    private Exception error;
    private bool succeeded;

    public QueryResult()
    {
    }

    internal static QueryResult FromTable(DataTable table)
    {
        QueryResult result = new QueryResult();
        result.SetTable(table);
        return result;
    }

    internal static QueryResult FromSuccess()
    {
        QueryResult result = new QueryResult();
        result.SetSucceeded(true);
        return result;
    }

    internal static QueryResult FromError(Exception error)
    {
        QueryResult result = new QueryResult();
        result.SetError(error);
        return result;
    }

    internal DataTable GetTable()
    {
        return table;
    }

    private void SetTable(DataTable value)
    {
        table = value;
    }

    internal Exception GetError()
    {
        return error;
    }

    private void SetError(Exception value)
    {
        error = value;
    }

    internal bool IsSucceeded()
    {
        return succeeded;
    }

    private void SetSucceeded(bool value)
    {
        succeeded = value;
    }
}
