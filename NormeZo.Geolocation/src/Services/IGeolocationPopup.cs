using System.Threading.Tasks;

namespace NormeZo.Geolocation.Services
{
    /// <summary>
    /// Tells the user why the app asks for the position, before the platform asks for the permission.
    /// </summary>
    public interface IGeolocationPopup
    {
        /// <summary>
        /// Completes when the user has closed the popup.
        /// </summary>
        Task Show(string title, string message);
    }
}
