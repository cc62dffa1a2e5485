/*
 * Callback that receives a sequence of ItemDescriptor values in one call.
 */
using System.Collections.Generic;

internal delegate void ChangesHandler(IEnumerable<ItemDescriptor> elemzettken);
