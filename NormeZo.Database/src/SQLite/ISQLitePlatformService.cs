/*
 * Supplies the platform SQLite implementation that each new connection is opened with.
 */
using SQLite.Net.Interop;

namespace NormeZo.Database.SQLite
{

  public interface ISQLitePlatformService
  {

    ISQLitePlatform SQLitePlatform { get; }

  }
}
