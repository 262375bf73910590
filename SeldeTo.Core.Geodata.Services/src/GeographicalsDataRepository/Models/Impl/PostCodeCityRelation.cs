/*
 * Maps one row of the postcode_city link table, which ties a postcode row to a city row by their
 * Ids. This lets one postcode reach several cities and one city several postcodes. Both Id columns
 * are indexed, but the pair is not unique, and Equals also compares the row Id, so two rows
 * holding the same pair are unequal.
 */
using SQLite.Net.Attributes;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl
{
    [Table("postcode_city")]        
    public class PostcodeCityRelation : IRelationData
    {
        public const string TABLE_NAME = "postcode_city";
        public const string COL_ID = "id";
        public const string COL_POSTCODE_ID = "id_postcode"; 
        public const string COL_CITY_ID = "id_city"; 

        public PostcodeCityRelation() { }

        /// <summary>
        /// The postcode Id comes first and the city Id second; both are ints, so swapped arguments
        /// compile silently.
        /// </summary>
        public PostcodeCityRelation(int postcodeId, int cityId)
        {
            PostcodeId = postcodeId;
            CityId = cityId;
        }

        [PrimaryKey]
        [AutoIncrement]
        [Column(COL_ID)]
        public int Id { get; set; }

        [Indexed]
        [Column(COL_POSTCODE_ID)]
        public int PostcodeId { get; set; }

        [Indexed]
        [Column(COL_CITY_ID)]
        public int CityId { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is PostcodeCityRelation)
            {
                PostcodeCityRelation pc = obj as PostcodeCityRelation;
                return pc.Id == Id
                    && object.Equals(pc.CityId, CityId)
                    && object.Equals(pc.PostcodeId, PostcodeId);
            }

            return false;
        }

        /// <summary>
        /// Hash built from the same fields as Equals, so equal links hash alike in hashed collections.
        /// </summary>
        public override int GetHashCode(){
            unchecked
            {
                // Example: Id 1, CityId 2 and PostcodeId 3 give 528, then 16370, then 507473.
                int hash = 17;
                hash = hash * 31 + Id;
                hash = hash * 31 + CityId;
                hash = hash * 31 + PostcodeId;
                return hash;
            }
        }

        public override string ToString()
        {
            return string.Format(("[PostcodeCityRelation: Id={0}, PostcodeId={1}, CityId={2}]"), Id, PostcodeId, CityId);
        }
    }
}
