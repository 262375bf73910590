// Stand-in phone class for NormeZo.CrossDevice.Droid's Android DeviceService (DeviceService.cs): the same class, name and
// namespace. Android starts a VIEW intent from the current activity; the stand-in phone has a browser,
// a mail app, a dialer and a messages app, and no other application, so http(s), mailto, tel and sms
// urls open (as ExternalApps lines) and anything else throws NoMatchingApplicationInstalledException.
// The phone is held upright: locking the orientation turns it, unlocking turns it back to portrait.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.CrossDevice.Core;
using StandIns;

namespace NormeZo.CrossDevice
{
    public class DeviceService : IDeviceService
    {
        static readonly string[] Schemes = { "http", "https", "mailto", "tel", "sms" };

        public event EventHandler<DeviceOrientation> OrientationChanged = delegate { };

        public DeviceOrientation Orientation { get; private set; } = DeviceOrientation.Portrait;

        public bool CanOpenUrl(string url)
            => Uri.TryCreate(url, UriKind.Absolute, out var uri) && Schemes.Contains(uri.Scheme);

        public void OpenUrl(string url) => OpenUrl(url, true);

        public void OpenUrl(Uri uri, bool invokeOnMainThread) => OpenUrl(uri?.AbsoluteUri, invokeOnMainThread);

        public void OpenUrl(string url, bool invokeOnMainThread)
        {
            if (invokeOnMainThread)
                MainThread.Invoke(() => OpenUrlIntern(url));
            else
                OpenUrlIntern(url);
        }

        void OpenUrlIntern(string url)
        {
            if (string.IsNullOrEmpty(url))
                return;
            if (!CanOpenUrl(url))
                throw new NoMatchingApplicationInstalledException(url);

            ExternalApps.Start(new Uri(url).Scheme.StartsWith("http") ? "browser" : new Uri(url).Scheme, url);
        }

        /// <summary>
        /// As on Android, a market:// url no app opens is tried again as a Play Store web page.
        /// </summary>
        public bool OpenStoreUrl(string storeUrl)
        {
            if (string.IsNullOrEmpty(storeUrl))
                return false;
            if (!CanOpenUrl(storeUrl))
                storeUrl = storeUrl.Replace("market://", "http://play.google.com/store/apps/");
            if (!CanOpenUrl(storeUrl))
                return false;

            OpenUrlIntern(storeUrl);
            return true;
        }

        public bool CanOpenApplication(string applicationName) => false;

        public void OpenApplication(string applicationName)
            => throw new NoMatchingApplicationInstalledException(applicationName);

        public bool CanMakePhoneCall(string phoneNumber = "") => true;

        /// <summary>
        /// Keeps only digits and '+', as Android does.
        /// </summary>
        public void MakePhoneCall(string phoneNumber)
            => ExternalApps.Start("dialer", "tel:" + new string(phoneNumber.Where(c => char.IsDigit(c) || c == '+').ToArray()));

        public bool CanSendSMS() => true;

        public void OpenFile(string path, string name, Action completionHandler = null)
        {
            if (!File.Exists(path))
                return;

            ExternalApps.Start("viewer", $"{name} ({path})");
            completionHandler?.Invoke();
        }

        public Task LockOrientation(DeviceOrientation orientation)
        {
            SetOrientation(orientation);
            return Task.CompletedTask;
        }

        public void UnlockOrientation() => SetOrientation(DeviceOrientation.Portrait);

        /// <summary>
        /// The stand-in phone has no on-screen keyboard.
        /// </summary>
        public void DismissKeyboard()
        {
        }

        void SetOrientation(DeviceOrientation orientation)
        {
            if (orientation == Orientation)
                return;

            Orientation = orientation;
            OrientationChanged(this, orientation);
        }
    }
}
