using System;
using System.Threading.Tasks;

namespace NormeZo.Geolocation.Services.Handlers
{
    public interface IGeolocationExceptionHandlingService
    {
        /// <summary>
        /// Tells the user about the failure and returns what to do next.
        /// </summary>
        Task<GeolocationExceptionHandlingStrategy> GetStrategy(Exception exception);
    }
}
