/*
 * Maps the login response of the status update service onto one object. Most JSON keys bind to
 * private fields through their JsonProperty attributes, and the public properties only read and
 * write those same fields, so a value set in code is the value Json.NET writes for that key. IdRci
 * and IndemnifyCategory bind directly as auto-properties instead.
 */
using System;
using Newtonsoft.Json;
using NormeZo.Commons.Services.Converter;
using Newtonsoft.Json.Converters;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;

namespace prinevio.Sources.Services.StatusUpdate.Dto
{
	public class StatusUpdateLoginDto
	{
		[JsonProperty("idRci")]
		public string IdRci
		{
			get;
			set;
		}

		/// <summary>
		/// Required.Always makes Json.NET throw during deserialization when "statut" is missing or
		/// null, and it is the only key of this class with that rule.
		/// </summary>
		[JsonProperty("statut", Required = Required.Always)]
		private int _status;

		[JsonProperty("message")]
		private string _message;

		[JsonProperty("civilite")]
		private int _civility;

		[JsonProperty("nom")]
		private string _name;

		[JsonProperty("prenom")]
		private string _firstName;

		[JsonProperty("service")]
		private string _service;

		[JsonProperty("statutActu")]
		private int _statusUpdateState;

		/// <summary>
		/// Both dates go through custom converters; if their keys are absent, the fields keep
		/// default(DateTime), that is DateTime.MinValue, rather than failing.
		/// </summary>
		[JsonProperty("dateActu"), JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmm))]
		private DateTime _statusUpdateDate;

		[JsonProperty("dateFinDE"), JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
		private DateTime _expiryDate;

		[JsonProperty("codeDE")]
		private int _indemnifyCode;

		[JsonProperty("antenne")]
		private string _office;

		[JsonProperty("cleDossier")]
		private string _userDossierKey;

		/// <summary>
		/// Binds straight to an auto-property, so a missing "categorieDE" leaves it at 0 rather
		/// than raising an error.
		/// </summary>
		[JsonProperty("categorieDE")]
		public int IndemnifyCategory
		{
			get;
			set;
		}

		/// <summary>
		/// The nested "dsm" object is deserialized with its own DTO type and stays null when the
		/// key is absent.
		/// </summary>
		[JsonProperty("dsm")]
		private StatusUpdateMonthlyCaseDeclarationDto _monthlyCaseDeclaration;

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

		public string Message
		{
			get
			{
				return _message;
			}
			set
			{
				_message = value;
			}
		}

		public int Civility
		{
			get
			{
				return _civility;
			}
			set
			{
				_civility = value;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public string FirstName
		{
			get
			{
				return _firstName;
			}
			set
			{
				_firstName = value;
			}
		}

		public string Service
		{
			get{
				return _service;
			}
			set{
				_service = value;
			}
		}

		public int StatusUpdateState
		{
			get
			{
				return _statusUpdateState;
			}
			set
			{
				_statusUpdateState = value;
			}
		}

		public DateTime StatusUpdateDate
		{
			get
			{
				return _statusUpdateDate;
			}
			set
			{
				_statusUpdateDate = value;
			}
		}

		public DateTime ExpiryDate
		{
			get
			{
				return _expiryDate;
			}
			set
			{
				_expiryDate = value;
			}
		}

		public int IndemnifyCode
		{
			get
			{
				return _indemnifyCode;
			}
			set
			{
				_indemnifyCode = value;
			}
		}

		public string Office
		{
			get
			{
				return _office;
			}
			set
			{
				_office = value;
			}
		}

		public string UserDossierKey
		{
			get
			{
				return _userDossierKey;
			}
			set
			{
				_userDossierKey = value;
			}
		}

		public StatusUpdateMonthlyCaseDeclarationDto MonthlyCaseDeclarationDto
		{
			get
			{
				return _monthlyCaseDeclaration;
			}
			set
			{
				_monthlyCaseDeclaration = value;
			}
		}

    }
}
