/*
 * Holds the latest list of locations found for an agency search and raises a change notification
 * when that list is replaced. A search asks the locations service for matches by name and
 * publishes the result through LocationsList only if the token was not cancelled before or after
 * the await. Clearing assigns a new empty list, which also notifies.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Services.Database.Locations;

namespace prinevio.Sources.Model.Locations.Impl
{
    public class Locations : PeModelBase, ILocations, INotifyPropertyChanged
    {
        public static string LOCATIONS_LIST_PROPERTY_NAME = "LocationsList";

        readonly ILocationsService _locationsService;

        List<Location> _locationsList;

        public Locations(ILocationsService locationsService)
        {
            _locationsService = locationsService;
        }

        public async Task SearchLocationsForAgenciesSearch(string name, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                token.ThrowIfCancellationRequested();

            var locationsList = await _locationsService.GetAllLocationsForAgenciesSearch(name);

            // Checked again after the await so that a search cancelled while the query ran throws
            // instead of overwriting the list.
            if (token.IsCancellationRequested)
                token.ThrowIfCancellationRequested();

            LocationsList = locationsList;
        }

        public void ClearLocationsList()
        {
            // A new instance is a different reference, so this notifies even when the list was
            // already empty.
            LocationsList = new List<Location>();
        }

        public List<Location> LocationsList
        {
            get
            {
                return _locationsList;
            }
            set
            {
                // This compares references, so assigning the same list object raises no
                // notification, even if its contents changed.
                if (_locationsList != value)
                {
                    _locationsList = value;
                    OnPropertyChanged(LOCATIONS_LIST_PROPERTY_NAME);
                }
            }
        }

    }
}
