/*
 * Exception reporting that the given node cannot be toggled, naming that node.
 */
using System;

sealed class NamedItemException : Exception
{
    public NamedItemException(IDocumentNode node) : base("This element can not be toggled: " + node.GetName() + ".")
    {
    }
}
