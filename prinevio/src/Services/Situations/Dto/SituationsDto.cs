/*
 * Defines the JSON shape of the situations response, a root object with four sections:
 * registration, status update, compensation and senior training. JsonProperty maps each section
 * and field from its French JSON name. Fields marked NullValueHandling.Ignore skip a JSON null
 * while deserializing, so the property keeps its type's default. Any section or field missing from
 * the payload stays null or at that default.
 */
using Newtonsoft.Json;
using System;

namespace prinevio.Sources.Services.Situations.Dto
{
    /// <summary>
    /// Root of the response, where each section is null when the payload omits it.
    /// </summary>
    public class SituationsDto
    {
        [JsonProperty("inscription")]
        public RegisterSituationDto RegisterSituationDto { get; set; }

        [JsonProperty("actualisation")]
        public StatusUpdateSituationDto StatusUpdateSituationDto { get; set; }

        [JsonProperty("indemnisation")]
        public CompensationSituationDto CompensationSituationDto { get; set; }

        [JsonProperty("formationSenior")]
        public SeniorTrainingSituationDto SeniorTrainingSituationDto { get; set; }
    }

    public class RegisterSituationDto
    {
        [JsonProperty("codeStatut")]
        public string StatusCode { get; set; }

        /// <summary>
        /// A skipped null leaves this at DateTime.MinValue, so readers cannot tell a null date from
        /// a missing one.
        /// </summary>
        [JsonProperty("dateInscription", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime RegisterDate { get; set; }

        [JsonProperty("dateEcheanceBrouillon", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime DraftDeadlineDate { get; set; }

        [JsonProperty("dateRadiation", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime RadiationDate { get; set; }

        [JsonProperty("topIntermittentSpectacle")]
        public bool IsPeriodicShowbizWorker { get; set; }

        [JsonProperty("categorieIndividu")]
        public int Category { get; set; }
    }

    public class StatusUpdateSituationDto
    {
        [JsonProperty("codeStatut")]
        public string StatusCode { get; set; }

        [JsonProperty("dateDerniereActualisation")]
        public DateTime LastStatusUpdateDate { get; set; }

        /// <summary>
        /// Three periods relative to the current one; each is null when its JSON field is missing
        /// or null.
        /// </summary>
        [JsonProperty("periodeCourante")]
        public SituationPeriodDto CurrentPeriod { get; set; }

        [JsonProperty("periodePrecedante")]
        public SituationPeriodDto PreviousPeriod { get; set; }

        [JsonProperty("periodeProchaine")]
        public SituationPeriodDto NextPeriod { get; set; }
    }

    /// <summary>
    /// Both bounds lack NullValueHandling.Ignore, so a present period object needs a date in each.
    /// </summary>
    public class SituationPeriodDto
    {
        [JsonProperty("debut")]
        public DateTime StartDate { get; set; }

        [JsonProperty("fin")]
        public DateTime EndDate { get; set; }
    }

    /// <summary>
    /// Every field here except the degressivity flag and the reduced daily amount ignores nulls.
    /// When skipped, amounts default to 0, dates to DateTime.MinValue and flags to false.
    /// </summary>
    public class CompensationSituationDto
    {
        [JsonProperty("codeStatut", NullValueHandling = NullValueHandling.Ignore)]
        public string StatusCode { get; set; }

        [JsonProperty("dureeReliquat", NullValueHandling = NullValueHandling.Ignore)]
        public int RemainingDuration { get; set; }

        [JsonProperty("typeAllocation", NullValueHandling = NullValueHandling.Ignore)]
        public string CompensationTypeCode { get; set; }

        [JsonProperty("dateMaximumIndemnisation", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime EndDateCompensationIS { get; set; }

        [JsonProperty("topEnCoursDIndemnisationAre", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsCompensationAreInProgress { get; set; }

        /// <summary>
        /// This is the only nullable date in the response, so a missing or null value reads as null
        /// rather than DateTime.MinValue.
        /// </summary>
        [JsonProperty("dateDecheanceDroitAre", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? CompensationExpirationDate { get; set; }

        [JsonProperty("dateReliquat", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime RemainingDate { get; set; }

        [JsonProperty("montantReliquatBrutJour", NullValueHandling = NullValueHandling.Ignore)]
        public double DailyAllocation { get; set; }

        [JsonProperty("dateComptableIndemnisation", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime AccountingDate { get; set; }

        [JsonProperty("montantIndemnisation", NullValueHandling = NullValueHandling.Ignore)]
        public double MonthlyAmount { get; set; }

        [JsonProperty("salaireMoyenBrutJour", NullValueHandling = NullValueHandling.Ignore)]
        public double DailySalary { get; set; }

        /// <summary>
        /// This flag and the reduced daily amount below have no NullValueHandling setting, so a
        /// JSON null for them is not skipped.
        /// </summary>
        [JsonProperty("estDroitSoumisDegressivite")]
        public bool IsCompensationDegressive { get; set; }

        [JsonProperty("allocationJournaliereTauxReduit")]
        public double ReducedDailyCompensation { get; set; }

        [JsonProperty("dateBasculeTauxReduit", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime ReducedRateCompensationStartDate { get; set; }
    }

    /// <summary>
    /// A skipped null leaves each counter at 0, which looks the same as a real zero.
    /// </summary>
    public class SeniorTrainingSituationDto
    {
        [JsonProperty("dureeReliquatAllongementSenior", NullValueHandling = NullValueHandling.Ignore)]
        public int RemainingExtensionDurationSenior { get; set; }

        [JsonProperty("joursFormationConsommes", NullValueHandling = NullValueHandling.Ignore)]
        public int RemainingExtensionDaysSpent { get; set; }

        [JsonProperty("dureeInitialAllongementSenior", NullValueHandling = NullValueHandling.Ignore)]
        public int AllocationExtensionDurationSenior { get; set; }
    }
}
