/*
 * Exception that carries only the message given by its caller, with no extra data.
 */
using System;

using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Net.Http;
using System.Net.Http.Headers;

internal sealed class ParseException2 : Exception
{
    public ParseException2(string message) : base(message)
    {
    }
}
