/*
 * Declares the query builder window: CQL text, execute and abort buttons, a results grid, and an
 * active page with a change event. StartLoadData and EndLoadData mark the start and end of a load,
 * and EndLoadData receives the error text.
 */
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;
using System;

namespace SolbeDex.Cassandra.Views
{
    public delegate void QueryBuilderViewPageChanged(object sender, EventArgs arguments);
    public interface IQueryBuilderView : IWindowView
    {
        void StartLoadData();

        void EndLoadData(string errorMessage);

        IButtonViewControl ExecuteControl { get; }

        IButtonViewControl AbortControl { get; }

        ITextViewControl CQLControl { get; }

        IDataEditorView DataEditor { get; }
        QueryBuilderViewPage ActivePage { get; set; }
        event QueryBuilderViewPageChanged OnActivePageChanged;
    }
}
