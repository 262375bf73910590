/*
 * Single-call tracker for opening an external map application.
 */
namespace prinevio.Sources.Analytics.MapExternalApp
{
    public interface IMapExternalAppTracker
    {
        void MapExternalAppOpened();
    }
}
