// Stand-in for SQLite.Net-PCL: the platform a connection is opened with. sqlite-net-pcl brings
// its own native SQLite for this machine, so the platform carries nothing the connection needs.
namespace SQLite.Net.Interop
{
	public interface ISQLitePlatform
	{
	}
}
