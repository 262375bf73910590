/*
 * Texts for the retryable handler's three popups: authorization required, timeout and generic
 * error. Each has a title and a message, and the first two also have an accept and a decline
 * button label.
 */
namespace NormeZo.Geolocation.Services.Handlers.Configuration
{
    /// <summary>
    /// The texts of the popups the exception handling shows.
    /// </summary>
    public interface IGeolocationExceptionHandlingConfiguration
    {
        string GPSAuthorizationRequiredPopupTitle { get; }
        string GPSAuthorizationRequiredPopupMessage { get; }
        string GoToSystemSettingsPopupButton { get; }
        string DontGoToSystemSettingsPopupButton { get; }
        string GPSTimeoutPopupTitle { get; }
        string GPSTimeoutPopupMessage { get; }
        string GPSTimeoutContinueButton { get; }
        string GPSTimeoutCancelButton { get; }
        string GPSErrorPopupTitle { get; }
        string GPSErrorPopupMessage { get; }
    }
}
