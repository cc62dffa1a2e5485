/*
 * Links a document view (first) with an object explorer (second) through the PresenterBase pair.
 * The constructor binds the view's option and column sources to explorer collections and registers
 * handlers on both sides. Detach refreshes the options, unbinds the columns and removes the same
 * handlers. View events push names, tags and status into the explorer. Explorer events push
 * labels, hints and renames back into the view.
 */
using System;
using System.Collections.Generic;

internal sealed class WorkspacePresenter2 : PresenterBase<IDocumentView, IObjectExplorer>, IActivatable, IPresenter<IDocumentView, IObjectExplorer>, IResultPair<IDocumentView, IObjectExplorer>
{
	public WorkspacePresenter2(IDocumentView view, IObjectExplorer explorer, IAcceptor acceptor)
		: base(view, explorer, acceptor)
	{
		// Neither the PropertyBinder nor the BindingPresenter is stored, so nothing in Detach
		// refers to them.
		new PropertyBinder(GetFirst().GetDatabase(), explorer.GetSchema());
		new BindingPresenter(GetFirst().GetCatalog(), explorer.GetTreeState());
		BindingExtensions2.BindTo(GetFirst().GetFirstOptions(), GetSecond().GetIndexes());
		BindingExtensions2.BindTo(GetFirst().GetSecondOptions(), GetSecond().GetTriggers());
		BindingExtensions2.BindTo(GetFirst().GetFourthOptions(), GetSecond().GetNodes());
		BindingExtensions2.BindTo(GetFirst().GetThirdOptions(), GetSecond().GetColumns());
		BindingExtensions.Bind(GetFirst().GetFirstColumn(), GetSecond().GetViews());
		BindingExtensions.Bind(GetFirst().GetSecondColumn(), GetSecond().GetProcedures());
		BindingExtensions.Bind(GetFirst().GetThirdColumn(), GetSecond().GetEvents());
		BindingExtensions.Bind(GetFirst().GetFirstRange(), GetSecond().GetCommands());
		BindingExtensions.Bind(GetFirst().GetSecondRange(), GetSecond().GetShortcuts());
		BindingExtensions.Bind(GetFirst().GetFourthColumn(), GetSecond().GetTemplates());
		// Every handler registered here is removed in Detach, and each removal must name the same
		// method.
		GetFirst().AddRefreshHandler(new RefreshHandler3(OnRefresh));
		GetFirst().AddSelector(new ActionHandler2(OnSelect));
		GetFirst().AddBinder(new Binder(OnBind));
		GetFirst().AddHeader(new EntriesHandler(OnEntries));
		GetSecond().AddExpandHandler(new NoteHandler(OnExpand));
		GetSecond().AddSelectHandler(new TextHandler2(OnTextSelected));
		GetSecond().AddRenameHandler(new ItemRenamedHandler(OnItemRenamed));
	}

	private void OnItemRenamed(string oldName, string newName)
	{
		GetFirst().SetPair(oldName, newName);
	}

	private void OnSelect()
	{
		GetSecond().AddTags(GetFirst().GetFirstNames());
	}

	private void OnRefresh()
	{
		// The status is always pushed, but names are merged into the explorer only when the report
		// maps to Completed.
		var status = ToStatusCode(GetFirst().GetReport());
		if (status == StatusCode.Completed)
		{
			GetSecond().MergeTags(GetFirst().GetSecondNames(), GetFirst().GetFourthNames());
		}
		GetSecond().SetStatus(status);
	}

	private void OnExpand(string text)
	{
		GetFirst().SetLabel(text);
	}

	private void OnTextSelected(string text)
	{
		GetFirst().SetHint(text);
	}

	protected override void Synchronize()
	{
		// Sends the current status and summary, without the Completed-only merge that OnRefresh
		// performs.
		GetSecond().SetStatus(ToStatusCode(GetFirst().GetReport()));
		GetSecond().SetFilter(GetFirst().GetSummary());
	}

	protected override void Detach()
	{
		GetFirst().GetFirstOptions().Refresh();
		GetFirst().GetSecondOptions().Refresh();
		GetFirst().GetFourthOptions().Refresh();
		GetFirst().GetThirdOptions().Refresh();
		GetFirst().GetFirstColumn().Unbind();
		GetFirst().GetSecondColumn().Unbind();
		GetFirst().GetThirdColumn().Unbind();
		GetFirst().GetFirstRange().Unbind();
		GetFirst().GetSecondRange().Unbind();
		GetFirst().GetFourthColumn().Unbind();
		// Each removal passes a new delegate built from the same method on this instance; .NET
		// delegates with the same target and method compare equal, so these match the ones added
		// in the constructor.
		GetFirst().RemoveRefreshHandler(new RefreshHandler3(OnRefresh));
		GetFirst().RemoveSelector(new ActionHandler2(OnSelect));
		GetFirst().RemoveBinder(new Binder(OnBind));
		GetFirst().RemoveHeader(new EntriesHandler(OnEntries));
		GetSecond().RemoveExpandHandler(new NoteHandler(OnExpand));
		GetSecond().RemoveSelectHandler(new TextHandler2(OnTextSelected));
		GetSecond().RemoveRenameHandler(new ItemRenamedHandler(OnItemRenamed));
	}

	private void OnBind()
	{
		GetSecond().RemoveTags(GetFirst().GetSecondNames());
	}

	private IEnumerable<SearchOptions> ConvertCriteria(IEnumerable<SearchCriteria> criteria)
	{
		// Builds the full list at once, so the criteria are enumerated exactly once when OnEntries
		// runs.
		var result = new List<SearchOptions>();
		foreach (var item in criteria)
		{
			result.Add(ToSearchOptions(item));
		}
		return result;
	}

	private static SearchOptions ToSearchOptions(SearchCriteria criteria)
	{
		// The checks run in a fixed order and the first true flag wins: a criteria with both
		// GetHasRange and GetIsNegated true yields ForRange, which receives the maximum before the
		// minimum.
		if (criteria.GetIsEnabled())
		{
			return SearchOptions.FromTextAndReplacement(criteria.GetText(), criteria.GetPath());
		}
		if (criteria.GetHasRange())
		{
			return SearchOptions.ForRange(criteria.GetText(), criteria.GetMaxValue(), criteria.GetMinValue());
		}
		if (criteria.GetIsNegated())
		{
			return SearchOptions.ForReplacement(criteria.GetText(), criteria.GetLabel());
		}
		if (criteria.GetIsRecursive())
		{
			return SearchOptions.FromRegex(criteria.GetPath());
		}
		return SearchOptions.FromText(criteria.GetPath());
	}

	private static StatusCode ToStatusCode(Report report)
	{
		// A one-to-one mapping; any Report value outside these seven throws
		// ArgumentOutOfRangeException.
		switch (report)
		{
			case Report.None:
				return StatusCode.None;
			case Report.Pending:
				return StatusCode.Pending;
			case Report.Running:
				return StatusCode.Running;
			case Report.Failed:
				return StatusCode.Failed;
			case Report.Cancelled:
				return StatusCode.Cancelled;
			case Report.Skipped:
				return StatusCode.Skipped;
			case Report.Completed:
				return StatusCode.Completed;
			default:
				throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324660052));
		}
	}

	private void OnEntries(IEnumerable<SearchCriteria> entries)
	{
		GetSecond().AddRecords(ConvertCriteria(entries));
	}
}
