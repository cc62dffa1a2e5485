/*
 * Exposes the script editor control as a text view control whose value is the full script text.
 * The editor's OnScriptChanged event is forwarded as ValueChanged, while selection, read-only
 * state and text reads and writes pass straight to the editor.
 */
using System;
using Avalonia.Controls;

using ViewControl = ALRATO.Views.AvaloniaUI.ScriptEditorControlBase;
using ViewControlTextChangedAction = ALRATO.Views.AvaloniaUI.ScriptEditorControlNotifyEvent;

using ALRATO.MVP.Views.ViewControl;

namespace ALRATO.Views.AvaloniaUI 
{
	internal class ScriptEditorViewControl : ControlViewControl, ITextViewControl
	{
		private readonly ViewControl mScriptEditor;
		#region Constructors

		internal ScriptEditorViewControl(ScriptEditorControlBase scriptEditor,
                                         TextBlock label = null) :
			base(scriptEditor, label)
		{
			if (scriptEditor == null)
				throw new ArgumentNullException(nameof(scriptEditor));
			mScriptEditor = scriptEditor;
            // The handler stays attached for the adapter's lifetime and is not removed here, so
            // the editor's event holds a reference to this adapter; the editor instance passed to
            // it is ignored.
            mScriptEditor.OnScriptChanged += delegate (ScriptEditorControlBase value)
                                             {
                                                 ValueChanged?.Invoke(this);
                                             };
		}
		#endregion

        #region IEditViewControl members
        public void SelectAll()
        {
            mScriptEditor.SelectAll();
        }

        public bool ReadOnly
		{
			get => mScriptEditor.ReadOnly;
            set
            {
                mScriptEditor.ReadOnly = value;
            }
        }

        public string Value
		{
			// The text is read from and written to the editor each time, so Value never holds a
			// stale copy.
			get => mScriptEditor.ScriptText;
            set => mScriptEditor.ScriptText = value;
        }

        public event EditControlChangedDelegate<string> ValueChanged;
        #endregion
    } // class ScriptEditorViewControl
} // namespace ALRATO.Views.AvaloniaUI
