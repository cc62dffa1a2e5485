// Stand-in for FS.CassandraUtils, which no registry serves: the code only names this type.
namespace FS.CassandraUtils.Data
{
	public class CassandraDataSet : System.Data.DataSet
	{
	}
}
