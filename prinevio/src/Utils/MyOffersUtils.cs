/*
 * Sends the user to the job-search app from the offers tile. If the device reports it can open
 * that app, the app is opened. Otherwise the remote parameters are fetched and the store link for
 * Android or iOS is opened. Both branches tag the same analytics action first. Any exception is
 * logged and not rethrown, so callers always see the task complete normally.
 */
using System;
using prinevio.Sources.Constants;
using Serilog;
using NormeZo.CrossDevice;
using Xamarin.Forms;
using SeldeTo.Analytics.Providers.AtInternet;

using System.Threading.Tasks;
using SeldeTo.Core.Services.Obvenex;
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Utils
{
    public static class MyOffersUtils
    {
        public static async Task OpenMyOffersApplicationOrStore(IDeviceService deviceService, IAtInternetAnalyticsService analyticsService, IObvenexParamsService paramService)
        {
            try
            {
                if (CanOpenMyOffersApplication(deviceService))
                {
                    analyticsService.TagAction(AnalyticsConstants.CLIC_DASHBOARD_TUILE_ACCES_MES_OFFRES);
                    deviceService.OpenApplication(EnvironmentConstants.SELDETO_RECHERCHE_APPLICATION_NAME);
                }
                else
                {
                    analyticsService.TagAction(AnalyticsConstants.CLIC_DASHBOARD_TUILE_ACCES_MES_OFFRES);
                    // Parameters are fetched only on this fallback path, so opening the installed
                    // app needs no network call.
                    var paramsDto = await paramService.GetAllParams();
                    var url = string.Empty;
                    // The platform check picks which store link to use; url stays empty on other
                    // platforms.
                    if (Device.OS == TargetPlatform.Android)
                    {
                        url = paramsDto.Urls.PeRechercheAndroidAppStoreLink;
                    }
                    else if (Device.OS == TargetPlatform.iOS)
                    {
                        url = paramsDto.Urls.PeRechercheIosAppStoreLink;
                    }
                    deviceService.OpenUrl(url);
                }
            }
            catch (Exception ex)
            {
                // This also catches a failed parameter fetch or a failed open call.
                Log.Logger.Error(ex, "MyOffersUtils->OpenMyOffersApplicationOrStore : cannot open my offers");
            }
        }

        /// <summary>
        /// Public so callers can check whether the app is installed without opening anything.
        /// </summary>
        public static bool CanOpenMyOffersApplication(IDeviceService deviceService)
        {
            return deviceService.CanOpenApplication(EnvironmentConstants.SELDETO_RECHERCHE_APPLICATION_NAME);
        }
    }
}
