using System.Collections.Generic;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository;
using SeldeTo.Core.Geodata.Services.GeographicalsDataRepository.Models.Impl;

namespace SeldeTo.Core.Geodata.Services.GeographicalsData
{
    public class GeographicalDataService : IGeographicalDataService
    {
        #region Properties
        /// <summary>
        /// The repository touch by geographical service
        /// </summary>
        private readonly IGeographicalDataRepository _geographicalDataRepository;

        /// <summary>
        /// The departments list displayed in department step
        /// </summary>
        private List<Department> _departmentsList;
        #endregion
        #region Constructor
        public GeographicalDataService(IGeographicalDataRepository geographicalDataRepository)
        {
            _geographicalDataRepository = geographicalDataRepository;
            // Departments are loaded once at construction; later repository changes are not seen
            // by this instance.
            Init();
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Init geographic data list service
        /// </summary>
        private void Init()
        {
            // Copied into a new list so the held data does not depend on the sequence the
            // repository returns.
            _departmentsList = new List<Department>(_geographicalDataRepository.GetAllDepartments());
        }
        #endregion
        #region Public methods

        #region Departments

        /// <summary>
        /// Returns the full list of Geographic data instance
        /// </summary>
        /// <returns></returns>
        public IList<Department> GetDepartmentsList()
        {
            // Returns a copy, so callers can add or remove items without changing the held list;
            // the Department objects themselves are shared.
            return new List<Department>(_departmentsList);
        }

        #endregion

        #region Regions
        /// <summary>
        /// Gets the region from postal code.
        /// </summary>
        /// <returns>The region from postal code.</returns>
        /// <param name="postalCode">Postal code.</param>
        public string GetRegionFromPostalCode(string postalCode)
        {
            // Passes straight through to the repository, with no caching.
            return _geographicalDataRepository.GetRegionFromPostalCode(postalCode);
        }
            
        /// <summary>
        /// Gets the specific regions.
        /// </summary>
        /// <returns>The specific regions.</returns>
        public List<string> GetSpecificRegions()
        {
            // A new list on every call, so callers may change it freely.
            List<string> regions = new List<string>();
            regions.Add("Réunion");
            regions.Add("Martinique");
            regions.Add("Guadeloupe");
            regions.Add("Guyane");
            regions.Add("Mayotte");

            return regions;
        }
        #endregion

        #region Countries

        /// <summary>
        /// Gets the supported countries.
        /// </summary>
        /// <returns>The supported countries.</returns>
        public List<string> GetSupportedCountries()
        {
            // A new list on every call; France is the only entry.
            List<string> countries = new List<string>();
            countries.Add("France");

            return countries;
        }

        #endregion
        #endregion
    }
}
