/*
 * Computes each geo-positioned object's distance in kilometres from a given point and stores it in
 * the object's Distance property, for one object or every item of a list.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Ioc;
using prinevio.Sources.Services.Database.Models;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Services.Database.Geoloc
{
    public static class GeoPositionnedExtensions
    {
        /// <summary>
        /// Set the distance from a certain point
        /// </summary>
        public static double SetDistanceFromPoint(this IGeoPositionned obj, double lat, double lon)
        {
            // The object's coordinates go first and the reference point second; the stored value
            // is also returned.
            obj.Distance = GeoMathUtils.DistanceInKm(obj.Latitude, obj.Longitude, lat, lon);
            return obj.Distance;
        }

        /// <summary>
        /// Set the item distance from point
        /// </summary>
        public static void SetDistancesFromPoint<T>(this List<T> list, double lat, double lon) where T : IGeoPositionned
        {
            // A null list returns without error.
            if (list == null)
            {
                return;
            }
            foreach (var obj in list)
            {
                obj.SetDistanceFromPoint(lat, lon);
            }
        }
    }
}
