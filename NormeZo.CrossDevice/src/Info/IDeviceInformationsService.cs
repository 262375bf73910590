/*
 * Declares getters for platform and device details; all return strings except GetSdkInt, which
 * returns an int, and GetHasAnimationEnabled, which returns a bool.
 */
namespace NormeZo.CrossDevice.Info
{
    public interface IDeviceInformationsService
    {
        string GetPlatformName();
        string GetDeviceIdentifier();
        string GetVersion();
        int GetSdkInt();
        string GetDeviceModel();
        string GetDeviceCommercialModel();
        string GetDeviceManufacturer();
        string GetDeviceLanguage();
        string GetUniqueIdentifier();
        bool GetHasAnimationEnabled();
    }
}
