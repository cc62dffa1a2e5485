/*
 * Declares the delegate signatures used as callback and event types by the interfaces in the other
 * files. One delegate returns a value, and a few hand results back through out parameters instead.
 */
using System.Collections.Generic;

/// <summary>
/// Generic over T0 so the store handed to the callback is typed by the caller, matching
/// IValueStore&lt;T0&gt;.
/// </summary>
internal delegate void QueryCallback<T0>(IValueStore<T0> store);
internal delegate void StatusChangedHandler(string status, bool important);
internal delegate void NodeSelectedHandler(SelectionKind node);
internal delegate void MessageHandler(string message);
internal delegate void ActionHandler3();
internal delegate void ToggleHandler(bool value);
internal delegate void NameChangedHandler(string name);
internal delegate void LabelHandler2(string label);
internal delegate void TickHandler();
internal delegate void PingHandler2();
/// <summary>
/// This is the one delegate here with a return value; if several handlers are combined, invoking it
/// yields only the last handler's bool.
/// </summary>
internal delegate bool CanRunHandler();
internal delegate void StateHandler();
internal delegate void CallbackHandler();
internal delegate void FileHandler(CodeEditor editor);
internal delegate void ProgressHandler2(string message, int percent);
internal delegate void ReadyHandler();
internal delegate void ItemRenamedHandler(string oldName, string newName);
internal delegate void ConfirmHandler2();
internal delegate void CloseHandler();
/// <summary>
/// C# requires each handler to assign names before returning; with several subscribers, the caller
/// sees the last assignment.
/// </summary>
internal delegate void GetNamesHandler(out IEnumerable<string> names);
internal delegate void ReplaceHandler(string oldText, string newText);
internal delegate void PositionHandler(int line, int column, int length);
internal delegate void StartHandler();
/// <summary>
/// Every handler must set confirmed; if several are attached, the last one to run decides the
/// result.
/// </summary>
internal delegate void ConfirmResultHandler(out bool confirmed);
/// <summary>
/// Adds the name being confirmed to the ConfirmResultHandler shape; confirmed follows the same
/// out-parameter rule.
/// </summary>
internal delegate void ConfirmNameHandler(string name, out bool confirmed);
internal delegate void FinishHandler();
internal delegate void RowHandler(int index, string name, bool selected);
internal delegate void ExitHandler();
internal delegate void ResultHandler(BatchWriterBase writer);
internal delegate void ReloadHandler();
internal delegate void RefreshHandler();
/// <summary>
/// Passes the importer and a message and lets the handler veto through canClose, which each handler
/// must assign.
/// </summary>
internal delegate void CanCloseHandler(BulkImporter importer, string message, out bool canClose);
internal delegate void ImportProgressHandler(BulkImporter importer);
internal delegate void LogHandler(int level, string source, string message);
internal delegate void TagHandler(string tag);
internal delegate void StopHandler();
internal delegate void DispatchHandler(TextPair pair);
internal delegate void InfoHandler(string message);
internal delegate void WarningHandler(string message);
internal delegate void ShutdownHandler();
internal delegate void DropHandler(IDocumentNode node, ChangeKind kind);
internal delegate void PulseHandler();
internal delegate void ItemActivatedHandler(MenuItem item);
internal delegate void NotifyHandler2();
internal delegate void IndexRemovedHandler(string name);
internal delegate void GroupSelectedHandler(string name);
internal delegate void ChangedHandler();
internal delegate void PreviewHandler();
internal delegate void ColumnsHandler();
internal delegate void ChangeHandler3();
