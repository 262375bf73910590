/*
 * Holds the SQL text for agency lookups as parameterised SQLite queries whose ? placeholders are
 * bound by the request classes, with the type pattern always bound before the place pattern. The
 * static strings are assembled once, at type initialisation, by SmartFormat filling in table and
 * column names read from throwaway model instances, so renaming a column in a model changes the
 * SQL here without edits. The const strings instead hard-code their table and column names.
 */
using prinevio.Sources.Services.Database.Models;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;

namespace prinevio.Sources.Services.Database.Agencies.Constants
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    public static class AgenciesRequestConstants
    {
        private const string AGENCY_ALL_FIELD = "a.* ";
        /// <summary>
        /// Matches agencies whose postcode equals the first argument or whose city is LIKE the
        /// second, joined to their type rows filtered by the third.
        /// </summary>
        public const string ALL_AGENCIES_BY_PLACE_AND_TYPE = "SELECT a.* FROM Agency a, AgencyType at WHERE (a.addr_postcode = ? OR a.addr_city LIKE ? ) AND a.id = at.agency_id AND at.type LIKE ?";

        private const string AGENCY_TYPE_ALL_FIELD = "at.id, at.agency_id, at.type ";
        public const string ALL_AGENCY_TYPE = "SELECT at.id, at.agency_id, at.type FROM AgencyType at ";
        /// <summary>
        /// Two placeholders: the agency id first, then the exact type.
        /// </summary>
        public const string ALL_AGENCY_TYPE_BY_AGENCY_ID_AND_TYPE = "SELECT at.id, at.agency_id, at.type FROM AgencyType at WHERE at.agency_id = ?AND at.type = ?";
        public const string ALL_AGENCY_TYPE_BY_AGENCY_ID = "SELECT at.id, at.agency_id, at.type FROM AgencyType at WHERE at.agency_id = ?";
                                                                               
        /// <summary>
        /// Walks from agency to agency-city link, then to the postcode-city relation, then to
        /// postcode, so an agency is found through any postcode of a city it serves; DISTINCT
        /// collapses the repeated rows an agency gets when several cities or postcodes match.
        /// </summary>
        public static string AGENCIES_LINKED_BY_TYPE_AND_POSTCODE = SmartFormat.Smart.Format(@"SELECT DISTINCT a.* FROM {A.TABLE_NAME} as a INNER JOIN {AC.TABLE_NAME} as ac ON ac.{AC.COL_AGENCY_ID}=a.id INNER JOIN {PC.TABLE_NAME} as pc ON pc.{PC.COL_CITY_ID}=ac.{AC.COL_CITY_ID} INNER JOIN {P.TABLE_NAME} as p ON p.id=pc.{PC.COL_POSTCODE_ID} INNER JOIN {AT.TABLE_NAME} as at ON at.{AT.COL_ID_AGENCY}=a.id WHERE at.{AT.COL_TYPE} LIKE ? AND p.{P.COL_CODE} LIKE ? ",
            new
            {
                A = new Agency(),
                AC = new AgencyCity(),
                PC = new PostcodeCityRelation(),
                P = new Postcode(),
                AT = new AgencyType()
            });

        public static string AGENCIES_LINKED_BY_TYPE_AND_CITY = SmartFormat.Smart.Format(@"SELECT DISTINCT a.* FROM {A.TABLE_NAME} as a, {AC.TABLE_NAME} as ac, {C.TABLE_NAME} as c,  {AT.TABLE_NAME} as at WHERE at.{AC.COL_AGENCY_ID}=a.id AND at.{AT.COL_TYPE} LIKE ? AND c.{C.COL_NAME} LIKE ? AND ac.{AC.COL_AGENCY_ID}=a.id AND ac.{AC.COL_CITY_ID}=c.id ",
            new
            {
                A = new Agency(),
                AC = new AgencyCity(),
                C = new City(),
                AT = new AgencyType()
            });
            
        /// <summary>
        /// An agency belongs to the department when its postcode starts with the department's
        /// postcode value, built by appending % with ||; for a department value of 75 the pattern
        /// is 75%, which matches 75011.
        /// </summary>
        public static string AGENCIES_BY_TYPE_AND_DEPARTMENT_NAME = SmartFormat.Smart.Format(@"SELECT DISTINCT a.* FROM {A.TABLE_NAME} as a, {AT.TABLE_NAME} as at, {D.TABLE_NAME} as d WHERE (at.{AT.COL_TYPE} LIKE ? AND at.{AT.COL_ID_AGENCY}=a.id) AND d.{D.COL_NAME} LIKE ? AND a.{A.POST_CODE_COLUMN_NAME} LIKE d.{D.COL_POSTCODE} || '%'",
            new
            {
                A = new Agency(),
                AT = new AgencyType(),
                D = new Department()
            });
            
        public static string AGENCIES_BY_TYPE_AND_CITY = SmartFormat.Smart.Format(@"SELECT DISTINCT a.* FROM {A.TABLE_NAME} as a, {AT.TABLE_NAME} as at WHERE (at.{AT.COL_TYPE} LIKE ? AND at.{AT.COL_ID_AGENCY}=a.id) AND a.{A.CITY_COLUMN_NAME} LIKE ?",
            new
            {
                A = new Agency(),
                AT = new AgencyType()
            });
            
        /// <summary>
        /// Only two placeholders are read here: the type pattern, then the postcode pattern.
        /// </summary>
        public static string AGENCIES_BY_TYPE_AND_POSTCODE = SmartFormat.Smart.Format(@"SELECT DISTINCT a.* FROM {A.TABLE_NAME} as a, {AT.TABLE_NAME} as at WHERE (at.{AT.COL_TYPE} LIKE ? AND at.{AT.COL_ID_AGENCY}=a.id) AND a.{A.POST_CODE_COLUMN_NAME} LIKE ?",
            new
            {
                A = new Agency(),
                AT = new AgencyType(),
                POSTCODE = "ADB"
            });
        
        public static string AGENCIES_BY_TYPE = SmartFormat.Smart.Format(@"SELECT DISTINCT a.* FROM {A.TABLE_NAME} as a, {AT.TABLE_NAME} as at WHERE (at.{AT.COL_TYPE} LIKE ? AND at.{AT.COL_ID_AGENCY}=a.id)",
            new
            {
                A = new Agency(),
                AT = new AgencyType()
            });

        /// <summary>
        /// Same filter as AGENCIES_BY_TYPE, but selects only the id, latitude and longitude
        /// columns.
        /// </summary>
        public static string AGENCIES_GEOLOC_BY_TYPE = SmartFormat.Smart.Format(@"SELECT DISTINCT a.{A.ID_COLUMN_NAME},a.{A.LATITUDE_COLUMN_NAME},a.{A.LONGITUDE_COLUMN_NAME} FROM {A.TABLE_NAME} as a, {AT.TABLE_NAME} as at WHERE (at.{AT.COL_TYPE} LIKE ? AND at.{AT.COL_ID_AGENCY}=a.id)",
            new
            {
                A = new Agency(),
                AT = new AgencyType()
            });
    }
}
