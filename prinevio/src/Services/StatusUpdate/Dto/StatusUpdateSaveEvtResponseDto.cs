/*
 * Maps the response to saving a status update event: the status, an error message, two dates, the
 * error collections and an optional confirmation block. Only "statut" is required, so every other
 * key may be absent.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.StatusUpdate.Dto
{
	public class StatusUpdateSaveEvtResponseDto
	{
		public StatusUpdateSaveEvtResponseDto()
		{
		}

		[JsonProperty("statut", Required = Required.Always)]
		private int _status;

		[JsonProperty("message")]
		private string _errorMessage;

		/// <summary>
		/// Unlike StatusUpdateSaveResponseDto, these dates are optional, so a missing key leaves
		/// DateTime.MinValue instead of failing deserialization.
		/// </summary>
		[JsonProperty("dateDebCamp"), JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmm))]
		private DateTime _nextOpenDate;

		[JsonProperty("dateLimiteModif"), JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmm))]
		private DateTime _maxStatusChangeDate;

		/// <summary>
		/// The incoherence error list, the validation error dictionary and the confirmation all
		/// stay null when their keys are absent.
		/// </summary>
		[JsonProperty("erreursIncoherence")]
		public List<string> IncoherenceErrors {
			get;
			set;
		}

		[JsonProperty("erreursValidation")]
		public Dictionary<string, string> ValidationErrors {
			get;
			set;
		}

		[JsonProperty("confirmation")]
		public StatusUpdateConfirmationDto Confirmation {
			get;
			set;
		}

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
