/*
 * Maps one row of the city_department link table, which pairs a department Id with a city Id. Both
 * columns are indexed for lookups from either side. The pair has no unique constraint, and Equals
 * and GetHashCode include the row Id, so two rows that link the same city and department are still
 * unequal.
 */
using SQLite.Net.Attributes;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl
{
    [Table("city_department")]        
    public class CityDepartmentRelation : IRelationData
    {
        public const string TABLE_NAME = "city_department";
        public const string COL_ID = "id";
        public const string COL_ID_DEPARTMENT = "id_department"; 
        public const string COL_ID_CITY = "id_city"; 

        public CityDepartmentRelation() { }

        /// <summary>
        /// The department Id comes first and the city Id second; both are ints, so swapped
        /// arguments compile without warning.
        /// </summary>
        public CityDepartmentRelation(int departmentId, int cityId)
        {
            DepartmentId = departmentId;
            CityId = cityId;
        }

        [PrimaryKey]
        [AutoIncrement]
        [Column(COL_ID)]
        public int Id { get; set; }

        [Indexed]
        [Column(COL_ID_DEPARTMENT)]
        public int DepartmentId { get; set; }

        [Indexed]
        [Column(COL_ID_CITY)]
        public int CityId { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is CityDepartmentRelation)
            {
                CityDepartmentRelation cd = obj as CityDepartmentRelation;
                return cd.Id == Id
                    && object.Equals(cd.CityId, CityId)
                    && object.Equals(cd.DepartmentId, DepartmentId);
            }

            return false;
        }

        /// <summary>
        /// Hash built from the same fields as Equals, so equal links hash alike in hashed collections.
        /// </summary>
        public override int GetHashCode(){
            unchecked
            {
                // Example: Id 1, CityId 2 and DepartmentId 3 give 17*31+1 = 528, then 528*31+2 =
                // 16370, then 16370*31+3 = 507473.
                int hash = 17;
                hash = hash * 31 + Id;
                hash = hash * 31 + CityId;
                hash = hash * 31 + DepartmentId;
                return hash;
            }
        }

        public override string ToString()
        {
            return string.Format(("[CityDepartmentRelation: Id={0}, CityId={1}, DepartmentId={2}]"), Id, CityId, DepartmentId);
        }
    }
}
