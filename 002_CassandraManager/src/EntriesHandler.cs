/*
 * Callback that receives a sequence of SearchCriteria values at once.
 */
using System.Collections.Generic;

internal delegate void EntriesHandler(IEnumerable<SearchCriteria> criteria);
