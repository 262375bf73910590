/*
 * Contract for reading geographical reference data: the department list, the region of a postal
 * code, and two lists of strings.
 */
using System.Collections.Generic;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;

namespace SeldeTo.Core.Geodata.Services.GeographicalsData
{
    public interface IGeographicalDataService
    {
        IList<Department> GetDepartmentsList();

        string GetRegionFromPostalCode(string postalCode);

        List<string> GetSpecificRegions();

        List<string> GetSupportedCountries();
    }
}
