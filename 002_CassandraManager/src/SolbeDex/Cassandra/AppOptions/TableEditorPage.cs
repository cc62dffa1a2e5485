/*
 * Enumerates table editor pages in order from Properties to CQL, with UseRecent as the final
 * value.
 */
using System.Windows.Forms;
using SolbeDex.Cassandra.SQLLexer;
using Formatting = System.Xml.Formatting;

namespace SolbeDex.Cassandra.AppOptions
{
    internal enum TableEditorPage
    {
        Properties,
        Columns,
        Indexes,
        Triggers,
        Data,
        CQL,
        UseRecent
    }
}
