/*
 * Maps one row of the city table through SQLite.Net attributes. Each row holds a code, a display
 * name and a search form of that name, which the Name setter keeps in step. The COL_ constants
 * repeat the column names. Equals, GetHashCode and ToString all include Id, so a city not yet
 * inserted (Id 0) never equals its stored copy.
 */
using SQLite.Net.Attributes;

using SeldeTo.Core.Geodata.Extensions;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Enums;


namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl
{
    [Table("city")]                
    public class City : IGeographicalData
    {
        public const string TABLE_NAME = "city";
        public const string COL_ID = "id";
        public const string COL_NAME = "name";
        public const string COL_NORMALIZED_NAME = "normalized_name";
        public const string COL_CODE = "code_insee";

        public City() { }

        /// <summary>
        /// Setting Name here also fills NormalizedName through the Name setter.
        /// </summary>
        public City(string code, string name)
        {
            Code = code;
            Name = name;
        }

        [PrimaryKey]
        [AutoIncrement]
        [Column(COL_ID)]
        public int Id { get; set; }

        /// <summary>
        /// Type of geographical data
        /// </summary>
        public GeographicTypeEnum Type { get { return GeographicTypeEnum.CITY; } }

        /// <summary>
        /// Unique means the database rejects a second insert with the same code.
        /// </summary>
        [MaxLength(6)]
        [Unique]
        [Column(COL_CODE)]
        public string Code { get; set; }

        private string _name;
        [MaxLength(255)]
        [Indexed]
        [Column(COL_NAME)]
        public string Name {
            get { return _name; }
            // Every assignment recomputes NormalizedName from the new value, so a NormalizedName
            // assigned directly lasts only until Name is set again.
            set {
                _name = value;
                NormalizedName = _name.NormalizeForPlaceSearch();
            }
        }

        [MaxLength(255)]
        [Indexed]
        [Column(COL_NORMALIZED_NAME)]
        public string NormalizedName { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is City)
            {
                City c = obj as City;
                return c.Id == Id
                && string.Equals(c.Code, Code)
                && string.Equals(c.Name, Name);
            }

            return false;
        }

        /// <summary>
        /// Combines Id, Code and Name, the same fields Equals compares, so cities that are Equals
        /// hash alike in a dictionary or set.
        /// </summary>
        public override int GetHashCode(){
            unchecked
            {
                // Example: Id 2 with Code and Name null gives 2*31 = 62, then 62*31 = 1922.
                // Unchecked lets large values wrap instead of throwing.
                int hash = Id;
                hash = hash * 31 + (Code != null ? Code.GetHashCode() : 0);
                hash = hash * 31 + (Name != null ? Name.GetHashCode() : 0);
                return hash;
            }
        }

        public override string ToString()
        {
            return string.Format(("[City: Id={0}, Code={1}, Name={2}, NormalizedName={3}]"), Id, Code, Name, NormalizedName);
        }
    }
}
