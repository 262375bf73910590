/*
 * Reads a JSON value that may be either one item or an array into a List<T>; it only reads.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NormeZo.Net.OAuth2.Services.Converters
{
	public class SingleOrArrayConverter<T> : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return (objectType == typeof(List<T>));
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			JToken token = JToken.Load(reader);
			// "aud":"x" becomes a one-item list, while ["a","b"] becomes two items.
			if (token.Type == JTokenType.Array)
			{
				return token.ToObject<List<T>>();
			}
			return new List<T> { token.ToObject<T>() };
		}

		/// <summary>
		/// False makes Newtonsoft fall back to its default writing, so WriteJson is not called
		/// during serialisation.
		/// </summary>
		public override bool CanWrite
		{
			get { return false; }
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			throw new NotSupportedException();
		}
	}
}
