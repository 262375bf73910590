namespace NormeZo.CrossDevice.Maps
{
    public interface IMapService
    {
        /// <summary>
        /// Overloads center the map on a text address or on coordinates.
        /// </summary>
        void OpentMapCenteredOn(string address);
        void OpentMapCenteredOn(double latitude, double longitude);
    }
}
