using NormeZo.Forms.Extras.DeviceProxies;

namespace SeldeTo.Core.Services.Store.Impl
{
    using System;
    using Xamarin.Forms;

    public class PeStoreService : IStoreService
    {
        private readonly IDeviceProxyService _device;

        public PeStoreService(IDeviceProxyService device)
        {
            _device = device;
        }

        public void OpenStoreUri(string storeUri)
        {
            _device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    _device.OpenUri(new Uri(storeUri));
                }
                catch (Exception)
                {
                    // On other platforms the first failure just ends the attempt, with no fallback
                    // and nothing reported.
                    if (_device.OS != TargetPlatform.Android)
                        return;

                    var uri = storeUri.Replace("market://", "http://play.google.com/store/apps/");
                    try
                    {
                        _device.OpenUri(new Uri(uri));
                    }
                    catch
                    {
                    } // silent                   
                }
            });
        }
    }
}
