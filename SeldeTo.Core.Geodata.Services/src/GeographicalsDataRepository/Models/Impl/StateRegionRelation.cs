/*
 * Maps one row of the state_region link table, which pairs a state Id with a region Id. Both
 * columns are indexed for lookups from either side. No unique constraint covers the pair, and
 * Equals and GetHashCode include the row Id, so two rows holding the same pair are unequal.
 */
using SQLite.Net.Attributes;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl
{
    [Table("state_region")]        
    public class StateRegionRelation : IRelationData
    {
        public const string TABLE_NAME = "state_region";
        public const string COL_ID = "id";
        public const string COL_ID_STATE = "id_state"; 
        public const string COL_ID_REGION = "id_region"; 

        public StateRegionRelation() { }

        /// <summary>
        /// The state Id comes first and the region Id second; both are ints, so swapped arguments
        /// compile unnoticed.
        /// </summary>
        public StateRegionRelation(int stateId, int regionId)
        {
            StateId = stateId;
            RegionId = regionId;
        }

        [PrimaryKey]
        [AutoIncrement]
        [Column(COL_ID)]
        public int Id { get; set; }

        [Indexed]
        [Column(COL_ID_STATE)]
        public int StateId { get; set; }

        [Indexed]
        [Column(COL_ID_REGION)]
        public int RegionId { get; set; }

        /// <summary>
        /// The is test is false for null, so Equals(null) returns false. object.Equals on the int
        /// Ids compares their values.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is StateRegionRelation)
            {
                StateRegionRelation sr = obj as StateRegionRelation;
                return sr.Id == Id
                    && object.Equals(sr.StateId, StateId)
                    && object.Equals(sr.RegionId, RegionId);
            }

            return false;
        }

        /// <summary>
        /// Hash built from the same fields as Equals, so equal links hash alike in hashed collections.
        /// </summary>
        public override int GetHashCode(){
            unchecked
            {
                // Example: Id 1, StateId 2 and RegionId 3 give 528, then 16370, then 507473.
                int hash = 17;
                hash = hash * 31 + Id;
                hash = hash * 31 + StateId;
                hash = hash * 31 + RegionId;
                return hash;
            }
        }

        public override string ToString()
        {
            return string.Format(("[StateRegionRelation: Id={0}, StateId={1}, RegionId={2}]"), Id, StateId, RegionId);
        }
    }
}
