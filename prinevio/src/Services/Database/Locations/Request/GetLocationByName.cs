/*
 * Searches departments and cities by normalized name and returns both as Location rows. The
 * constructor stores the name, a result cap and a match mode. DoRequest turns the mode into a LIKE
 * pattern and binds it, together with the cap, into one union query.
 */
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Request;
using SeldeTo.Core.Geodata.Extensions;
using Serilog;
using SQLite.Net;
using System.Collections.Generic;
using System.Linq;

namespace prinevio.Sources.Services.Database.Locations.Request
{
    public class GetLocationByName : AbstractRequest<List<Location>>
    {
        /// <summary>
        /// START_WITH matches names that begin with the text; CONTAINS matches the text anywhere in
        /// the name.
        /// </summary>
        public enum SearchOption
        {
            START_WITH,
            CONTAINS
        }

        private string _name;
        /// <summary>
        /// The cap applies to each branch and again to the union. The default int.MaxValue leaves
        /// results effectively unlimited.
        /// </summary>
        private int _maxResult;
        private SearchOption _searchOption;
        /// <summary>
        /// Despite its name, this query serves both search options; only the pattern changes.
        /// Department rows and city rows are selected separately, each sorted by name ignoring case
        /// and then by postcode, and each cut to the cap. The union is then cut again, so with a
        /// cap of 10 and 10 matching departments, no city is returned. A city appears once per
        /// postcode through the relation join. The type column is filled with the source table
        /// name, which tells the two kinds of row apart.
        /// </summary>
        private static string LOCATIONS_NAME_START_WITH = $"select * from (select {SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Department.COL_ID} as {Location.ID_COLUMN_NAME}, {SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Department.COL_NAME} as {Location.NAME_COLUMN_NAME}, {SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Department.COL_POSTCODE} as {Location.POSTCODE_COLUMN_NAME},\"{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Department.TABLE_NAME}\" as {Location.TYPE_COLUMN_NAME} from {SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Department.TABLE_NAME} as d where d.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Department.COL_NORMALIZED_NAME} LIKE ? ORDER BY {Location.NAME_COLUMN_NAME} COLLATE NOCASE, {Location.POSTCODE_COLUMN_NAME} LIMIT ?) UNION ALL select * from (select c.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.City.COL_ID} as {Location.ID_COLUMN_NAME}, c.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.City.COL_NAME} as {Location.NAME_COLUMN_NAME}, p.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Postcode.COL_CODE} as {Location.POSTCODE_COLUMN_NAME}, \"{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.City.TABLE_NAME}\" as {Location.TYPE_COLUMN_NAME} from {SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.City.TABLE_NAME} as c, {SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.PostcodeCityRelation.TABLE_NAME} as pc, {SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Postcode.TABLE_NAME} as p where c.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.City.COL_NORMALIZED_NAME} LIKE ? and c.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.City.COL_ID} = pc.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.PostcodeCityRelation.COL_CITY_ID} and p.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.Postcode.COL_ID} = pc.{SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl.PostcodeCityRelation.COL_POSTCODE_ID} ORDER BY {Location.NAME_COLUMN_NAME} COLLATE NOCASE, {Location.POSTCODE_COLUMN_NAME} LIMIT ?) LIMIT ?;";

        public GetLocationByName(SQLiteConnection connection, string name, int maxResult = int.MaxValue, SearchOption searchOption = SearchOption.START_WITH)
            : base(connection)
        {
            this._name = name;
            this._maxResult = maxResult;
            this._searchOption = searchOption;
        }

        public override List<Location> DoRequest()
        {
            string likeCondition = "";

            switch (_searchOption)
            {
                case SearchOption.START_WITH:
                    // The search text is normalized before wildcards are added, since it is
                    // compared against the normalized name columns.
                    likeCondition = _name.NormalizeForPlaceSearch() + "%";
                    break;
                case SearchOption.CONTAINS:
                    likeCondition = "%" + _name.NormalizeForPlaceSearch() + "%";
                    break;
            }

            // Parameters bind in placeholder order: pattern and cap for departments, pattern and
            // cap for cities, then the outer cap.
            var locations = Connection.Query<Location>(LOCATIONS_NAME_START_WITH, likeCondition, _maxResult, likeCondition, _maxResult, _maxResult);

            return locations;
        }
    }
}
