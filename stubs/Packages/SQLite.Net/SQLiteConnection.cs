// Stand-in for SQLite.Net-PCL: SQLiteConnection, handing on to sqlite-net-pcl's connection (same
// method names). The calls that map a table first give sqlite-net the table's mapping from the
// SQLite.Net attributes (AttributeView.cs); Execute, ExecuteScalar, BeginTransaction, Commit and
// Close are sqlite-net's own.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SQLite.Net.Interop;

namespace SQLite.Net
{
	public class SQLiteConnection : SQLite.SQLiteConnection
	{
		public SQLiteConnection(ISQLitePlatform sqlitePlatform, string databasePath)
			: base(databasePath)
		{
		}

		public new List<T> Query<T>(string query, params object[] args) where T : new()
		{
			Mappings.Register(this, typeof(T));
			return base.Query<T>(query, args);
		}

		public new TableQuery<T> Table<T>() where T : new()
		{
			Mappings.Register(this, typeof(T));
			return new TableQuery<T>(base.Table<T>());
		}

		public new T Find<T>(object pk) where T : new()
		{
			Mappings.Register(this, typeof(T));
			return base.Find<T>(pk);
		}

		public SQLite.CreateTableResult CreateTable<T>()
		{
			Mappings.Register(this, typeof(T));
			return base.CreateTable<T>();
		}

		public new int DropTable<T>()
		{
			Mappings.Register(this, typeof(T));
			return base.DropTable<T>();
		}

		public new int InsertAll(IEnumerable objects, bool runInTransaction = true)
		{
			foreach (var type in objects.Cast<object>().Select(o => o.GetType()).Distinct())
				Mappings.Register(this, type);
			return base.InsertAll(objects, runInTransaction);
		}
	}
}
