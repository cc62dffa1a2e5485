/*
 * Callback that returns a sequence of strings through its out parameter.
 */
using System.Collections.Generic;

internal delegate void ChangeArgs(out IEnumerable<string> sajtok);
