using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice.Core;

namespace NormeZo.CrossDevice
{
    /// <summary>
    /// Platform-neutral calls for opening URLs, other apps and files.
    /// </summary>
    public interface IDeviceService
    {
        void OpenUrl(string url);

        /// <summary>
        /// With invokeOnMainThread false the url is opened on the calling thread.
        /// </summary>
        void OpenUrl(string url, bool invokeOnMainThread);

        void OpenUrl(Uri uri, bool invokeOnMainThread);

        bool CanOpenUrl(string url);

        /// <summary>
        /// False when neither the store url nor its web form can be opened.
        /// </summary>
        bool OpenStoreUrl(string storeUrl);

        bool CanOpenApplication(string applicationName);

        void OpenApplication(string applicationName);

        /// <summary>
        /// Determines if device is capable of making calls
        /// </summary>
        /// <returns><c>true</c>, if device can make a phone call, <c>false</c> otherwise.</returns>
        bool CanMakePhoneCall(string phoneNumber = "");

        void MakePhoneCall(string phoneNumber);

        /// <summary>
        /// Determines if device is capable of sending SMS
        /// </summary>
        /// <returns><c>true</c>, if device can send sms, <c>false</c> otherwise.</returns>
        bool CanSendSMS();

        /// <summary>
        /// completionHandler defaults to null, so callers may leave it out.
        /// </summary>
        void OpenFile(string path, string name, Action completionHandler = null);

        DeviceOrientation Orientation { get; }

        event EventHandler<DeviceOrientation> OrientationChanged;

        Task LockOrientation(DeviceOrientation orientation);

        void UnlockOrientation();

        void DismissKeyboard();
    }
}
