using System;

namespace NormeZo.CrossDevice
{
    /// <summary>
    /// Platform-neutral calls for opening URLs, other apps and files.
    /// </summary>
    public interface IDeviceService
    {
        void OpenUrl(string url);

        bool CanOpenApplication(string applicationName);

        void OpenApplication(string applicationName);

        /// <summary>
        /// Determines if device is capable of making calls
        /// </summary>
        /// <returns><c>true</c>, if device can make a phone call, <c>false</c> otherwise.</returns>
        bool CanMakePhoneCall();

        /// <summary>
        /// Determines if device is capable of sending SMS
        /// </summary>
        /// <returns><c>true</c>, if device can send sms, <c>false</c> otherwise.</returns>
        bool CanSendSMS();

        /// <summary>
        /// completionHandler defaults to null, so callers may leave it out.
        /// </summary>
        void OpenFile(string path, string name, Action completionHandler = null);
    }
}
