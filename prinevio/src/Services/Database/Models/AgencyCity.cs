using SQLite.Net.Attributes;

namespace prinevio.Sources.Services.Database.Models
{
    /// <summary>
    /// Link table between an agency and a city, so one agency can be tied to several cities.
    /// </summary>
    [Table(TABLE_NAME)]
    public class AgencyCity
    {

        /*
         * Constantes pour le nom des champs de la table, utilisées notamment pour la génération de requêtes.
         */
        public const string TABLE_NAME = "AgencyCity";

        /// <summary>
        /// Column names used when generating queries; they must match the Column attributes below.
        /// </summary>
        public const string COL_AGENCY_ID = "agency_id";
        public const string COL_CITY_ID = "city_id";

        #region Champs gérés dans la base

        /// <summary>
        /// L'id d'une entrée dans cette table : auto incrément.
        /// </summary>
        /// <value>The identifier.</value>
        [Column("id")]
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// L'id de l'agence.
        /// </summary>
        [Column("agency_id")]
        public string AgencyId { get; set; }

        /// <summary>
        /// L'id de la ville correspondante.
        /// </summary>
        [Column("city_id")]
        public int CityId { get; set; }

        #endregion

        public AgencyCity()
        {
        }

        /// <summary>
        /// Id is left at 0 so that the insert assigns it.
        /// </summary>
        public AgencyCity(string agencyId, int cityId)
        {
            this.AgencyId = agencyId;
            this.CityId = cityId;
        }

    }


}
