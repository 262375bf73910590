/*
 * Looks up agencies of a type, optionally limited to a place, by choosing one of the SQL strings
 * in AgenciesRequestConstants from the shape of the place and binding wildcard patterns to its
 * placeholders. A place beginning with a digit is treated as a postcode, and any other place as a
 * city or department name. Each place query falls back to a linked-agency query when the direct
 * one finds nothing. Any exception from the queries yields an empty list rather than propagating.
 */
using prinevio.Sources.Services.Database.Agencies.Constants;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SQLite.Net;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace prinevio.Sources.Services.Database.Agencies.Request
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public class GetAllAgenciesRequest : AbstractRequest<List<Agency>>
    {
        private string _type;
        private string _place;

        public GetAllAgenciesRequest(string type, string place, SQLiteConnection connection) : base(connection)
        {
            _type = type;
            _place = place;
            AutoSortResults = true;
        }

        public GetAllAgenciesRequest(string type, SQLiteConnection connection) : base(connection)
        {
            _type = type;
            _place = null;
            AutoSortResults = false;
        }

        /// <summary>
        /// Read only after the query runs, so it can still be changed between construction and
        /// DoRequest.
        /// </summary>
        public bool AutoSortResults { get; set; }

        public override List<Agency> DoRequest()
        {
            List<Agency> results;
            try
            {
                if (_place == null)
                {
                    results = QueryAgenciesByType(_type);
                }
                else if (StringStartsWithPostcode(_place))
                {
                    results = QueryAgenciesByPostcodeAndType(_place, _type);
                }
                else
                {
                    results = QueryAgenciesByPlaceAndType(_place, _type);
                }
            }
            catch (Exception)
            {
                results = new List<Agency>();
            }

            // Uses culture-aware string comparison of Name, and also applies to the empty list
            // from the catch branch.
            if (AutoSortResults){
                results.Sort((Agency a, Agency b) =>
                {
                    return a.Name.CompareTo(b.Name);
                });
            }

            return results;
        }

        /// <summary>
        /// The place is bound without added wildcards, while the type is wrapped in % so it matches
        /// anywhere in the type text, for example bank inside central bank.
        /// </summary>
        private List<Agency> QueryAgenciesByPlaceAndType(string place, string type)
        {
            RequestUtils.NormalizeValue(ref place);
            RequestUtils.NormalizeValue(ref type);

            // First try with agency directly linked to the city
            String sql = AgenciesRequestConstants.AGENCIES_BY_TYPE_AND_CITY
                + " UNION " + AgenciesRequestConstants.AGENCIES_BY_TYPE_AND_DEPARTMENT_NAME;
            // Four values because the UNION combines two queries with two placeholders each, in
            // the order type, place, type, place.
            object[] sqlArgs = {
                "%" + type + "%",
                place,
                "%" + type + "%",
                place
            };
            var results = Connection.Query<Agency>(sql, sqlArgs);

            // If no results
            if (results == null || results.Count == 0) {
                //query agency linked
                sql = AgenciesRequestConstants.AGENCIES_LINKED_BY_TYPE_AND_CITY;
                results = Connection.Query<Agency>(sql, sqlArgs);
            }
            return results;
        }

        private List<Agency> QueryAgenciesByType(string type)
        {
            RequestUtils.NormalizeValue(ref type);
            String sql = AgenciesRequestConstants.AGENCIES_BY_TYPE;
            object[] sqlArgs = {
                "%" + type + "%"
            };

            return Connection.Query<Agency>(sql, sqlArgs);
        }

        private List<Agency> QueryAgenciesByPostcodeAndType(string postcode, string type)
        {
            RequestUtils.NormalizeValue(ref postcode);
            RequestUtils.NormalizeValue(ref type);
            
            // First try with agency directly linked to the postcode
            String sql = AgenciesRequestConstants.AGENCIES_BY_TYPE_AND_POSTCODE;
            // The postcode gets only a trailing %, so 75 matches 75011 but not 17500.
            object[] sqlArgs = { "%" + type + "%", postcode + "%" };
            var results = Connection.Query<Agency>(sql, sqlArgs);

            // If no results
            if (results == null || results.Count == 0) {
                //query agency linked
                sql = AgenciesRequestConstants.AGENCIES_LINKED_BY_TYPE_AND_POSTCODE;
                results = Connection.Query<Agency>(sql, sqlArgs);
            }
            return results;
        }

        private bool StringStartsWithPostcode(string place)
        {
            // True when the first character is a digit: 75011 Paris and 75 both take the postcode
            // path, while Paris 15 does not.
            return Regex.IsMatch(place, "^[0-9]+");
        }
    }
}
