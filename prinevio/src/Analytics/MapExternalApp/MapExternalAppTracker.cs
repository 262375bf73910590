/*
 * Reports the opening of the external map app as a screen on the analytics proxy, under the key
 * that FollowMapExternalAppAnalyticsConfigurer registers.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Analytics.MapExternalApp
{
    public class MapExternalAppTracker : IMapExternalAppTracker
    {
        public const string MapExternalAppOpenedKey = "MapExternalAppTracker.MapExternalAppOpenedKey";

        private readonly IAnalyticsProxy _proxy;

        public MapExternalAppTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }


        public virtual void MapExternalAppOpened()
        {
            _proxy.Screen(MapExternalAppOpenedKey);
        }
    }
}
