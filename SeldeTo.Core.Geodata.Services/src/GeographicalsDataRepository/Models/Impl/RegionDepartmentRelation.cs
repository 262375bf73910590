/*
 * Maps one row of the region_department link table, which pairs a region Id with a department Id;
 * both columns are indexed. The pair has no unique constraint, and Equals and GetHashCode include
 * the row Id, so two rows with the same pair differ. ToString returns a cached label of the two
 * Ids, built with the Select that System.Linq supplies.
 */
using System.Linq;

using SQLite.Net.Attributes;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl
{
    [Table("region_department")]        
    public class RegionDepartmentRelation : IRelationData
    {
        public const string TABLE_NAME = "region_department";
        public const string COL_ID = "id";
        public const string COL_ID_DEPARTMENT = "id_department"; 
        public const string COL_ID_REGION = "id_region"; 

        public RegionDepartmentRelation() { }

        /// <summary>
        /// The region Id comes first and the department Id second; both are ints, so swapping them
        /// compiles silently.
        /// </summary>
        public RegionDepartmentRelation(int regionId, int departmentId)
        {
            RegionId = regionId;
            DepartmentId = departmentId;
        }

        [PrimaryKey]
        [AutoIncrement]
        [Column(COL_ID)]
        public int Id { get; set; }

        [Indexed]
        [Column(COL_ID_REGION)]
        public int RegionId { get; set; }

        [Indexed]
        [Column(COL_ID_DEPARTMENT)]
        public int DepartmentId { get; set; }

        /// <summary>
        /// Cache for ToString, built on the first call and not reset if RegionId or DepartmentId
        /// change later.
        /// </summary>
        private string _label;
        public override bool Equals(object obj)
        {
            var item = obj as RegionDepartmentRelation;
            if (item == null)
                return false;

            return Id.Equals(item.Id) 
                && RegionId.Equals(item.RegionId) 
                && DepartmentId.Equals(item.DepartmentId);
        }

        /// <summary>
        /// Hash built from the same fields as Equals, so equal links hash alike in hashed collections.
        /// </summary>
        public override int GetHashCode(){
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + Id;
                hash = hash * 31 + RegionId;
                hash = hash * 31 + DepartmentId;
                return hash;
            }
        }

        public override string ToString()
        {
            if (_label == null)
            {
                int[] tmp = { RegionId, DepartmentId };
                // Example: RegionId 4 and DepartmentId 12 give "4 - 12".
                _label = string.Join(" - ", tmp.Select(item => item));
            }

            return _label;
        }
    }
}
