using System;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Database.Synchronizer.Dto.Converter {
    /// <summary>
    /// Reads an agency location object with "lat" and "lng" members into an AgencyLocationDto;
    /// writing is not supported.
    /// </summary>
    public class LocationConverter : JsonConverter {
        private const string LATITUDE = "lat";

        private const string LONGITUDE = "lng";

        public LocationConverter() : base() {
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        /// <summary>
        /// Convert a json string to an object
        /// </summary>
        /// <param name="reader">the input reading stream</param>
        /// <param name="objectType">the type of the desired objecct</param>
        /// <param name="existingValue">not used</param>
        /// <param name="serializer">not used</param>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // MaxValue marks a coordinate not read yet, and also one that was blank in the JSON.
            double latitude = double.MaxValue;
            double longitude = double.MaxValue;

            while (reader.Read()) {
                // Returns as soon as both coordinates are known, so members after them are not
                // consumed by this loop.
                if ((latitude != double.MaxValue) && (longitude != double.MaxValue)) {
                    return new AgencyLocationDto {
                        Latitude = latitude,
                        Longitude = longitude
                    };
                }
                if (reader.Value != null) {
                    // Any named value other than lat or lng makes the whole location null.
                    switch (reader.Value.ToString()) {
                        case LATITUDE:
                            reader.Read();
                            // The dot is swapped for a comma because Double.Parse uses the current
                            // culture; "48.85" becomes "48,85".
                            latitude = String.IsNullOrWhiteSpace(reader.Value.ToString()) ? Double.MaxValue : Double.Parse(reader.Value.ToString().Replace(".", ","));
                            break;
                        case LONGITUDE:
                            reader.Read();
                            longitude = String.IsNullOrWhiteSpace(reader.Value.ToString()) ? Double.MaxValue : Double.Parse(reader.Value.ToString().Replace(".", ","));
                            break;
                        default:
                            return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Do not write any JSON Object
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }        
    }
}
