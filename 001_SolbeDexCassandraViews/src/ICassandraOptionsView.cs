/*
 * Declares the Cassandra options dialog: the table editor's record limit and default tab, and
 * shell settings for F5 behaviour, font and abort-on-error. OpenAtPage chooses the page that is
 * shown first.
 */
using ALRATO.MVP.Views;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public interface ICassandraOptionsView : IOptionsView
    {
        void OpenAtPage(OptionsViewPage page);
        INumberViewControl TableEditorRecordLimit { get; }
        IComboEditViewControl TableEditorTab { get; }

        ICheckViewControl UseF5ToExecuteSelected { get; }
        IComboEditViewControl ShellFontName { get; }
        IComboEditViewControl ShellFontSize { get; }
        ICheckViewControl ShellAbortOnError { get; }
    }
}
