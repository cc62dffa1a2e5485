/*
 * String callback, subscribed through IViewModel's AddFormatChanged and RemoveFormatChanged.
 */
using System;

internal delegate void NameHandler2(String p0);
