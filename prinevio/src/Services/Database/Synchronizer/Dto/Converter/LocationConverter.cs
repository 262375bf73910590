/*
 * Json.NET converter that reads an object holding "lat" and "lng" members into an
 * AgencyLocationDto; writing is not supported. ReadJson starts on the object's opening token and
 * walks forward. double.MaxValue marks a coordinate not yet read, and the method returns as soon
 * as both coordinates are set. An unknown member, or reaching the end of the object without both
 * coordinates, gives null.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace prinevio.Sources.Services.Database.Synchronizer.Dto.Converter {
    public class LocationConverter : JsonConverter {
        private const string LATITUDE = "lat";

        private const string LONGITUDE = "lng";

        public LocationConverter() : base() {
        }

        public override bool CanConvert(Type objectType)
        {
            // When the converter is picked from the serializer's converter list, only members
            // declared as string are routed here.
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
            // MaxValue is the "not read yet" marker, so a real coordinate equal to double.MaxValue
            // would never count as set.
            double latitude = double.MaxValue;
            double longitude = double.MaxValue;

            // A JSON null yields null without reading further.
            if (reader.TokenType == JsonToken.Null) {
                return null;
            }

            while (reader.Read()) {
                // Trace for {"lat":1,"lng":2}: the loop reads lat and its value, then lng and its
                // value. The next Read moves to EndObject, and only then does this check return.
                // This leaves the reader on the closing token.
                if ((latitude != double.MaxValue) && (longitude != double.MaxValue)) {
                    return new AgencyLocationDto {
                        Latitude = latitude,
                        Longitude = longitude
                    };
                }
                // The object closed before both coordinates were found.
                if (reader.TokenType == JsonToken.EndObject) {
                    break;
                }
                // Tokens without a Value are skipped; values themselves are consumed by the inner
                // Read calls, so the switch normally sees only member names.
                if (reader.Value != null) {
                    switch (reader.Value.ToString()) {
                        case LATITUDE:
                            // Moves from the member name onto its value.
                            reader.Read();
                            // Values are read with the invariant culture, so "48.85" keeps its dot
                            // as the decimal separator.
                            latitude = String.IsNullOrWhiteSpace(Convert.ToString(reader.Value, CultureInfo.InvariantCulture)) ? Double.MaxValue : Double.Parse(Convert.ToString(reader.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                            break;
                        case LONGITUDE:
                            reader.Read();
                            // A null, empty or whitespace value converts to an empty string and
                            // resets the coordinate to MaxValue, so it counts as missing and the
                            // result ends up null.
                            longitude = String.IsNullOrWhiteSpace(Convert.ToString(reader.Value, CultureInfo.InvariantCulture)) ? Double.MaxValue : Double.Parse(Convert.ToString(reader.Value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                            break;
                        default:
                            // Any member other than lat or lng stops reading and yields null.
                            return null;
                    }
                }
            }
            // Reached when the object ends or the reader runs out before both coordinates are set.
            return null;
        }

        /// <summary>
        /// Do not write any JSON Object
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Serializing a member that uses this converter throws.
            throw new NotImplementedException();
        }        
    }
}
