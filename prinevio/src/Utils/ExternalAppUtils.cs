/*
 * Opens an installed application by name, or opens its store link when the device reports that the
 * application cannot be opened.
 */
using System;
using NormeZo.CrossDevice;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Utils
{
    public static class ExternalAppUtils
    {
        public static void OpenApplicationOrStore(IDeviceService deviceService, string applicationName, string storeLink)
        {
            try
            {
                if (CanOpenApplication(deviceService, applicationName))
                {
                    deviceService.OpenApplication(applicationName);
                } else
                {
                    deviceService.OpenUrl(storeLink, false);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the check or from either open call are logged and not rethrown.
                Log.Default.Error("ExternalAppUtils->OpenApplicationOrStore : cannot open {0} : {1}", applicationName, e.Message, e);
            }
        }

        public static bool CanOpenApplication(IDeviceService deviceService, string applicationName)
        {
            return deviceService.CanOpenApplication(applicationName);
        }
    }
}
