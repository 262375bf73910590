/*
 * Login reply of the status-update service. Most values are bound through private fields marked
 * with JsonProperty, which Newtonsoft fills even though they are private. Each of those fields is
 * exposed through a plain get/set property. IdRci, IndemnifyCategory and BlockingDuration are
 * bound as auto-properties instead. The default service also builds one directly, with Status 1,
 * when the login request fails.
 */
using Newtonsoft.Json;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using System;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.StatusUpdate.Brasabex.Dto
{
    public class BrasabexStatusUpdateLoginDto
    {
        /// <summary>
        /// With Required.Always, deserialization fails with JsonSerializationException when statut
        /// is missing or null.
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
        /// Each date field names its own converter type, and a date that is never set stays at
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty("dateActu")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmm))]
        private DateTime _statusUpdateDate;

        [JsonProperty("dateFinDE")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        private DateTime _expiryDate;

        [JsonProperty("cleDossier")]
        private string _userDossierKey;

        [JsonProperty("idRci")]
        public string IdRci { get; set; }

        [JsonProperty("dsm")]
        private StatusUpdateMonthlyCaseDeclarationDto _monthlyCaseDeclaration;

        [JsonProperty("categorieDE")]
        public int IndemnifyCategory { get; set; }

        /// <summary>
        /// A null dureeBlocage is skipped, which leaves 0.
        /// </summary>
        [JsonProperty("dureeBlocage", NullValueHandling = NullValueHandling.Ignore)]
        public int BlockingDuration { get; set; }

        public int Status
        {
            get => _status;
            set => _status = value;
        }

        public string Message
        {
            get => _message;
            set => _message = value;
        }

        public int Civility
        {
            get => _civility;
            set => _civility = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string FirstName
        {
            get => _firstName;
            set => _firstName = value;
        }

        public string Service
        {
            get => _service;
            set => _service = value;
        }

        public int StatusUpdateState
        {
            get => _statusUpdateState;
            set => _statusUpdateState = value;
        }

        public DateTime StatusUpdateDate
        {
            get => _statusUpdateDate;
            set => _statusUpdateDate = value;
        }

        public DateTime ExpiryDate
        {
            get => _expiryDate;
            set => _expiryDate = value;
        }

        public string UserDossierKey
        {
            get => _userDossierKey;
            set => _userDossierKey = value;
        }

        public StatusUpdateMonthlyCaseDeclarationDto MonthlyCaseDeclarationDto
        {
            get => _monthlyCaseDeclaration;
            set => _monthlyCaseDeclaration = value;
        }
    }
}
