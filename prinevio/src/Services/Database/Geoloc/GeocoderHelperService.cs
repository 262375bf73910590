/*
 * Turns addresses and city ids into map positions with the Xamarin.Forms Maps geocoder, and throws
 * PositionNotFoundException when nothing is found. GetPositionFromCityId loads the city's Address
 * through the synchronizer service and hands it to the Address overload. That overload tries three
 * query strings, each coarser than the last.
 */
using prinevio.Sources.Services.Database.Geoloc.Request;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Synchronizer;
using SeldeTo.Core.Geodata.Extensions;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;
using SmartFormat;
using SQLite.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Maps;

namespace prinevio.Sources.Services.Database.Geoloc
{
    /// <summary>
    /// Both lookups raise this when the geocoder returns no positions.
    /// </summary>
    public class PositionNotFoundException : Exception
    {
        public PositionNotFoundException() : base()
        {

        }

        public PositionNotFoundException(string msg) : base(msg)
        {

        }
    }

    public class GeocoderHelperService : IGeocoderHelperService
    {
        /// <summary>
        /// One geocoder is created with the service and reused by every lookup.
        /// </summary>
        private Geocoder _geocoder;
        private IDatabaseSynchronizerService _synchronizerService;

        public GeocoderHelperService(IDatabaseSynchronizerService synchronizerService)
        {
            this._synchronizerService = synchronizerService;
            this._geocoder = new Geocoder();
        }

        public async Task<Position> GetPositionByAddress(Address addr)
        {
            // Only metropolitan addresses get a country suffix; others end with ", " followed by
            // an empty country.
            string country = addr.IsInMetropolitanFrance() ? "France" : "";
            IEnumerable<Position> positions;

            // try with full address
            positions = await _geocoder.GetPositionsForAddressAsync(addr.Postcode + " " + addr.City + ", " + addr.Department + ", " + country);

            // If the full address fails, the lookup retries with the region instead of the
            // department, then with only the postcode and department. For example: "75001 Paris,
            // Paris, France", then "75001 Paris, Île-de-France, France", then "75001, Paris,
            // France".
            if (!positions.Any())
            {
                positions = await _geocoder.GetPositionsForAddressAsync(addr.Postcode + " " + addr.City + ", " + addr.Region + ", " + country);
            }

            if (!positions.Any())
            {
                positions = await _geocoder.GetPositionsForAddressAsync(addr.Postcode + ", " + addr.Department + ", " + country);
            }

            if (positions.Any())
            {
                // The geocoder's first candidate is taken and the rest are ignored.
                return positions.First();
            }
            else
            {
                throw new PositionNotFoundException();
            }
        }

        public async Task<Position> GetPositionByAddress(string addrStr)
        {
            IEnumerable<Position> positions = await _geocoder.GetPositionsForAddressAsync(addrStr);

            if (positions.Any())
            {
                return positions.First();
            } else
            {
                throw new PositionNotFoundException();
            }
        }

        public async Task<Position> GetPositionFromCityId(SQLiteConnection conn, string cityId)
        {
            // This throws if the city id matches no address row, because the request uses First().
            Address addr = await _synchronizerService.UpdateAndExecute(new GetAddressByCityIdRequest(conn, cityId));

            Position position = await GetPositionByAddress(addr);

            return position;
        }
    }
}
