/*
 * Extends the script editor view with a data grid for results, lists of table and UDT names, and a
 * statement progress indicator.
 */
using System.Collections.Generic;
using ALRATO.MVP.Views;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public interface ICQLEditorView : IScriptEditorViewBase
    {
        IDataEditorView DataEditor { get; }
        void SetTableNames(IEnumerable<string> names);
        void SetUdtNames(IEnumerable<string> names);
        void SetExecutionProgress(int executingStatementIndex, int statementsCount);
    }
}
