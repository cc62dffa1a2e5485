/*
 * Base for menu items that act on a batch of document nodes. Process stores the nodes cast to T,
 * Items returns them, and the display name is whatever the subclass last passed to SetLabel.
 */
using System.Collections.Generic;
using System.Linq;

//---------------------------------------------------------------
/// <summary>
/// Elemento de menú que trabaja sobre un conjunto de nodos del tipo indicado
/// </summary>
/// <typeparam name="T">Tipo de los nodos</typeparam>
internal abstract class ItemListBase<T> : MenuItem, IArrayProvider<T>, IBatchNodeOperation
	where T : class, IDocumentNode
{
	//---------------------------------------------------------------
	private T[] fItems;
	private string fLabel;
	//---------------------------------------------------------------
	// Constructores de la clase
	//---------------------------------------------------------------
	protected ItemListBase(string iName) : base(iName)
	{
		// Starts as an empty array, so Items() never returns null before Process runs.
		fItems = new T[0];
	}
	//---------------------------------------------------------------
	protected ItemListBase(string iName, IEnumerable<MenuItem> iChildren) : base(iName, iChildren)
	{
		fItems = new T[0];
	}
	//---------------------------------------------------------------
	// Métodos públicos
	//---------------------------------------------------------------
	public virtual void Process(IDocumentNode[] iNodes)
	{
		// Each call replaces the previous array; Cast throws InvalidCastException if any node is
		// not a T.
		fItems = iNodes.Cast<T>().ToArray();
	}
	//---------------------------------------------------------------
	protected void SetLabel(string iLabel)
	{
		fLabel = iLabel;
	}
	//---------------------------------------------------------------
	// Métodos de acceso a propiedades
	//---------------------------------------------------------------
	public T[] Items()
	{
		return fItems;
	}
	//---------------------------------------------------------------
	public override string GetDisplayName()
	{
		// Returns null until a subclass calls SetLabel.
		return fLabel;
	}
	//---------------------------------------------------------------
} // ~ class
//---------------------------------------------------------------
