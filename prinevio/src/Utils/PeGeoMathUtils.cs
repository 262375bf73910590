/*
 * Summarizes a set of map positions as a center and a radius. The center is the arithmetic mean of
 * the latitudes and longitudes, and the radius is the largest distance from that center to any of
 * the positions.
 */
using System.Collections.Generic;
using NormeZo.Geolocation.Utils;
using Xamarin.Forms.Maps;

namespace prinevio.Sources.Utils
{
    public static class PeGeoMathUtils
    {
        public struct BoundingBox
        {
            public BoundingBox(Position center, double radiusInKm)
            {
                RadiusInKm = radiusInKm;
                Center = center;
            }

            public double RadiusInKm { get; set; }
            public Position Center { get; set; }
        }

        public static BoundingBox BoundingBoxOf(List<Position> geoPositions)
        {
            double latAvg = 0;
            double lonAvg = 0;
            int count = 0;
            foreach (Position pos in geoPositions)
            {
                latAvg += pos.Latitude;
                lonAvg += pos.Longitude;
                count++;
            }

            // An empty list divides 0 by 0, giving NaN coordinates, and the radius stays 0.
            // Example: positions (0,0) and (0,2) give center (0,1).
            Position center = new Position(latAvg / count, lonAvg / count);
            double distanceMax = 0;
            foreach (var pos in geoPositions)
            {
                double distance = GeoMathUtils.DistanceInKm(center.Latitude, center.Longitude, pos.Latitude, pos.Longitude);
                if (distance > distanceMax)
                {
                    distanceMax = distance;
                }
            }
            return new BoundingBox(center, distanceMax);
        }
    }
}
