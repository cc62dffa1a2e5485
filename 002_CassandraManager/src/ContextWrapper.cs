using System;

//---------------------------------------------------------------
/// <summary>
/// Receptor de elementos ligado a la configuración de la aplicación
/// </summary>
internal sealed class ContextWrapper : IItemSink
{
	//---------------------------------------------------------------
	private readonly AppConfig fConfig;
	//---------------------------------------------------------------
	// Constructor de la clase
	//---------------------------------------------------------------
	public ContextWrapper(AppConfig iConfig)
	{
		if (iConfig == null)
		{
			// The configuration is required; a null value fails at construction.
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692243));
		}
		fConfig = iConfig;
	}
	// Shows the activation page (the licence and trial state), as the start does.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		((IProviderPair<ITextOptions, IFormEditor>)fConfig.Resolve<IViewModelBinder>()).GetView().Show();
	}
	//---------------------------------------------------------------
} // ~ class
//---------------------------------------------------------------
