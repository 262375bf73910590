/*
 * Root JSON model of one declaration, gathering activities, preloaded activities, incoherences,
 * job search, declarant, special situations, payment, registration, attachments and indicators
 * into nested DTOs. Most members map straight to a JSON key. The maximum step reached, the
 * activities answer and two of the dates go through custom converters instead of the default
 * handling. The nullable flags let callers tell whether the server sent a value at all.
 */
using Newtonsoft.Json;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Services.Converter;
using prinevio.Sources.Services.EnrichedActualization.Converters;
using prinevio.Sources.Services.EnrichedActualization.Dto.Activities;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;
using System;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public class EnrichedActualizationDeclarationDto
    {
        /// <summary>
        /// The JSON key names the furthest step reached, and JsonDacStepConverter turns it into an
        /// EnrichedActualizationStepDto in both directions.
        /// </summary>
        [JsonProperty("etapeMaxAtteinte")]
        [JsonConverter(typeof(JsonDacStepConverter))]
        public EnrichedActualizationStepDto CurrentStep { get; set; }

        [JsonProperty("activites")]
        public List<ActivityDto> Activities { get; set; }

        [JsonProperty("activitesPrechargees")]
        public List<PreloadedActivityDto> PreloadedActivities { get; set; }

        [JsonProperty("incoherences")]
        public List<IncoherenceDto> Incoherences { get; set; }

        /// <summary>
        /// The answer arrives as raw JSON and JsonAnswerStateConverter maps it to the AnswerState
        /// enum, so a new server value needs support in that converter.
        /// </summary>
        [JsonProperty("reponseActiviteRealisee")]
        [JsonConverter(typeof(JsonAnswerStateConverter))]
        public AnswerState MyActivitiesAnswer { get; set; }

        [JsonProperty("rechercheEmploi")]
        public JobSearchDto JobSearch { get; set; }

        [JsonProperty("declarant")]
        public UserDto User { get; set; }

        [JsonProperty("situationsParticulieres")]
        public SpecialSituationsDto SpecialSituations { get; set; }

        [JsonProperty("validationInfo")]
        public MaintainRegistrationDto MaintainRegistration { get; set; }

        /// <summary>
        /// DateTime is not nullable, so NullValueHandling.Ignore only matters on reading. A missing
        /// or null key leaves DateTime.MinValue, and when writing the date is always emitted.
        /// </summary>
        [JsonProperty("dateValidationDeclaration", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime ValidationDeclarationDate { get; set; }

        [JsonProperty("paiement")]
        public PaymentDto Payment { get; set; }

        [JsonProperty("inscription")]
        public RegistrationDto Registration { get; set; }

        /// <summary>
        /// Unlike ValidationDeclarationDate, this date and ActualizationEndDate use
        /// JsonDateConverterYyyyDashMmDashDd rather than the default DateTime format. A missing
        /// value still leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("moisActualisation", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonDateConverterYyyyDashMmDashDd))]
        public DateTime DeclarationStartDate { get; set; }

        [JsonProperty("dateFinActualisation", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonDateConverterYyyyDashMmDashDd))]
        public DateTime ActualizationEndDate { get; set; }

        /// <summary>
        /// The display flags are bool? so null means "not sent" and stays distinct from false.
        /// Callers must handle null, and null flags are left out when writing.
        /// </summary>
        [JsonProperty("afficheQuestionMaintienInscription", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowMaintainRegistrationQuestion { get; set; }

        [JsonProperty("afficheQuestionProgression", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowConfidenceLevelQuestion { get; set; }

        [JsonProperty("afficheQuestionActions", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowMyOtherActionsQuestion { get; set; }

        [JsonProperty("peutAfficherSaisieFormation", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowSpecialSituationsTrainingQuestion { get; set; }

        [JsonProperty("peutAfficherSaisieAutreFormation", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowSpecialSituationsPreloadedTrainingQuestion { get; set; }

        [JsonProperty("peutAfficherSaisieStage", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowSpecialSituationsInternshipQuestion { get; set; }

        /// <summary>
        /// The lists and nested objects have no NullValueHandling, so a null one is written as an
        /// explicit JSON null, and readers must expect null when the key is absent.
        /// </summary>
        [JsonProperty("documentsAEnvoyer")]
        public List<ToSendAttachmentDto> ToSendAttachments { get; set; }

        [JsonProperty("urlPdf", NullValueHandling = NullValueHandling.Ignore)]
        public string ProofOfDeclarationUrl { get; set; }

        [JsonProperty("afficheRechercheEmploi", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowJobSearch { get; set; }

        [JsonProperty("indicateur", NullValueHandling = NullValueHandling.Ignore)]
        public IndicatorsDto Indicators { get; set; }
    }
}
