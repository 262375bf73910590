// Stand-in phone class for the Android DeviceIdentifierCheckerService that NormeZo.CrossDevice.Droid's CrossDeviceService
// creates (not in the repo): the same class, name and namespace. The stand-in phone is an Android
// phone.
namespace NormeZo.CrossDevice.Info
{
    public class DeviceIdentifierCheckerService : IDeviceIdentifierCheckerService
    {
        public bool IsDeviceCheckNameIdentifier(DeviceNameIdentifier checkNameIdentifier)
            => checkNameIdentifier.HasFlag(DeviceNameIdentifier.AndroidPhone);
    }
}
