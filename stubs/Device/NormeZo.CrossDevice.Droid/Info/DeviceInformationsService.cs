// Stand-in phone class for the Android DeviceInformationsService that NormeZo.CrossDevice.Droid's CrossDeviceService
// creates (not in the repo): the same class, name and namespace. It describes the stand-in phone: an
// Android 11 (SDK 30) phone, in the machine's language, with its animations on (the phone's default).
using System;
using System.Globalization;

namespace NormeZo.CrossDevice.Info
{
    public class DeviceInformationsService : IDeviceInformationsService
    {
        static readonly string UniqueIdentifier = Guid.NewGuid().ToString();

        public string GetPlatformName() => PlatformNames.Android;

        public string GetDeviceIdentifier() => "standin_phone";

        public string GetVersion() => "11";

        public int GetSdkInt() => 30;

        public string GetDeviceModel() => "Stand-in phone";

        public string GetDeviceCommercialModel() => "Stand-in phone";

        public string GetDeviceManufacturer() => "Stand-in";

        public string GetDeviceLanguage() => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

        public string GetUniqueIdentifier() => UniqueIdentifier;

        public bool GetHasAnimationEnabled() => true;
    }
}
