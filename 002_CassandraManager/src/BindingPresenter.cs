/*
 * Connects a catalog to a data provider. The constructor binds six catalog values to provider
 * controls, subscribes OnReset to the catalog's completion and ProvideTableNames to the provider's
 * change requests, through which the provider pulls the catalog's table names. OnReset drops both
 * subscriptions, so the table-name link lasts until the first completion.
 */
using System;
using System.Collections.Generic;

internal sealed class BindingPresenter : IPresenter
{
	private readonly Catalog catalog;

	private readonly IDataProvider provider;

	public BindingPresenter(Catalog source, IDataProvider dataProvider)
	{
		if (source == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660000));
		}
		if (dataProvider == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660013));
		}
		catalog = source;
		provider = dataProvider;
		BindingExtensions.Bind(source.GetCommandA(), (ControlBinding)dataProvider.GetNameStore());
		BindingExtensions.Bind(source.GetReaderA(), dataProvider.GetSource());
		BindingExtensions.Bind(source.GetCommandB(), dataProvider.GetReader());
		BindingExtensions.Bind(source.GetCommandC(), dataProvider.GetWriter());
		BindingExtensions.Bind(source.GetReaderB(), dataProvider.GetTarget());
		BindingExtensions.Bind(source.GetCommandD(), (ControlBinding)dataProvider.GetNameStore2());
		source.AddCompleted(new ResettingHandler(OnReset));
		dataProvider.AddChangeListener(new ChangeArgs(ProvideTableNames));
	}

	private void OnReset()
	{
		// New delegates over the same instance methods compare equal to the ones added in the
		// constructor, so these calls match those subscriptions.
		catalog.RemoveCompleted(new ResettingHandler(OnReset));
		provider.RemoveChangeListener(new ChangeArgs(ProvideTableNames));
	}

	private void ProvideTableNames(out IEnumerable<string> names)
	{
		names = catalog.GetTableNames();
	}
}
