/*
 * Links a block store and an editor command set in both directions. Commit, close and save
 * callbacks from the editor are forwarded to the store. Data-change notifications from the store
 * are replayed as editor commands. The constructor registers every handler, so both collaborators
 * are required.
 */
using System;

internal sealed class ModelBinder {
	private readonly IBlockStore store;
	private readonly IEditorCommands commands;

	public ModelBinder(IBlockStore store, IEditorCommands commands) {
		if (store == null)
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660156));
		if (commands == null)
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660137));
		this.store = store;
		this.store.AddObserver(new DataChangedHandler(OnDataChanged));
		this.commands = commands;
		this.commands.AddCommitHandler(new KeyHandler(OnCommit));
		this.commands.AddCloseHandler(new RecordsHandler(OnClose));
		this.commands.AddSaveHandler(new ItemActivatedHandler(OnActivated));
	}

	/// <summary>
	/// A committed node is passed to the store with the flag cleared.
	/// </summary>
	private void OnCommit(IDocumentNode node) =>
		this.store.MarkRecord(node, false);

	private void OnClose(IDocumentNode[] nodes) =>
		this.store.AddRange(nodes);

	private void OnActivated(MenuItem item) =>
		this.store.AddScope(item);

	/// <summary>
	/// Every change is bracketed by Undo and Redo. Redo sits in the finally block, so it still runs
	/// if a command or the formatting throws.
	/// </summary>
	private void OnDataChanged(ImportPlan plan) {
		this.commands.Undo();
		try {
			switch (plan.GetMapping()) {
				case ChangeKind2.Selected:
					this.commands.Select(plan.GetSource());
					break;
				case ChangeKind2.Swapped:
					this.commands.SwapItems(plan.GetSource(), plan.GetFallback());
					break;
				case ChangeKind2.Updated:
					this.commands.Copy(plan.GetSource());
					break;
				case ChangeKind2.Deleted:
					this.commands.Delete(plan.GetSource());
					break;
				case ChangeKind2.Inserted:
					this.commands.Insert(plan.GetSource());
					break;
				case ChangeKind2.Collapsed:
					this.commands.Collapse(plan.GetSource());
					break;
				case ChangeKind2.All:
					this.commands.SelectAll2();
					break;
				// FormatOnly runs no command, so only the options below are applied.
				case ChangeKind2.FormatOnly:
					break;
				default:
					// For an unknown kind, ApplyFormat is skipped, but Redo still runs before the
					// exception leaves.
					throw new ArgumentOutOfRangeException();
			}
			this.commands.ApplyFormat(plan.GetOptions());
		} finally {
			this.commands.Redo();
		}
	}
}
