/*
 * Declares what an aggregate editor window exposes to its presenter: the CQL text plus apply,
 * cancel and refresh buttons.
 */
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public interface IAggregateEditorView : IWindowView
    {
        IButtonViewControl ApplyControl { get;}
        IButtonViewControl CancelControl { get;}
        IButtonViewControl RefreshControl { get; }
        ITextViewControl CQLControl { get; }
    }
}
