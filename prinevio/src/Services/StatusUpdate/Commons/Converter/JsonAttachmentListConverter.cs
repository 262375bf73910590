/*
 * Reads a JSON array of underscore-separated strings into a list of StatusUpdateAttachmentDto,
 * splitting each entry into Code, Context and Situation in that order.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;

namespace prinevio.Sources.Services.StatusUpdate.Commons.Converter
{
    public class JsonAttachmentListConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(List<string>);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            List<StatusUpdateAttachmentDto> attachments = null;

            // Reads the array elements until the end token. Null elements are skipped.
            if (reader.TokenType == JsonToken.Null)
                return null;

            // The reader starts on the array's opening token, so each Read moves to the next
            // element until EndArray.
            while (reader.Read())
            {
                if (reader.TokenType == JsonToken.EndArray)
                {
                    break;
                }

                if (reader.Value == null)
                    continue;

                // Example: "A_B_C" gives Code A, Context B and Situation C, while "A_B" or
                // "A_B_C_D" fails the length check and is dropped.
                var values = ((string)reader.Value).Split('_');

                if (values.Length != 3)
                    continue;

                // Created on the first valid entry, so an empty array, or one with no three-part
                // entries, returns null rather than an empty list.
                if (attachments == null)
                {
                    attachments = new List<StatusUpdateAttachmentDto>();
                }

                attachments.Add(new StatusUpdateAttachmentDto() { Code = values[0], Context = values[1], Situation = values[2] });
            }

            return attachments;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }
    }
}
