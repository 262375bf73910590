/*
 * Base for request builders: keeps the SQLite connection that subclasses pass to each request they
 * create.
 */
using SQLite.Net;

namespace prinevio.Sources.Services.Database.Request {
	public class AbstractRequestBuilder  {
		public AbstractRequestBuilder(SQLiteConnection connection)
        {
            Connection = connection;
        }

		protected SQLiteConnection Connection { get; set;}
  }
}
