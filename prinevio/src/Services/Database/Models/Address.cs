/*
 * Holds a city's address parts as read by the address-by-city query, whose column aliases equal
 * these constants.
 */
using SQLite.Net.Attributes;

namespace prinevio.Sources.Services.Database.Models
{
    public class Address
    {
        public const string CITY_COLUMN_NAME = "city";
        public const string DEPARTMENT_COLUMN_NAME = "dept";
        public const string DEPARTMENT_CODE_COLUMN_NAME = "deptcode";
        public const string REGION_COLUMN_NAME = "region";
        public const string POSTCODE_COLUMN_NAME = "postcode";

        public Address()
        {
        }

        [Column(CITY_COLUMN_NAME)]
        public string City { get; set; }

        [Column(DEPARTMENT_COLUMN_NAME)]
        public string Department { get; set; }

        [Column(DEPARTMENT_CODE_COLUMN_NAME)]
        public string DepartmentCode { get; set; }

        [Column(REGION_COLUMN_NAME)]
        public string Region { get; set; }

        [Column(POSTCODE_COLUMN_NAME)]
        public string Postcode { get; set; }

        public bool IsInMetropolitanFrance()
        {
            // Department codes shorter than three characters count as metropolitan: "75" gives
            // true, and any three-character code gives false. A null DepartmentCode throws here.
            return DepartmentCode.Length < 3;
        }
    }
}
