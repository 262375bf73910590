/*
 * Models two replies to saving a status update. StatusUpdateSaveResponseDto carries a status, an
 * error message and a modification deadline. StatusUpdateSaveEvtResponseDto adds an update status
 * with its date, incoherence and validation errors, and a confirmation block. Both keep JSON names
 * on private fields behind forwarding properties. The Evt variant stores the update status as a
 * raw int, which its property converts to StatusUpdateUpdatedStatusDto.
 */
using System;
using Newtonsoft.Json;
using prinevio.Sources.Services.StatusUpdate.Commons.Enum;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.StatusUpdate.Commons.Dto
{
    public class StatusUpdateSaveEvtResponseDto
    {
        /// <summary>
        /// Required.Always means deserialization throws if statut is missing or null; every other
        /// key in this class is optional.
        /// </summary>
        [JsonProperty("statut", Required = Required.Always)]
        private int _status;

        /// <summary>
        /// Kept as an int so that any code the server sends still deserializes; conversion to the
        /// enum happens only when the property is read.
        /// </summary>
        [JsonProperty("statutActu")]
        private int _statusUpdate;

        [JsonProperty("dateActu")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmm))]
        private DateTime _statusUpdateDate;

        [JsonProperty("message")]
        private string _errorMessage;

        [JsonProperty("dateLimiteModif")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmm))]
        private DateTime _maxStatusChangeDate;

        [JsonProperty("erreursIncoherence")]
        public System.Collections.Generic.List<string> IncoherenceErrors { get; set; }

        [JsonProperty("erreursValidation")]
        public System.Collections.Generic.Dictionary<string, string> ValidationErrors { get; set; }

        [JsonProperty("confirmation")]
        public StatusUpdateConfirmationDto Confirmation { get; set; }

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

        /// <summary>
        /// Reading goes through StatusUpdateToEnum and writing casts back to int. A defined member
        /// therefore round-trips, while an undefined one reads back as UNKNOWN.
        /// </summary>
        public StatusUpdateUpdatedStatusDto StatusUpdate
        {
            get
            {
                return StatusUpdateToEnum(_statusUpdate);
            }
            set
            {
                _statusUpdate = (int)value;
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

        private StatusUpdateUpdatedStatusDto StatusUpdateToEnum(int statusUpdate)
        {
            // IsDefined checks the int against the enum's declared members. An integer the enum
            // lacks returns UNKNOWN instead of an unnamed enum value.
            if (System.Enum.IsDefined(typeof(StatusUpdateUpdatedStatusDto), statusUpdate))
            {
                return (StatusUpdateUpdatedStatusDto)statusUpdate;
            }
            else
            {
                return StatusUpdateUpdatedStatusDto.UNKNOWN;
            }
        }
    }

    public class StatusUpdateSaveResponseDto
    {
        [JsonProperty("statut", Required = Required.Always)]
        private int _status;

        [JsonProperty("message")]
        private string _errorMessage;

        /// <summary>
        /// Unlike the Evt variant, this reply requires dateLimiteModif, so a reply without a
        /// deadline fails to deserialize.
        /// </summary>
        [JsonProperty("dateLimiteModif", Required = Required.Always)]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDDHHmm))]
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
