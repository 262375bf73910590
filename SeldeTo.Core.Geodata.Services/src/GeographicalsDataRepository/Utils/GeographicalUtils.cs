using System;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models;

namespace SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Utils
{
    public static class GeographicalUtils
    {
        /// <summary>
        /// Gets the region name, or the department name for an overseas department.
        /// </summary>
        /// <returns>The region or dom tom department name.</returns>
        /// <param name="departmentCode">Department code.</param>
        /// <param name="departmentName">Department name.</param>
        public static string GetRegionOrDomTomDepartmentName(string regionName, string departmentCode, string departmentName)
        {
            // A null region name returns empty before the department code is checked; an empty
            // region name passes through and may still be replaced by the department name.
            string regionLabel = String.Empty;

            // Return regionName null or empty
            if (regionName == null)
                return String.Empty ;
                
            // Default value is Region Name
            regionLabel = regionName;

            // For specific departement Dom tom use departement name
            if (IsDomTomDepartment(departmentCode))
            {
                // For codes beginning with 97 or 98, the department name replaces the region name,
                // e.g. code "974" returns departmentName.
                regionLabel = departmentName;
            }

            return regionLabel;
        }

        /// <summary>
        /// Determines whether is dom tom department the specified departmentCode.
        /// </summary>
        /// <returns><c>true</c> if is dom tom department the specified departmentCode; otherwise, <c>false</c>.</returns>
        /// <param name="departmentCode">Department code.</param>
        private static bool IsDomTomDepartment(string departmentCode)
        {
            // A null departmentCode throws; only the prefix is checked, so "9" or "" give false.
            return departmentCode.StartsWith("97") || departmentCode.StartsWith("98");
        }

        /// <summary>
        /// Determines whether is corsica postal code the specified postalCode.
        /// </summary>
        /// <returns><c>true</c> if is corsica postal code the specified postalCode; otherwise, <c>false</c>.</returns>
        /// <param name="postalCode">Postal code.</param>
        public static bool IsCorsicaPostalCode(string postalCode)
        {
            // Only the first two characters count, so any code starting with 20 matches; a null
            // postal code throws.
            return postalCode.StartsWith("20");
        }
     }
}
