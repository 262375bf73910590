/*
 * Describes a location-search model that raises property-change notifications. It pairs a
 * cancellable search by name with a settable LocationsList and an operation that clears it.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;

using prinevio.Sources.Services.Database.Models;

namespace prinevio.Sources.Model.Locations
{
    public interface ILocations: INotifyPropertyChanged
    {
		Task SearchLocationsForAgenciesSearch(string name, CancellationToken token);

		void ClearLocationsList();
		List<Location> LocationsList { get; set; }
    }
}
