/*
 * Resolves map positions from an Address, from a free-text address, or from a city id read through
 * a SQLite connection that the caller supplies.
 */
using System.Threading.Tasks;
using SQLite.Net;
using Xamarin.Forms.Maps;

using prinevio.Sources.Services.Database.Models;

namespace prinevio.Sources.Services.Database.Geoloc
{
    public interface IGeocoderHelperService
    {
        Task<Position> GetPositionByAddress(Address addr);
        
        Task<Position> GetPositionByAddress(string addrStr);

        Task<Position> GetPositionFromCityId(SQLiteConnection conn, string cityId);
    }
}
