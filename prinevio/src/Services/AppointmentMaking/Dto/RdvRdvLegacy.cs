/*
 * Plain data classes that mirror the appointment service's JSON, with Newtonsoft JsonProperty
 * attributes binding each property to its JSON key. They hold no logic. A planning nests weeks,
 * days and time slots, an appointment nests an agency and its address lines, and a subject nests
 * its sub-subjects, whose nature goes through JsonSubjectTypeConverter. Properties marked
 * NullValueHandling.Ignore are left out of serialized JSON when null, and they are left untouched
 * when the incoming JSON holds null.
 */
namespace prinevio.Sources.Services.AppointmentMaking.Dto
{
    using Newtonsoft.Json;
    using prinevio.Sources.Model.AppointmentMaking.Enum;
    using prinevio.Sources.Services.AppointmentMaking.Converters;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// An agency entry listed in a planning; address, postal code with city, and site name come as
    /// separate strings.
    /// </summary>
    public class AgencyInfoDto
    {
        [JsonProperty("adresse")]
        public string Address { get; set; }

        [JsonProperty("codePostalAndVille")]
        public string PostalCodeAndCity { get; set; }

        [JsonProperty("nomSite")]
        public string Name { get; set; }

        [JsonProperty("codeSafirAgence")]
        public string IdAgency { get; set; }
    }

    /// <summary>
    /// Newtonsoft parses the "date" value into NextAppointmentDate; AppointmentsCount stays 0 when
    /// its key is absent.
    /// </summary>
    public class AlreadyPlannedAppointmentDto
    {
        [JsonProperty("date")]
        public DateTime NextAppointmentDate { get; set; }

        [JsonProperty("nbRdv")]
        public int AppointmentsCount { get; set; }
    }

