// Stand-in phone class for the Android ApplicationInformationsService that NormeZo.CrossDevice.Droid's CrossDeviceService
// creates (not in the repo): the same class, name and namespace. Android reads the installed package;
// the app installed on the stand-in phone has the package name of the app's link scheme, and the
// phone may set another version before the app starts.
namespace NormeZo.CrossDevice.Info
{
    public class ApplicationInformationsService : IApplicationInformationsService
    {
        public static string MarketVersion { get; set; } = "1.0.0";

        public static string BuildVersion { get; set; } = "1";

        public string GetMarketVersion() => MarketVersion;

        public string GetBuildVersion() => BuildVersion;

        public string GetAppPackageName() => "com.example.jobseekerapp";
    }
}
