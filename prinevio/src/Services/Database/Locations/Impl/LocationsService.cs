/*
 * Finds locations matching a user's search text for the agency search. Numeric input runs a
 * postal-code prefix query. Other input runs a name query that matches the start of the name. If
 * that returns fewer than 10 results, a name query that matches anywhere in the name is appended,
 * and duplicates are then removed. Every query passes through the synchronizer's UpdateAndExecute
 * on a merged connection that is closed before the result is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using prinevio.Sources.Services.Database.Connection;
using prinevio.Sources.Services.Database.Locations.Request;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Synchronizer;
using SQLite.Net;

namespace prinevio.Sources.Services.Database.Locations.Impl
{
    /// <summary>
    /// Class for managing the offices localisation 
    /// </summary>
    public class LocationsService : ILocationsService
    {
        #region Members
        /// <summary>
        /// Each request is run through this service's UpdateAndExecute, which returns the list of
        /// matching locations.
        /// </summary>
        private readonly IDatabaseSynchronizerService _synchronizerService;

        /// <summary>
        /// Provides the merged connection that each search opens and then closes.
        /// </summary>
        private readonly IDatabaseConnectionService _connectionService;
        #endregion

        #region Properties
        /// <summary>
        /// Minimum result number in which the search can be considered successful or must be completed.
        /// </summary>
        private int MIN_RESULT_TO_SEARCH_ANYWHERE = 10;

        /// <summary>
        /// The application limits the number of displayed elements for user to the number specified.
        /// </summary>
        private int MAX_RESULT_TO_DISPLAY = 25;
        #endregion


        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="LocationsService"/> class.
        /// </summary>
        /// <param name="synchronizerService">The synchronizer service.</param>
        /// <param name="connectionService">The connection service.</param>
        public LocationsService(IDatabaseSynchronizerService synchronizerService, IDatabaseConnectionService connectionService)
        {
            _synchronizerService = synchronizerService;
            _connectionService = connectionService;
        }
        #endregion

        #region ILocationsService implementation
        public async Task<List<Location>> GetAllLocationsForAgenciesSearch(string locationSearchInput)
        {
            // The input must not be null, because Trim is called on it; trimming lets " 75001 "
            // still count as numeric.
            var value = locationSearchInput.Trim();

            var mergedConnection = await _connectionService.GetMergedConnection();
            var locationRequestBuilder = new LocationRequestBuilder(mergedConnection);
            int parseIntValue = 0;
            List<Models.Location> listLocation = null;

            // Input such as "75001" takes the postal-code branch, while "Paris" or "75A" goes to
            // the name search.
            if (int.TryParse(value, out parseIntValue))
            {
                listLocation = await _synchronizerService
                    .UpdateAndExecute(locationRequestBuilder.GetLocationPostalCodeBeginningWithRequest(value, MAX_RESULT_TO_DISPLAY));
            }
            else
            {
                listLocation = await _synchronizerService.UpdateAndExecute(locationRequestBuilder.GetLocationByNameRequest(
                    value, MAX_RESULT_TO_DISPLAY, GetLocationByName.SearchOption.START_WITH));

                // Two hits for "Par" fall below 10, so the CONTAINS results are added to them.
                if (listLocation.Count < MIN_RESULT_TO_SEARCH_ANYWHERE)
                {
                    listLocation.AddRange(await _synchronizerService.UpdateAndExecute(locationRequestBuilder.GetLocationByNameRequest(
                       value, MAX_RESULT_TO_DISPLAY, GetLocationByName.SearchOption.CONTAINS)));
                }

                // Names that start with the text also contain it, so both queries can return the
                // same location; the comparer drops those duplicates.
                listLocation = listLocation.Distinct(new LocationEqualityComparer()).ToList();
            }

            mergedConnection.Close();
            return listLocation;
        }
        #endregion

    }
}
