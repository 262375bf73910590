using System;
using SQLite.Net.Attributes;

namespace prinevio.Sources.Services.Database.Models
{
    /// <summary>
    /// One row per type of an agency; an agency may have several rows.
    /// </summary>
    [Table(TABLE_NAME)]
    public class AgencyType
    {

        /*
         * Constantes pour le nom des champs de la table, utilisées notamment pour la génération de requêtes.
         */
        public const string TABLE_NAME = "AgencyType";

        /// <summary>
        /// Column names used when generating queries; they must match the Column attributes below.
        /// </summary>
        public const string COL_ID = "id";
        public const string COL_ID_AGENCY = "agency_id";
        public const string COL_TYPE = "type";

        #region Champs gérés dans la base
        [Column(COL_ID)]
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Indexed because types are looked up by agency.
        /// </summary>
        [Column(COL_ID_AGENCY)]
        [Indexed]
        public string AgencyId { get; set; }

        [Column(COL_TYPE)]
        public string Type { get; set; }

        #endregion

        public AgencyType()
        {
        }

    }


}
