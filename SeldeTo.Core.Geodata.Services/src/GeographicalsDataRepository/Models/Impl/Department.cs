/*
 * Maps one row of the department table, holding a code, a postcode, a display name and its search
 * form, and builds a display label from them. Unlike the other models it has no constructor that
 * takes values, so rows are filled through the property setters. Equality and hashing use Id,
 * Code, Postcode and Name but not NormalizedName.
 */
using System.Linq;

using SQLite.Net.Attributes;

using SeldeTo.Core.Geodata.Extensions;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Enums;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl
{
	[Table("department")]                
	public class Department : IGeographicalData
	{
        /// <summary>
        /// These constants hold the same names as the literals in the Column attributes below, so a
        /// column rename must change both.
        /// </summary>
        public const string TABLE_NAME = "department";
        public const string COL_ID = "id";
        public const string COL_CODE = "code";
        public const string COL_POSTCODE = "postcode";
        public const string COL_NAME = "name";
        public const string COL_NORMALIZED_NAME = "normalized_name";

		public Department() { }

        [PrimaryKey]
        [Column("id")]
        [AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Type de données s'il s'agit de data géographique
        /// </summary>
        public GeographicTypeEnum Type { get { return GeographicTypeEnum.DEPARTMENT; } }

        [MaxLength(3)]
        [Unique]
        [Column("code")]
        public string Code { get; set; }

        [MaxLength(3)]
        [Indexed]
        [Column("postcode")]
        public string Postcode { get; set; }

        private string _name;
        [MaxLength(255)]
        [Indexed]
        [Column("name")]
        public string Name {
            get { return _name; } 
            set {
                _name = value;
                // Each Name assignment recomputes NormalizedName, so a value set directly on
                // NormalizedName only lasts until Name changes.
                NormalizedName = _name.NormalizeForPlaceSearch();
            }
        }

        [MaxLength(255)]
        [Indexed]
        [Column("normalized_name")]
        public string NormalizedName { get; set; }

        /// <summary>
        /// Cache for ToString. Once filled it is never reset, so later changes to Code, Postcode or
        /// Name do not show in the label.
        /// </summary>
        private string _label = null;

        /// <summary>
        /// Code, Postcode and Name are compared with string.Equals, so null values compare
        /// without throwing.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as Department;
            if (item == null)
                return false;

            return Id.Equals(item.Id) 
                && string.Equals(Code, item.Code)
                && string.Equals(Postcode, item.Postcode)
                && string.Equals(Name, item.Name);
        }

        /// <summary>
        /// Hash built from the same fields that Equals compares.
        /// </summary>
        public override int GetHashCode(){
            unchecked
            {
                // Example: Id 1 with Code, Postcode and Name all null gives 31, then 961, then
                // 29791.
                int hash = Id;
                hash = hash * 31 + (Code == null ? 0 : Code.GetHashCode());
                hash = hash * 31 + (Postcode == null ? 0 : Postcode.GetHashCode());
                hash = hash * 31 + (Name == null ? 0 : Name.GetHashCode());
                return hash;
            }
        }

        /// <summary>
        /// Overrides ToString method of base object
        /// </summary>
		public override string ToString() 
		{
            if (_label == null)
            {
                string[] tmp = { Code, this.Postcode, Name };
                // Blank or null parts are skipped: Code "A", Postcode "" and Name "Sample" give "A
                // - Sample", and three blank parts give an empty string.
                _label = string.Join(" - ", tmp.Where(item => !string.IsNullOrWhiteSpace(item)));
            }

            return _label;
		}
	}
}
