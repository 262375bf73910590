/*
 * Builds the JSON body for the maintain-registration answer. ToDto always copies the statement's
 * Answer. Only when the statement is modified does it also map the displayed reason text to a
 * fixed code and copy the start date. Reason and StartDate otherwise stay null and are left out of
 * the JSON, while Answer is always written.
 */
using Newtonsoft.Json;
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Converter;
using prinevio.Sources.Services.EnrichedActualization.Converters;
using System;

namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public class MaintainRegistrationDto
    {
        /// <summary>
        /// These are the wire codes for Reason. ToDto chooses one by matching the statement's
        /// reason text against a localized resource string, so adding a reason needs both a new
        /// constant here and a new branch in ToDto.
        /// </summary>
        public const string RETURN_TO_WORK_CODE = "REPRISE_TRAVAIL";
        public const string RETIREMENT_CODE = "RETRAITE";
        public const string OTHER_CODE = "AUTRE";

        [JsonProperty("dateDebutMotif", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonDateConverterYyyyDashMmDashDd))]
        public DateTime? StartDate
        {
            get; set;
        }

        [JsonProperty("motifMaintienInscription", NullValueHandling = NullValueHandling.Ignore)]
        public string Reason
        {
            get; set;
        }

        /// <summary>
        /// No NullValueHandling is set here, so the serializer's own settings decide how an unset
        /// value is written, through JsonAnswerStateConverter.
        /// </summary>
        [JsonProperty("reponseChapeauMaintienInscription")]
        [JsonConverter(typeof(JsonAnswerStateConverter))]
        public AnswerState Answer
        {
            get; set;
        }

        /// <summary>
        /// A null statement returns a DTO that has the default AnswerState and neither a reason nor
        /// a date.
        /// </summary>
        public static MaintainRegistrationDto ToDto(IMaintainRegistrationStatement statement)
        {
            var dto = new MaintainRegistrationDto();
            if (statement != null)
            {
                dto.Answer = statement.Answer;

                // When IsModified is true, AnswerDetail and its Reason are read with no null
                // check, so both must be present.
                if (statement.IsModified)
                {
                    // Motif
                    if (string.Equals(statement.AnswerDetail.Reason.Value, AppResources.EnrichedActualizationMaintainRegistrationReasonReturnToWork))
                    {
                        // string.Equals compares ordinally and case-sensitively, so the reason
                        // text must exactly equal the current resource string. Text that matches
                        // none of the three leaves Reason null, and its key is omitted.
                        dto.Reason = RETURN_TO_WORK_CODE;
                    }
                    else if (string.Equals(statement.AnswerDetail.Reason.Value, AppResources.EnrichedActualizationMaintainRegistrationReasonRetirement))
                    {
                        dto.Reason = RETIREMENT_CODE;
                    }
                    else if (string.Equals(statement.AnswerDetail.Reason.Value, AppResources.EnrichedActualizationMaintainRegistrationReasonOther))
                    {
                        dto.Reason = OTHER_CODE;
                    }

                    // Date
                    if (statement.AnswerDetail.IsStartDateDefined)
                    {
                        // StartDate stays null, and is therefore omitted, unless
                        // IsStartDateDefined is true.
                        dto.StartDate = statement.AnswerDetail.StartDate.Value;
                    }
                }
            }
            return dto;
        }
    }
}
