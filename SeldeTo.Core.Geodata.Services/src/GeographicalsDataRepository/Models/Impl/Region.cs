/*
 * Maps one row of the region table, with a unique code of up to three characters and a display
 * name. The Name setter keeps the name's search form in step. ToString builds a cached "Code -
 * Name" label, and equality and hashing use Id, Code and Name. System.Linq supplies the Where
 * filter used in ToString.
 */
using System.Linq;

using SQLite.Net.Attributes;

using SeldeTo.Core.Geodata.Extensions;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Enums;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl
{
    [Table("region")]                
    public class Region : IGeographicalData
    {
        public const string TABLE_NAME = "region";
        public const string COL_ID = "id";
        public const string COL_CODE = "code";
        public const string COL_NAME = "name";
        public const string COL_NORMALIZED_NAME = "normalized_name";

        public Region() { }

        /// <summary>
        /// Assigning Name here also sets NormalizedName through the setter.
        /// </summary>
        public Region(string code, string name)
        {
            Code = code;
            Name = name;
        }

        [PrimaryKey]
        [AutoIncrement]
        [Column(COL_ID)]
        public int Id { get; set; }

        /// <summary>
        /// Type de données s'il s'agit de data géographique
        /// </summary>
        public GeographicTypeEnum Type { get { return GeographicTypeEnum.REGION; } }

        [MaxLength(3)]
        [Unique]
        [Column(COL_CODE)]
        public string Code { get; set; }

        private string _name;
        [MaxLength(255)]
        [Indexed]
        [Column(COL_NAME)]
        public string Name {
            get { return _name; }
            set {
                _name = value;
                // Recomputed on every Name assignment, so a NormalizedName set directly is
                // replaced the next time Name changes.
                NormalizedName = _name.NormalizeForPlaceSearch();
            }
        }

        [MaxLength(255)]
        [Indexed]
        [Column(COL_NORMALIZED_NAME)]
        public string NormalizedName { get; set; }

        /// <summary>
        /// Filled on the first ToString call and never cleared, so the label keeps the Code and
        /// Name present at that moment.
        /// </summary>
        private string _label = null;

        /// <summary>
        /// Code and Name are compared with the static string.Equals, so a null Code or Name
        /// compares without throwing.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as Region;
            if (item == null)
                return false;

            return Id.Equals(item.Id) 
                && string.Equals(Code, item.Code)
                && string.Equals(Name, item.Name);
        }

        /// <summary>
        /// Hash built from the same fields as Equals, so equal regions hash alike.
        /// </summary>
        public override int GetHashCode(){
            unchecked
            {
                // For an int, GetHashCode returns the value itself, so Id 5 with a null Code and
                // Name gives 155, then 4805.
                int hash = Id.GetHashCode();
                hash = hash * 31 + (Code != null ? Code.GetHashCode() : 0);
                hash = hash * 31 + (Name != null ? Name.GetHashCode() : 0);
                return hash;
            }
        }

        public override string ToString()
        {
            if (_label == null)
            {
                string[] tmp = { Code, Name };
                // Null or whitespace parts are dropped, so Code "X" with a null Name gives "X"
                // with no separator.
                _label = string.Join(" - ", tmp.Where(item => !string.IsNullOrWhiteSpace(item)));
            }

            return _label;
        }
    }
}
