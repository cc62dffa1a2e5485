/*
 * An exception whose message is the given text wrapped between two fixed strings from the embedded
 * table.
 */
using System;
internal sealed class WrappedException : System.Exception {
    internal WrappedException(string message) : base(EmbeddedStringTable.GetString(1324716678) + message + EmbeddedStringTable.GetString(1324732820)) { 
    }
}
