/*
 * Loads geolocated agencies whose type contains the given text, using the shared
 * AGENCIES_GEOLOC_BY_TYPE query with the type wrapped in wildcards.
 */
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SQLite.Net;
using System.Collections.Generic;
using static prinevio.Sources.Services.Database.Agencies.Constants.AgenciesRequestConstants;

namespace prinevio.Sources.Services.Database.Agencies.Request
{
    public class GetAgenciesGeoLocRequest : AbstractRequest<List<AgencyGeoLoc>>
    {
        private string _type;

        public GetAgenciesGeoLocRequest(string type, SQLiteConnection connection) : base(connection)
        {
            _type = type;
        }

        public override List<AgencyGeoLoc> DoRequest()
        {
            // The field itself is normalized in place through ref, so after the first call it
            // already holds the normalized value.
            RequestUtils.NormalizeValue(ref _type);

            List<AgencyGeoLoc> agencies = Connection.Query<AgencyGeoLoc>(AGENCIES_GEOLOC_BY_TYPE, "%" + _type + "%");

            return agencies;
        }
    }
}
