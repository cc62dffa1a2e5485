using System.Collections.Generic;
using System.Data.Common;

namespace ALRATO.Utils {
public static class SqlServerUtil {
public static string QuoteFullName(string fullName) {
// Only the first dot splits: "a.b.c" gives "[a].[b.c]".
var splitPoint = fullName.IndexOf(".", System.StringComparison.Ordinal);
if (splitPoint != -1) {
var left = fullName.Substring(0, splitPoint);
var right = fullName.Substring(splitPoint + 1);
return QuoteIdent(left) + "." + QuoteIdent(right);
}

return QuoteIdent(fullName);
}

/// <summary>
/// places brackets around ('[' and ']') around name parts. This is the method T-SQL supports for quote identifiers.
/// quoting a full compound name (e.g. [catalog.schema.table]) will NOT quote each part individually. To achieve this
/// use <see cref="QuoteFullName"/> method.
/// </summary>
public static string QuoteIdent(string name) {
//T-SQL uses brackets to quote identifiers:
return '[' + name?.Replace("]", "]]") + ']';
}

public static IEnumerable<string> GetInstances() {
// This always returns an empty sequence.
return new string[0];
}
} // class SqlServerUtil
} // namespace
