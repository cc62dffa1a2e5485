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
	// Backs the settings up to a file the user picks.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		fConfig.Resolve<IReloadable>().Reload();
	}
	//---------------------------------------------------------------
} // ~ class
//---------------------------------------------------------------
