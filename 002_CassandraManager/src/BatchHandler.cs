/*
 * Callback that receives a sequence of SelectionInfo values as one batch.
 */
using System.Collections.Generic;

internal delegate void BatchHandler(IEnumerable<SelectionInfo> newvalue);
