/*
 * Maps one row of the postcode table, holding a single code of at most five characters. Unlike the
 * city and department codes, this column is only indexed and not unique. The same code can
 * therefore sit in several rows, and because Equals includes Id, those rows are not equal to each
 * other.
 */
using SQLite.Net.Attributes;

using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Enums;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl
{
    [Table("postcode")]                
    public class Postcode
    {
        public const string TABLE_NAME = "postcode";
        public const string COL_ID = "id";
        public const string COL_CODE = "code";    

        public Postcode() { }

        /// <summary>
        /// Only Code is set here; Id stays 0 until the row is inserted and the database assigns
        /// one.
        /// </summary>
        public Postcode(string code)
        {
            Code = code;
        }

        [PrimaryKey]
        [AutoIncrement]
        [Column(COL_ID)]
        public int Id { get; set; }

        /// <summary>
        /// Type de données s'il s'agit de data géographique
        /// </summary>
        public GeographicTypeEnum Type { get { return GeographicTypeEnum.POSTCODE; } }

        [MaxLength(5)]
        [Indexed]
        [Column(COL_CODE)]
        public string Code { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is Postcode)
            {
                Postcode cp = obj as Postcode;
                return cp.Id == Id
                && string.Equals(cp.Code, Code);
            }

            return false;
        }

        /// <summary>
        /// Hash built from Id and Code, so equal postcodes hash alike in hashed collections.
        /// </summary>
        public override int GetHashCode(){
            unchecked
            {
                // Example: Id 3 with a null Code gives 3*397 = 1191, and 1191 XOR 0 = 1191.
                return (Id * 397) ^ (Code != null ? Code.GetHashCode() : 0);
            }
        }

        public override string ToString()
        {
            return string.Format(("[Postcode: Id={0}, Code={1}]"), Id, Code);
        }
    }
}
