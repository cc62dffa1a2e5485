namespace ALRATO.Utils
{
/// <summary>
/// contains some static functions to handle MySql SQL statements.
/// </summary>
public static class MySqlUtil
{
/// <summary>
/// places back-quotes around ('`') around name parts. This is the method MySql supports for quote identifiers.
/// quoting a full compound name (e.g. [catalog.schema.table]) will quote each part individually.
/// </summary>
public static string QuoteIdent(string name)
{
//MySql uses back-quotes on its identifiers:
//http://www.mysql.com/news-and-events/newsletter/2003-12/a0000000237.html
return StringUtil.QuoteString(name, '`');
}
} // class MySqlUtil
} // namespace
