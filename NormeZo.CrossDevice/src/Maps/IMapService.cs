/*
 * Declares opening a map centred on an address or on coordinates.
 */
namespace NormeZo.CrossDevice.Maps
{
    public interface IMapService
    {
        void OpenMapCenteredOn(string address);
        void OpenMapCenteredOn(double latitude, double longitude);
    }
}
