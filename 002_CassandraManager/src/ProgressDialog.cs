/*
 * Delegate types that ProgressDialog passes to Invoke and BeginInvoke to re-run its reporting
 * methods on the UI thread.
 */
using System;

sealed partial class ProgressDialog
{
#pragma warning disable IDE1006 // Naming Styles
    private delegate void StringBoolHandler(string p0, bool p1);

    private delegate void EnableHandler();
    private delegate void ErrorHandler(Exception p0);
    private delegate void DisableHandler();
#pragma warning restore IDE1006
}
