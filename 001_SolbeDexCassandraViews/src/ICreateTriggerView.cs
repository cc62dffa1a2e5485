/*
 * Declares the trigger dialog's two text fields: the trigger name and the class name.
 */
using ALRATO.MVP.Views;
using ALRATO.MVP.Views.ViewControl;
using ALRATO.MVP.Views.WindowManager;

namespace SolbeDex.Cassandra.Views
{
    public interface ICreateTriggerView : IDialogView
    {
        ITextViewControl TriggerName { get; }
        ITextViewControl ClassName { get; }
    }
}