    /// <summary>
    /// Id is a long, so the JSON id must be an integer within long range or deserialization fails.
    /// </summary>
    public class AppointmentCancelReasonDto
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("libelle")]
        public string Label { get; set; }
    }

    /// <summary>
    /// Date and Time arrive as separate strings and are not parsed here, and Type is the raw
    /// contact method code rather than an AppointmentType.
    /// </summary>
    public class AppointmentDto
    {
        [JsonProperty("methodeContactId")]
        public string Type { get; set; }

        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("heure")]
        public string Time { get; set; }

        [JsonProperty("duree")]
        public int DurationInMinutes { get; set; }

        [JsonProperty("commentaire")]
        public string Comment { get; set; }

        [JsonProperty("motifLibelle")]
        public string SubjectLabel { get; set; }

        [JsonProperty("idEncrypted")]
        public string Id { get; set; }

        [JsonProperty("numeroTelephone")]
        public string Phone { get; set; }

        [JsonProperty("uniteAgence")]
        public AgencyDto Agency { get; set; }

        [JsonProperty("urlVisio")]
        public string UrlVisio { get; set; }

        [JsonProperty("prenomConseiller")]
        public string AgentFirstname { get; set; }

        [JsonProperty("nomConseiller")]
        public string AgentLastname { get; set; }

        /// <summary>
        /// An absent or null value leaves IdDeafHelp null; when it is serialized while null, the
        /// key is omitted.
        /// </summary>
        [JsonProperty("idTypeAccompagnementAdeda", NullValueHandling = NullValueHandling.Ignore)]
        public long? IdDeafHelp { get; set; }
    }

    /// <summary>
    /// Only the main address and the long label are mapped; by default Newtonsoft ignores other
    /// JSON keys.
    /// </summary>
    public class AgencyDto
    {
        [JsonProperty("adressePrincipale")]
        public AdrdessDto Address { get; set; }

        [JsonProperty("libelleLong")]
        public string LongLabel { get; set; }
    }

    public class AdrdessDto
    {
        [JsonProperty("ligne4")]
        public string Line4 { get; set; }

        [JsonProperty("ligne6")]
        public string Line6 { get; set; }
    }

    /// <summary>
    /// When serialized, non-nullable fields such as SubSubjectId and Duration are always written,
    /// as 0 if never set, while the ignore-null fields are dropped whenever they are null.
    /// </summary>
    public class AppointmentRequestDto
    {
        [JsonProperty("mail")]
        public string Email { get; set; }

        [JsonProperty("telephone")]
        public string Phone { get; set; }

        [JsonProperty("idTypeAccompagnementAdeda", NullValueHandling = NullValueHandling.Ignore)]
        public long? IdDeafHelp { get; set; }

        [JsonProperty("sujetId")]
        public string SubjectCode { get; set; }

        [JsonProperty("motifId")]
        public long SubSubjectId { get; set; }

        [JsonProperty("motifLibelle")]
        public string SubSubjectLabel { get; set; }

        [JsonProperty("methodeContactId")]
        public string Type { get; set; }

        [JsonProperty("idActivite")]
        public decimal IdActivity { get; set; }

        [JsonProperty("date")]
        public string Date { get; set; }

        [JsonProperty("heure")]
        public string Time { get; set; }

        [JsonProperty("duree")]
        public int Duration { get; set; }

        [JsonProperty("commentaire")]
        public string Comment { get; set; }

        /// <summary>
        /// A request without a reminder leaves these three null, so none of their keys appear in
        /// the JSON.
        /// </summary>
        [JsonProperty("rappelPar", NullValueHandling = NullValueHandling.Ignore)]
        public string ReminderMethod { get; set; }

        [JsonProperty("mailRappel", NullValueHandling = NullValueHandling.Ignore)]
        public string ReminderEmail { get; set; }

        [JsonProperty("telephoneRappel", NullValueHandling = NullValueHandling.Ignore)]
        public string ReminderPhone { get; set; }
    }

    /// <summary>
    /// Access flags per subject and contact method; a key missing from the JSON leaves its flag
    /// false.
    /// </summary>
    public class ConfigPrdvlDto
    {
        [JsonProperty("accesIndemnite")]
        public bool HasAccessIndemnity { get; set; }

        [JsonProperty("accesIndemniteAgence")]
        public bool HasAccessIndemnityAgency { get; set; }

        [JsonProperty("accesIndemniteTel")]
        public bool HasAccessIndemnityTel { get; set; }

        [JsonProperty("accesIndemniteVisio")]
        public bool HasAccessIndemnityVisio { get; set; }

        [JsonProperty("accesPlacement")]
        public bool HasAccessPlacement { get; set; }

        [JsonProperty("accesPlacementAgence")]
        public bool HasAccessPlacementAgency { get; set; }

        [JsonProperty("accesPlacementTel")]
        public bool HasAccessPlacementTel { get; set; }

        [JsonProperty("accesPlacementVisio")]
        public bool HasAccessPlacementVisio { get; set; }

        [JsonProperty("hasConseillerReferent")]
        public bool HasReferentAgent { get; set; }

        [JsonProperty("isSUI")]
        public bool IsSui { get; set; }
    }

    public class HasAccessDto
    {
        [JsonProperty("hasAccess")]
        public bool HasAccess { get; set; }
    }

    /// <summary>
    /// DateTime cannot be null, so a null date in the JSON is skipped and the property keeps
    /// default(DateTime), which is DateTime.MinValue; callers can only detect a missing date by
    /// that value.
    /// </summary>
    public class NextAppointmentsDto
    {
        [JsonProperty("dateAgence", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime DateTimeAgency { get; set; }

        [JsonProperty("dateTelephone", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime DateTimePhone { get; set; }

        [JsonProperty("dateVisio", NullValueHandling = NullValueHandling.Ignore)]
        public DateTime DateTimeVisio { get; set; }
    }

    public class PlanningDayDto
    {
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        /// <summary>
        /// TimeSlots is null, not empty, when the key is absent.
        /// </summary>
        [JsonProperty("creneaux")]
        public List<TimeSlotDto> TimeSlots { get; set; }
    }

    /// <summary>
    /// AvailableTimeSlotNumber is read as sent and is not computed from Weeks.
    /// </summary>
    public class PlanningDto
    {
        [JsonProperty("agences")]
        public List<AgencyInfoDto> Agencies { get; set; }

        [JsonProperty("nbCreneauDisponible")]
        public int AvailableTimeSlotNumber { get; set; }

        [JsonProperty("semaines")]
        public List<PlanningWeekDto> Weeks { get; set; }
    }

    /// <summary>
    /// Only Monday to Friday are mapped; a day absent from the JSON stays null, and any other day
    /// key is ignored.
    /// </summary>
    public class PlanningWeekDto
    {
        [JsonProperty("lundi")]
        public PlanningDayDto Monday { get; set; }

        [JsonProperty("mardi")]
        public PlanningDayDto Tuesday { get; set; }

        [JsonProperty("mercredi")]
        public PlanningDayDto Wednesday { get; set; }

        [JsonProperty("jeudi")]
        public PlanningDayDto Thursday { get; set; }

        [JsonProperty("vendredi")]
        public PlanningDayDto Friday { get; set; }
    }

    public class SubjectDto
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("libelle")]
        public string Label { get; set; }

        [JsonProperty("motifs")]
        public List<SubSubjectDto> SubSubjects { get; set; }
    }

    public class SubSubjectDto
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("libelle")]
        public string Label { get; set; }

        /// <summary>
        /// The nature string passes through JsonSubjectTypeConverter, so an unrecognised code
        /// becomes SubjectType.UNKNOWN instead of failing deserialization.
        /// </summary>
        [JsonProperty("nature")]
        [JsonConverter(typeof(JsonSubjectTypeConverter))]
        public SubjectType Type { get; set; }

        /// <summary>
        /// Order is carried as sent; nothing here sorts by it.
        /// </summary>
        [JsonProperty("ordre")]
        public int Order { get; set; }
    }

    /// <summary>
    /// Each slot keeps its time as an unparsed string, next to the sub-activity id and agency code
    /// it belongs to.
    /// </summary>
    public class TimeSlotDto
    {
        [JsonProperty("heure")]
        public string Time { get; set; }

        [JsonProperty("duree")]
        public int Duration { get; set; }

        [JsonProperty("idSousActivite")]
        public long IdSubActivity { get; set; }

        [JsonProperty("codeSafirReception")]
        public string idAgency { get; set; }
    }

    /// <summary>
    /// Both fields are optional: null values are omitted when serializing, so sending only an email
    /// leaves out the phone key.
    /// </summary>
    public class UserContactInfoDto
    {
        [JsonProperty("email", NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }

        [JsonProperty("telephone", NullValueHandling = NullValueHandling.Ignore)]
        public string Phone { get; set; }
    }
}
