/*
 * Maps the response to saving a status update. The status and both dates are required, so Json.NET
 * throws during deserialization when any of "statut", "dateDebCamp" or "dateLimiteModif" is
 * missing or null; only "message" may be absent.
 */
using System;
using Newtonsoft.Json;
using NormeZo.Commons.Services.Converter;
using Newtonsoft.Json.Converters;

namespace prinevio.Sources.Services.StatusUpdate.Dto
{
    public class StatusUpdateSaveResponseDto
    {
		public StatusUpdateSaveResponseDto()
		{
		}

        [JsonProperty("statut", Required = Required.Always)]
		private int _status;

		[JsonProperty("message")]
		private string _errorMessage;

		/// <summary>
		/// Both dates go through the same custom converter as in the event save response, which
		/// binds the same keys but leaves them optional.
		/// </summary>
		[JsonProperty("dateDebCamp", Required = Required.Always), JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmm))]
		private DateTime _nextOpenDate;

		[JsonProperty("dateLimiteModif", Required = Required.Always), JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmm))]
		private DateTime _maxStatusChangeDate;

		public int Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return _errorMessage;
			}
			set
			{
				_errorMessage = value;
			}
		}

		public DateTime NextOpenDate
		{
			get
			{
				return _nextOpenDate;
			}
			set
			{
				_nextOpenDate = value;
			}
		}

		public DateTime MaxStatusChangeDate
		{
			get
			{
				return _maxStatusChangeDate;
			}
			set
			{
				_maxStatusChangeDate = value;
			}
		}
	}
}
