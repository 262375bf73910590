using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms.Maps;

using SeldeTo.Core.Model;
using prinevio.Sources.Services.Database.Models;

namespace prinevio.Sources.Model.Agencies
{
    using Agency = prinevio.Sources.Services.Database.Models.Agency;
    /// <summary>
    /// Agencies model: nearby or searched offices plus the user's favorite, with a lifecycle driven
    /// by IUpdatableModel.
    /// </summary>
    public interface IAgencies : IUpdatableModel<ModelStatus>
    {
        /// <summary>
        /// The home's agencies.
        /// Note : Use FavoritesAgency if you don't want to manage empty favorite agencies list.
        /// </summary>
        List<Agency> AgenciesList { get; }

        /// <summary>
        /// Check if the search range is up to date
        /// </summary>
        bool IsPendingRefresh { get; }

        /// <summary>
        /// The home's FAVORITES agency.
        /// If the list is empty, the office service return a default agency. You shoudln't have to manage this case.
        /// </summary>
        Agency FavoritesAgency { get; }

        /// <summary>
        /// Identifier of the favorite agency, separate from FavoritesAgency, which may be a default
        /// agency supplied by the service.
        /// </summary>
        string FavoritesAgencyId { get; }

        /// <summary>
        /// Searches agencies in a chosen location, filtered by agencyType. The values come from
        /// AgencyTypeConstants.
        /// </summary>
        Task<List<Agency>> SearchAgenciesWith(Location location, string agencyType);

        /// <summary>
        /// Searches agencies around a map position, filtered the same way as SearchAgenciesWith.
        /// </summary>
        Task<List<Agency>> SearchAgenciesNearGeoPosition(
            Position pos, 
            string agencyType
        );

        void ClearAgenciesFilter();

        Task AddToFavorites(string id);

        Task ClearFavorites();

        /// <summary>
        /// Runs an update only when no data is loaded yet, so callers can invoke it repeatedly
        /// without forcing a refresh.
        /// </summary>
        Task UpdateIfNoData();
    }
}
