namespace ALRATO.MVP.Views.DBExplorerTree
{
	public interface IDBExplorerTreeView
	{
	}

	public interface IDBExplorerDetailsView
	{
	}
}
