/*
 * Holds the special-situation answers in three groups: training and internship, sick and maternity
 * leave, and disability and retirement pensions. Each group is opened by an AnswerState passed
 * through JsonAnswerStateConverter. Within a group, nullable bool flags sit beside the detail
 * objects and the lists of preloaded entries. Every property has NullValueHandling.Ignore, so
 * nulls are left out of the JSON and each flag has three states: true, false or absent.
 */
using Newtonsoft.Json;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Services.EnrichedActualization.Converters;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations
{
    public class SpecialSituationsDto
    {
        [JsonProperty("reponseChapeauFormationStageRealisee", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonAnswerStateConverter))]
        public AnswerState TrainingAndInternshipAnswer
        {
            get; set;
        }

        /// <summary>
        /// HasTraining and Training are separate keys. Nothing in this class links the flag to
        /// whether the detail is present, so the JSON carries whatever combination was set.
        /// </summary>
        [JsonProperty("formationRealisee", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasTraining
        {
            get; set;
        }

        [JsonProperty("formation", NullValueHandling = NullValueHandling.Ignore)]
        public TrainingAndInternshipDto Training
        {
            get; set;
        }

        /// <summary>
        /// Preloaded trainings arrive as a list alongside the single entered Training. A null list
        /// omits the key, while an empty list writes an empty array.
        /// </summary>
        [JsonProperty("formationsDemarches", NullValueHandling = NullValueHandling.Ignore)]
        public List<PreloadedTrainingDto> PreloadedTrainings
        {
            get; set;
        }

        [JsonProperty("stageRealise", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasInternship
        {
            get; set;
        }

        /// <summary>
        /// Internship reuses TrainingAndInternshipDto, the same name-plus-PeriodDto shape as
        /// Training.
        /// </summary>
        [JsonProperty("stage", NullValueHandling = NullValueHandling.Ignore)]
        public TrainingAndInternshipDto Internship
        {
            get; set;
        }

        /// <summary>
        /// Leave uses two separate answers, SickAndBirthFemaleAnswer and SickLeaveMaleAnswer. It
        /// also has two PeriodDto fields, SickLeaveFemale and SickLeaveMale, under different keys.
        /// </summary>
        [JsonProperty("reponseChapeauArretDeTravail", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonAnswerStateConverter))]
        public AnswerState SickAndBirthFemaleAnswer
        {
            get; set;
        }

        [JsonProperty("reponseChapeauPeriodeArret", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonAnswerStateConverter))]
        public AnswerState SickLeaveMaleAnswer
        {
            get; set;
        }

        [JsonProperty("declareUnArretMaladie", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasSickLeaveFemale
        {
            get; set;
        }

        [JsonProperty("arretMaladie", NullValueHandling = NullValueHandling.Ignore)]
        public PeriodDto SickLeaveFemale
        {
            get; set;
        }

        [JsonProperty("periodeArret", NullValueHandling = NullValueHandling.Ignore)]
        public PeriodDto SickLeaveMale
        {
            get; set;
        }

        [JsonProperty("declareUnCongeMaternite", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasMaternityLeave
        {
            get; set;
        }

        /// <summary>
        /// Maternity leave and both pensions carry only a StartDateDto. Its date is always written
        /// once the object exists.
        /// </summary>
        [JsonProperty("congeMaternite", NullValueHandling = NullValueHandling.Ignore)]
        public StartDateDto MaternityLeave
        {
            get; set;
        }

        /// <summary>
        /// Preloaded leave entries, each carrying its own pair of PeriodDto values.
        /// </summary>
        [JsonProperty("arretsPrecharges", NullValueHandling = NullValueHandling.Ignore)]
        public List<PreloadedLeaveDto> PreloadedLeave
        {
            get; set;
        }

        [JsonProperty("reponseChapeauPensionInvaliditeRetraite", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(JsonAnswerStateConverter))]
        public AnswerState DisabilityAndRetirementAnswer
        {
            get; set;
        }

        [JsonProperty("percoitUnePensionInvalidite", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasDisabilityPension
        {
            get; set;
        }

        [JsonProperty("pensionInvalidite", NullValueHandling = NullValueHandling.Ignore)]
        public StartDateDto DisabilityPension
        {
            get; set;
        }

        [JsonProperty("percoitUnePensionRetraite", NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasRetirementPension
        {
            get; set;
        }

        [JsonProperty("pensionRetraite", NullValueHandling = NullValueHandling.Ignore)]
        public StartDateDto RetirementPension
        {
            get; set;
        }
    }
}
