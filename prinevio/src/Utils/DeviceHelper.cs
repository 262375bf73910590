/*
 * Returns platform-dependent values using an IDeviceProxyService, which is resolved from the
 * DependencyResolver on first use and kept in a static field.
 */
using NormeZo.DI;
using NormeZo.Forms.Extras.DeviceProxies;
using Xamarin.Forms;

namespace prinevio.Sources.Utils
{
    public static class DeviceHelper
    {
        private static IDeviceProxyService _deviceProxy = null;
        public static IDeviceProxyService CurrentDevice
        {
            get
            {
                if (_deviceProxy == null)
                {
                    _deviceProxy = DependencyResolver.Current.Resolve<IDeviceProxyService>();
                }
                return _deviceProxy;
            }
        }

        public static T TakeIosOrAndroid<T>(T objForIos, T objForAndroid)
        {
            if (CurrentDevice.RuntimePlatform == Device.iOS)
            {
                return objForIos;
            }
            // Any platform other than iOS gets the Android value.
            return objForAndroid;
        }
    }
}
