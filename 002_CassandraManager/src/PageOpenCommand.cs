/*
 * Reload sets the string store's description and display name and offers it a starting name to
 * validate. It then passes the possibly changed name to the explorer's RenameItem.
 */
using System;

internal sealed class PageOpenCommand : IReloadable {
	private readonly IProjectExplorer explorer;
	private readonly IStringStore strings;
	private readonly IErrorReporter errors;

	public PageOpenCommand(IProjectExplorer explorer, IStringStore strings, IErrorReporter errors) {
		if (explorer == null) {
			throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324691727));
		}

		if (strings == null) {
			throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692216));
		}

		if (errors == null) {
			throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692197));
		}

		this.explorer = explorer;
		this.strings = strings;
		this.errors = errors;
	}

	public void Reload() {
		strings.SetDescription(EmbeddedStringTable.GetString(1324670415));
		strings.SetDisplayName(EmbeddedStringTable.GetString(1324670337));
		string name = EmbeddedStringTable.GetString(1324678608);
		// TryValidate may change the name through ref; a false result stops without renaming.
		if (!strings.TryValidate(ref name)) {
			return;
		}

		// Any exception from the rename is reported by its message to the error reporter instead
		// of propagating.
		try {
			explorer.RenameItem(name);
		} catch (System.Exception ex) {
			errors.ReportError(ex.Message);
		}
	}
}
