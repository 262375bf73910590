/*
 * Maps one agency to the Agency SQLite table through SQLite.Net attributes, with a public constant
 * for each column name so that hand-written queries use the same names as the mapping. Setting
 * Name or City also fills a normalized copy, NormalizedName or NormalizedCity, and each copy is
 * stored and indexed next to the raw value for searching. Opening hours and meeting hours are kept
 * as four independent string slots per weekday, from Monday to Friday. Types, Distance and
 * SearchTag are marked [Ignore], so they exist only on the object and are never written to the
 * table.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;
using SeldeTo.Core.Geodata;

using NormeZo.Utils.Extensions.Strings;
using NormeZo.Normalization;
using SeldeTo.Core.Geodata.Extensions;

namespace prinevio.Sources.Services.Database.Models
{
    /// <summary>
    /// The table name comes from TABLE_NAME, so changing that constant changes the table that
    /// SQLite.Net reads and writes.
    /// </summary>
    [Table(TABLE_NAME)]
    public class Agency : IAgency, IGeoPositionned
    {
        /*
         * Constantes pour le nom des champs de la table, utilisées notamment pour la génération de requêtes.
         */
        public const string TABLE_NAME = "Agency";

        /// <summary>
        /// Each constant has to stay equal to the name in its [Column] attribute below, since it is
        /// the same constant passed there; SQL built from these strings then targets exactly the
        /// columns the mapping fills.
        /// </summary>
        public const string ID_COLUMN_NAME = "id";
        public const string NAME_COLUMN_NAME = "name";
        /// <summary>
        /// This column and the city one below hold derived values that the Name and City setters
        /// write, not values supplied separately by callers.
        /// </summary>
        public const string NORMALIZED_NAME_COLUMN_NAME = "normalized_name";
        public const string ADDRESS_COMPLEMENTARY_COLUMN_NAME = "addr_compl";
        public const string NUMERO_COLUMN_NAME = "addr_num";
        public const string STREET_COLUMN_NAME = "addr_street";
        public const string POST_CODE_COLUMN_NAME = "addr_postcode";
        public const string CITY_COLUMN_NAME = "addr_city";
        public const string NORMALIZED_CITY_COLUMN_NAME = "addr_city_normalized";

        /// <summary>
        /// There are four numbered slots per weekday and only Monday to Friday have columns, which
        /// gives 4 x 5 = 20 opening-hour columns; a weekend day has nowhere to be stored.
        /// </summary>
        public const string OPEN_HOUR_MONDAY_1_COLUMN_NAME = "open_hour_monday_1";
        public const string OPEN_HOUR_MONDAY_2_COLUMN_NAME = "open_hour_monday_2";
        public const string OPEN_HOUR_MONDAY_3_COLUMN_NAME = "open_hour_monday_3";
        public const string OPEN_HOUR_MONDAY_4_COLUMN_NAME = "open_hour_monday_4";
        public const string OPEN_HOUR_TUESDAY_1_COLUMN_NAME = "open_hour_tuesday_1";
        public const string OPEN_HOUR_TUESDAY_2_COLUMN_NAME = "open_hour_tuesday_2";
        public const string OPEN_HOUR_TUESDAY_3_COLUMN_NAME = "open_hour_tuesday_3";
        public const string OPEN_HOUR_TUESDAY_4_COLUMN_NAME = "open_hour_tuesday_4";

        public const string OPEN_HOUR_WEDNESDAY_1_COLUMN_NAME = "open_hour_wednesday_1";
        public const string OPEN_HOUR_WEDNESDAY_2_COLUMN_NAME = "open_hour_wednesday_2";
        public const string OPEN_HOUR_WEDNESDAY_3_COLUMN_NAME = "open_hour_wednesday_3";
        public const string OPEN_HOUR_WEDNESDAY_4_COLUMN_NAME = "open_hour_wednesday_4";
        public const string OPEN_HOUR_THURSDAY_1_COLUMN_NAME = "open_hour_thursday_1";
        public const string OPEN_HOUR_THURSDAY_2_COLUMN_NAME = "open_hour_thursday_2";
        public const string OPEN_HOUR_THURSDAY_3_COLUMN_NAME = "open_hour_thursday_3";
        public const string OPEN_HOUR_THURSDAY_4_COLUMN_NAME = "open_hour_thursday_4";

        public const string OPEN_HOUR_FRIDAY_1_COLUMN_NAME = "open_hour_friday_1";
        public const string OPEN_HOUR_FRIDAY_2_COLUMN_NAME = "open_hour_friday_2";
        public const string OPEN_HOUR_FRIDAY_3_COLUMN_NAME = "open_hour_friday_3";
        public const string OPEN_HOUR_FRIDAY_4_COLUMN_NAME = "open_hour_friday_4";

        /// <summary>
        /// Meeting hours repeat the same 4 x 5 layout, adding another 20 columns with the same
        /// naming pattern plus "meeting".
        /// </summary>
        public const string OPEN_MEETING_HOUR_MONDAY_1_COLUMN_NAME = "open_meeting_hour_monday_1";
        public const string OPEN_MEETING_HOUR_MONDAY_2_COLUMN_NAME = "open_meeting_hour_monday_2";
        public const string OPEN_MEETING_HOUR_MONDAY_3_COLUMN_NAME = "open_meeting_hour_monday_3";
        public const string OPEN_MEETING_HOUR_MONDAY_4_COLUMN_NAME = "open_meeting_hour_monday_4";
        public const string OPEN_MEETING_HOUR_TUESDAY_1_COLUMN_NAME = "open_meeting_hour_tuesday_1";
        public const string OPEN_MEETING_HOUR_TUESDAY_2_COLUMN_NAME = "open_meeting_hour_tuesday_2";
        public const string OPEN_MEETING_HOUR_TUESDAY_3_COLUMN_NAME = "open_meeting_hour_tuesday_3";
        public const string OPEN_MEETING_HOUR_TUESDAY_4_COLUMN_NAME = "open_meeting_hour_tuesday_4";

        public const string OPEN_MEETING_HOUR_WEDNESDAY_1_COLUMN_NAME = "open_meeting_hour_wednesday_1";
        public const string OPEN_MEETING_HOUR_WEDNESDAY_2_COLUMN_NAME = "open_meeting_hour_wednesday_2";
        public const string OPEN_MEETING_HOUR_WEDNESDAY_3_COLUMN_NAME = "open_meeting_hour_wednesday_3";
        public const string OPEN_MEETING_HOUR_WEDNESDAY_4_COLUMN_NAME = "open_meeting_hour_wednesday_4";
        public const string OPEN_MEETING_HOUR_THURSDAY_1_COLUMN_NAME = "open_meeting_hour_thursday_1";
        public const string OPEN_MEETING_HOUR_THURSDAY_2_COLUMN_NAME = "open_meeting_hour_thursday_2";
        public const string OPEN_MEETING_HOUR_THURSDAY_3_COLUMN_NAME = "open_meeting_hour_thursday_3";
        public const string OPEN_MEETING_HOUR_THURSDAY_4_COLUMN_NAME = "open_meeting_hour_thursday_4";

        public const string OPEN_MEETING_HOUR_FRIDAY_1_COLUMN_NAME = "open_meeting_hour_friday_1";
        public const string OPEN_MEETING_HOUR_FRIDAY_2_COLUMN_NAME = "open_meeting_hour_friday_2";
        public const string OPEN_MEETING_HOUR_FRIDAY_3_COLUMN_NAME = "open_meeting_hour_friday_3";
        public const string OPEN_MEETING_HOUR_FRIDAY_4_COLUMN_NAME = "open_meeting_hour_friday_4";

        /// <summary>
        /// The position is stored as two separate columns rather than as one combined value.
        /// </summary>
        public const string LATITUDE_COLUMN_NAME = "latitude";
        public const string LONGITUDE_COLUMN_NAME = "longitude";

        /// <summary>
        /// Backing fields are needed so that the Name and City setters can store the raw value and
        /// derive their normalized column in the same assignment.
        /// </summary>
        private string _name = null;
        private string _city = null;

        public Agency()
        {
            // -1 marks that no distance has been computed yet; a straight-line distance is never
            // negative, so the value cannot clash with a real result.
            Distance = -1;
        }

        #region Champs gérés dans la base
        /// <summary>
        /// The key is a string, and AgencyCity and AgencyType refer to an agency through a string
        /// agency_id column that holds this value.
        /// </summary>
        [PrimaryKey]
        [Column(ID_COLUMN_NAME)]
        public string Id { get; set; }

        /// <summary>
        /// Types are not a column of this table: they live as AgencyType rows keyed by agency id.
        /// The list stays null unless some code assigns it, because the constructor does not set
        /// it.
        /// </summary>
        [Ignore]
        public List<AgencyType> Types { get; set; }

        /// <summary>
        /// Both the raw name and its normalized form are indexed, so lookups on either column can
        /// avoid scanning the table.
        /// </summary>
        [Column(NAME_COLUMN_NAME)]
        [Indexed]
        public string Name
        {
            get 
            {
                return _name; 
            }
            set 
            {
                // The raw value is stored before it is normalized. Setting null throws a
                // NullReferenceException at ToLowerInvariant, so Name must always receive a
                // non-null string.
                _name = value;
                // The steps run in this order, and Trim comes last so it removes any spaces left
                // at the ends by the earlier steps. For example, "Agence Nord" first becomes
                // "agence nord", then passes through the diacritic and special-character steps
                // before trimming.
                NormalizedName = _name.ToLowerInvariant().NormalizeWithoutDiacritics().RemoveAnySpecialCharacters().Trim();
            }
        }

        /// <summary>
        /// The 255 length limit applies only to the normalized column; the raw name column declares
        /// no length.
        /// </summary>
        [MaxLength(255)]
        [Column(NORMALIZED_NAME_COLUMN_NAME)]
        [Indexed]
        public string NormalizedName { get; set; }

        [Column(ADDRESS_COMPLEMENTARY_COLUMN_NAME)]
        public string AddressComplementary { get; set; }

        [Column(NUMERO_COLUMN_NAME)]
        public string Numero { get; set; }

        [Column(STREET_COLUMN_NAME)]
        public string Street { get; set; }

        [Column(POST_CODE_COLUMN_NAME)]
        public string PostCode { get; set; }

        /// <summary>
        /// City is indexed in raw form as well, next to its normalized column below.
        /// </summary>
        [Column(CITY_COLUMN_NAME)]
        [Indexed]
        public string City
        {
            get
            {
                return _city;
            }
            set
            {
                // The raw city is kept unchanged, and only NormalizedCity receives the transformed
                // text.
                _city = value;
                // City uses NormalizeForPlaceSearch, not the lower-case, diacritic and
                // special-character chain used for Name. The same text can therefore come out
                // differently in the two normalized columns, and city searches must be normalized
                // the same way to match.
                NormalizedCity = _city.NormalizeForPlaceSearch();
            }
        }

        /// <summary>
        /// This column is written only through the City setter in this class, so it stays in step
        /// with City as long as callers set City rather than this property.
        /// </summary>
        [Column(NORMALIZED_CITY_COLUMN_NAME)]
        [Indexed]
        public string NormalizedCity { get; set; }

        /// <summary>
        /// Slots hold free strings, and nothing in this class checks their format or that slots are
        /// filled in order.
        /// </summary>
        [Column(OPEN_HOUR_MONDAY_1_COLUMN_NAME)]
        public string OpenHourMonday1 { get; set; }

        [Column(OPEN_HOUR_MONDAY_2_COLUMN_NAME)]
        public string OpenHourMonday2 { get; set; }

        [Column(OPEN_HOUR_MONDAY_3_COLUMN_NAME)]
        public string OpenHourMonday3 { get; set; }

        [Column(OPEN_HOUR_MONDAY_4_COLUMN_NAME)]
        public string OpenHourMonday4 { get; set; }

        [Column(OPEN_HOUR_TUESDAY_1_COLUMN_NAME)]
        public string OpenHourTuesday1 { get; set; }

        [Column(OPEN_HOUR_TUESDAY_2_COLUMN_NAME)]
        public string OpenHourTuesday2 { get; set; }

        [Column(OPEN_HOUR_TUESDAY_3_COLUMN_NAME)]
        public string OpenHourTuesday3 { get; set; }

        [Column(OPEN_HOUR_TUESDAY_4_COLUMN_NAME)]
        public string OpenHourTuesday4 { get; set; }

        [Column(OPEN_HOUR_WEDNESDAY_1_COLUMN_NAME)]
        public string OpenHourWednesday1 { get; set; }

        [Column(OPEN_HOUR_WEDNESDAY_2_COLUMN_NAME)]
        public string OpenHourWednesday2 { get; set; }

        [Column(OPEN_HOUR_WEDNESDAY_3_COLUMN_NAME)]
        public string OpenHourWednesday3 { get; set; }

        [Column(OPEN_HOUR_WEDNESDAY_4_COLUMN_NAME)]
        public string OpenHourWednesday4 { get; set; }

        [Column(OPEN_HOUR_THURSDAY_1_COLUMN_NAME)]
        public string OpenHourThursday1 { get; set; }

        [Column(OPEN_HOUR_THURSDAY_2_COLUMN_NAME)]
        public string OpenHourThursday2 { get; set; }

        [Column(OPEN_HOUR_THURSDAY_3_COLUMN_NAME)]
        public string OpenHourThursday3 { get; set; }

        [Column(OPEN_HOUR_THURSDAY_4_COLUMN_NAME)]
        public string OpenHourThursday4 { get; set; }

        [Column(OPEN_HOUR_FRIDAY_1_COLUMN_NAME)]
        public string OpenHourFriday1 { get; set; }

        [Column(OPEN_HOUR_FRIDAY_2_COLUMN_NAME)]
        public string OpenHourFriday2 { get; set; }

        [Column(OPEN_HOUR_FRIDAY_3_COLUMN_NAME)]
        public string OpenHourFriday3 { get; set; }

        [Column(OPEN_HOUR_FRIDAY_4_COLUMN_NAME)]
        public string OpenHourFriday4 { get; set; }

        /// <summary>
        /// Meeting-hour slots are independent of the opening-hour slots of the same day: no rule
        /// here links the two.
        /// </summary>
        [Column(OPEN_MEETING_HOUR_MONDAY_1_COLUMN_NAME)]
        public string OpenMeetingHourMonday1 { get; set; }

        [Column(OPEN_MEETING_HOUR_MONDAY_2_COLUMN_NAME)]
        public string OpenMeetingHourMonday2 { get; set; }

        [Column(OPEN_MEETING_HOUR_MONDAY_3_COLUMN_NAME)]
        public string OpenMeetingHourMonday3 { get; set; }

        [Column(OPEN_MEETING_HOUR_MONDAY_4_COLUMN_NAME)]
        public string OpenMeetingHourMonday4 { get; set; }

        [Column(OPEN_MEETING_HOUR_TUESDAY_1_COLUMN_NAME)]
        public string OpenMeetingHourTuesday1 { get; set; }

        [Column(OPEN_MEETING_HOUR_TUESDAY_2_COLUMN_NAME)]
        public string OpenMeetingHourTuesday2 { get; set; }

        [Column(OPEN_MEETING_HOUR_TUESDAY_3_COLUMN_NAME)]
        public string OpenMeetingHourTuesday3 { get; set; }

        [Column(OPEN_MEETING_HOUR_TUESDAY_4_COLUMN_NAME)]
        public string OpenMeetingHourTuesday4 { get; set; }

        [Column(OPEN_MEETING_HOUR_WEDNESDAY_1_COLUMN_NAME)]
        public string OpenMeetingHourWednesday1 { get; set; }

        [Column(OPEN_MEETING_HOUR_WEDNESDAY_2_COLUMN_NAME)]
        public string OpenMeetingHourWednesday2 { get; set; }

        [Column(OPEN_MEETING_HOUR_WEDNESDAY_3_COLUMN_NAME)]
        public string OpenMeetingHourWednesday3 { get; set; }

        [Column(OPEN_MEETING_HOUR_WEDNESDAY_4_COLUMN_NAME)]
        public string OpenMeetingHourWednesday4 { get; set; }

        [Column(OPEN_MEETING_HOUR_THURSDAY_1_COLUMN_NAME)]
        public string OpenMeetingHourThursday1 { get; set; }

        [Column(OPEN_MEETING_HOUR_THURSDAY_2_COLUMN_NAME)]
        public string OpenMeetingHourThursday2 { get; set; }

        [Column(OPEN_MEETING_HOUR_THURSDAY_3_COLUMN_NAME)]
        public string OpenMeetingHourThursday3 { get; set; }

        [Column(OPEN_MEETING_HOUR_THURSDAY_4_COLUMN_NAME)]
        public string OpenMeetingHourThursday4 { get; set; }

        [Column(OPEN_MEETING_HOUR_FRIDAY_1_COLUMN_NAME)]
        public string OpenMeetingHourFriday1 { get; set; }

        [Column(OPEN_MEETING_HOUR_FRIDAY_2_COLUMN_NAME)]
        public string OpenMeetingHourFriday2 { get; set; }

        [Column(OPEN_MEETING_HOUR_FRIDAY_3_COLUMN_NAME)]
        public string OpenMeetingHourFriday3 { get; set; }

        [Column(OPEN_MEETING_HOUR_FRIDAY_4_COLUMN_NAME)]
        public string OpenMeetingHourFriday4 { get; set; }

        #endregion

        /// <summary>
        /// Geoloc de l'agence.
        /// </summary>
        [Column(LATITUDE_COLUMN_NAME)]
        public double Latitude{get;set;}

        /// <summary>
        /// Longitude is stored next to Latitude, and a newly constructed Agency has 0.0 in both
        /// until they are set.
        /// </summary>
        [Column(LONGITUDE_COLUMN_NAME)]
        public double Longitude { get; set; }

        /// <summary>
        /// Distance à vol d'oiseau de l'agence par rapport à la position courante.
        /// </summary>
        [Ignore]
        public double Distance{ get; set;}

        /// <summary>
        /// Cette propriété permet de savoir si cette agence apparaît sur la première page des résultats retour WS qui sont pondérés par ce tag.
        /// </summary>
        /// <value>The search tag.</value>
        [Ignore]
        public SearchTag SearchTag { get; set; }

    }

}
