using System;
using System.Collections.Generic;
using Xamarin.Forms.Maps;

namespace prinevio.Sources.Utils
{
    public static class GeoMathUtils
    {
        private const double EARTH_RADIUS = 6373.0; //km
        /// <summary>
        /// Calculates distance in kilometers between two geographical coordinates.
        /// </summary>
        /// <param name="lat1">latitude 1</param>
        /// <param name="lon1">longitude 1</param>
        /// <param name="lat2">latitude 2</param>
        /// <param name="lon2">longitude 2</param>
        /// <returns>the distance in KILOMETERS</returns>
        public static double DistanceInKm(double lat1, double lon1, double lat2, double lon2)
        {
            double dlon = lon2 - lon1;
            double dlat = lat2 - lat1;
            // Haversine form: dlat and dlon are halved before conversion, so a is the squared
            // half-chord and stays within zero to one for valid coordinates.
            double a = Math.Pow(Math.Sin(deg2rad(dlat / 2.0f)), 2) + Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) * Math.Pow(Math.Sin(deg2rad(dlon / 2.0f)), 2);
            // Atan2 of sqrt(a) and sqrt(1 - a) gives the central angle in radians; one degree of
            // latitude apart gives about 0.01745 rad, times 6373 is about 111 km.
            double c = 2.0f * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1.0f - a));
            double d = EARTH_RADIUS * c;
            return d;
        }


        /// <summary>
        /// Converts degrees to radians
        /// </summary>
        /// <param name="deg">value in degrees</param>
        /// <returns>value in radians</returns>
        public static double deg2rad(double deg)
        {
            return deg * Math.PI / 180.0f;
        }

        /// <summary>
        /// Converts radians to degrees
        /// </summary>
        /// <param name="rad">value in radians</param>
        /// <returns>value in degrees</returns>
        public static double rad2deg(double rad)
        {
            return rad / Math.PI * 180.0f;
        }

        /// <summary>
        /// The center is the plain average of latitudes and longitudes, and the radius is the
        /// largest distance from it to any point, so every point lies within the circle. An empty
        /// list divides zero by zero and yields a NaN center.
        /// </summary>
        public static BoundingBox BoundingBoxOf(List<Position> geoPositions)
        {
            double latSum = 0;
            double lonSum = 0;
            int count = 0;
            foreach (var geoPosition in geoPositions)
            {
                latSum += geoPosition.Latitude;
                lonSum += geoPosition.Longitude;
                count++;
            }

            // Averaging longitudes does not handle points on both sides of the 180th meridian.
            var center = new Position(latSum / count, lonSum / count);
            double radiusInKm = 0;
            foreach (var geoPosition in geoPositions)
            {
                double distInKm = DistanceInKm(center.Latitude, center.Longitude, geoPosition.Latitude, geoPosition.Longitude);
                if (distInKm > radiusInKm)
                {
                    radiusInKm = distInKm;
                }
            }

            return new BoundingBox(center, radiusInKm);
        }


        public struct BoundingBox
        {
            public double RadiusInKm { get; set; }
            public Position Center { get; set; }

            public BoundingBox(Position center, double radiusInKm) : this()
            {
                RadiusInKm = radiusInKm;
                Center = center;
            }
        }
    }
}
