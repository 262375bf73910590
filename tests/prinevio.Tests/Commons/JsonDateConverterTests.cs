/*
 * Round-trips a DTO whose two dates carry converters, one for an eight-digit pattern and one for a
 * twelve-digit pattern.
 */
using System;
using NormeZo.Commons.Services.Converter;
using Newtonsoft.Json;
using Xunit;

namespace prinevio.Tests.Commons
{
    /// <summary>
    /// The server's date strings, read and written as the app's DTOs declare them.
    /// </summary>
    public class JsonDateConverterTests
    {
        class Dto
        {
            [JsonProperty("dateInscription")]
            [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
            public DateTime RegisterDate { get; set; }

            [JsonProperty("dateDerniereMaj")]
            [JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmm))]
            public DateTime? LastUpdateDate { get; set; }
        }

        [Fact]
        public void DatesRoundTripInTheirPatterns()
        {
            // "20240315" reads as 15 March 2024, and "202403151405" as 14:05 on that day.
            const string json = "{\"dateInscription\":\"20240315\",\"dateDerniereMaj\":\"202403151405\"}";

            var dto = JsonConvert.DeserializeObject<Dto>(json);

            Assert.Equal(new DateTime(2024, 3, 15), dto.RegisterDate);
            Assert.Equal(new DateTime(2024, 3, 15, 14, 5, 0), dto.LastUpdateDate);
            // Serialising back must give the very same text, so each converter writes its own
            // pattern again.
            Assert.Equal(json, JsonConvert.SerializeObject(dto));
        }
    }
}
