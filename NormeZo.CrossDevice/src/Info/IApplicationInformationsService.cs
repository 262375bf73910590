/*
 * Declares getters for two version strings and the app package name.
 */
namespace NormeZo.CrossDevice.Info
{
    public interface IApplicationInformationsService
    {
        string GetMarketVersion();
        string GetBuildVersion();
        string GetAppPackageName();
    }
}
