/*
 * Contract for agency search. StartGetPlaces returns nothing to await, so callers read the
 * matching places from Places and can listen to PlacesChanged. A search centre is set either from
 * a chosen place or from a device location, and then SearchAgencies runs the search
 * asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Agency.Search;
using Xamarin.Essentials;

namespace prinevio.Sources.Model.Agency
{
    public interface IAgencyManager
    {
        event EventHandler PlacesChanged;
        bool NeedRefreshAgencies { get; }
        bool IsAgenciesSearchNearPosition { get; }
        List<Place> Places { get; }
        void Init();
        void StartGetPlaces(string searchedPlace);
        void ConfigureAgenciesSearchNearPlace(Place place);
        void ConfigureAgenciesSearchNearLocation(Location position);
        Task<IAgenciesSearchResult> SearchAgencies();
    }
}
