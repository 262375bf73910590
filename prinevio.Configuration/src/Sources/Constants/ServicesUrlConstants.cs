/*
 * Builds every endpoint address by appending a path to one of two base addresses, so each
 * service's location is a single compile-time constant string. Most endpoints hang off API, and
 * only the four Brasabex status-update calls hang off BRASABEX. Templates that carry {0} are
 * completed with string.Format; the other addresses have no placeholder.
 */
namespace prinevio.Configuration.Sources.Constants
{
    /// <summary>
    /// Endpoints of this machine's environment: the stand-in servers of stubs/Backend. Pinned
    /// services answer over HTTPS; the Brasabex services, whose client checks certificates without
    /// pinning, answer over plain HTTP on a second port. {0} is the identifier callers format in.
    /// </summary>
    public static class ServicesUrlConstants
    {
        /// <summary>
        /// This is internal so that EnvironmentConstants and ValterenConstants in this assembly can
        /// build their addresses from it, which means a change of host or port here moves all of
        /// those addresses too. It has no trailing slash because every path appended to it starts
        /// with "/".
        /// </summary>
        internal const string API = "https://localhost:47443";
        internal const string BRASABEX = "http://localhost:47080/brasabex";

        /// <summary>
        /// These are consts built from consts, so the compiler folds each concatenation into one
        /// literal. Any assembly that reads them embeds that literal and keeps the old value until
        /// it is rebuilt.
        /// </summary>
        public const string URL_BRASABEX_STATUS_UPDATE_CALENDAR = BRASABEX + "/actualisation/calendrier";
        public const string URL_BRASABEX_STATUS_UPDATE_LOGIN = BRASABEX + "/actualisation/connexion";
        public const string URL_BRASABEX_STATUS_UPDATE_EVT_SET = BRASABEX + "/actualisation/evenements";
        public const string URL_BRASABEX_STATUS_UPDATE_INFODSM = BRASABEX + "/actualisation/infodsm";

        /// <summary>
        /// These use the same resource names as the evenements and infodsm pair above, but under
        /// the versioned /actualisation/v1 path on API instead of the Brasabex base.
        /// </summary>
        public const string URL_VALTEREN_STATUS_UPDATE_EVT_SET = API + "/actualisation/v1/evenements";
        public const string URL_VALTEREN_STATUS_UPDATE_INFODSM = API + "/actualisation/v1/infodsm";

        public const string URL_ALLOCATION_REQUEST = API + "/dal/v1/demande";
        public const string URL_ALLOCATION_REQUEST_ELIGIBILITY = API + "/dal/v1/eligibilite";
        public const string URL_ALLOCATION_REQUEST_CONSENT_TO_REVIEW = API + "/dal/v1/consentement";
        public const string URL_ALLOCATION_REQUEST_SET_CONSENT_ORIGIN = API + "/dal/v1/consentement/origine";

        public const string URL_ATTESTATION_PDF = API + "/attestations/v1/pdf";
        public const string URL_ATTESTATION_COURRIER = API + "/attestations/v1/courrier";

        public const string URL_STATUS_CHANGE_LIST = API + "/changements-situation/v1/liste";
        public const string URL_STATUS_CHANGE_DECLARATION = API + "/changements-situation/v1/declaration";

        public const string URL_MAILBOX_GET_MAIL_COUNT = API + "/courriers/v1/compteur";
        public const string URL_MAILBOX_LIST = API + "/courriers/v1/courriers";
        public const string URL_MAILBOX_TEMPLATE_LIST = API + "/courriers/v1/modeles";
        public const string URL_MAILBOX_GET_MAIL = API + "/courriers/v1/courriers/{0}";

        /// <summary>
        /// The list address is the item address URL_UPLOAD_GET without its trailing /{0}, and the
        /// counter is a sibling path under documents.
        /// </summary>
        public const string URL_UPLOAD_LIST = API + "/justificatifs/v1/documents";
        public const string URL_UPLOAD_COUNT = API + "/justificatifs/v1/documents/compteur";
        public const string URL_UPLOAD_GET = API + "/justificatifs/v1/documents/{0}";
        public const string URL_UPLOAD_ARCHIVE = API + "/justificatifs/v1/documents/{0}/archivage";
        /// <summary>
        /// The three conversions/{0} templates below (statut, enregistrement, document) all take
        /// the identifier of the same conversion in the same slot.
        /// </summary>
        public const string URL_UPLOAD_CONVERSION = API + "/justificatifs/v1/conversions";
        public const string URL_UPLOAD_CONVERSION_STATUS = API + "/justificatifs/v1/conversions/{0}/statut";
        public const string URL_UPLOAD_SAVE_CONVERSION = API + "/justificatifs/v1/conversions/{0}/enregistrement";
        public const string URL_UPLOAD_GET_CONVERTED_DOCUMENT = API + "/justificatifs/v1/conversions/{0}/document";
        public const string URL_UPLOAD_CONTEXTS = API + "/justificatifs/v1/contextes";

        public const string URL_FILE_BENEFICIARY_PAYMENTS_AND_DEBTS = API + "/indemnisation/v1/paiements-creances";
        public const string URL_FILE_BENEFICIARY_BACK_TO_WORK_SIMULATOR = API + "/indemnisation/v1/simulation-reprise";

        public const string URL_FACADE_USER_TYPOLOGY = API + "/facade/v1/typologie";
        public const string URL_FACADE_CIVIL_STATE = API + "/facade/v1/etat-civil";
        public const string URL_FACADE_SITUATIONS = API + "/facade/v1/situations";
        public const string URL_FACADE_AGENT = API + "/facade/v1/conseiller";
        public const string URL_FACADE_FILE_BENEFICIARY = API + "/facade/v1/dossier";

        public const string URL_AGENCY_GET_PLACES = API + "/agences/v1/lieux";
        public const string URL_AGENCY_GET_AGENCIES_BASE = API + "/agences/v1/agences";
        public const string URL_AGENCY_GET_AGENCIES_BY_PLACE = API + "/agences/v1/recherche-par-lieu";

        public const string URL_ENRICHED_ACTUALIZATION_SAVE_ACTIVITES = API + "/actualisation-enrichie/v1/activites";
        /// <summary>
        /// Each .../brouillon address is its save address with /brouillon appended. The
        /// maintain-registration one is the exception: its counterpart is
        /// URL_ENRICHED_ACTUALIZATION_VALIDATE_DECLARATION at /validation. The confidence-level
        /// save has no brouillon address.
        /// </summary>
        public const string URL_ENRICHED_ACTUALIZATION_FINISH_LATER_ACTIVITES = API + "/actualisation-enrichie/v1/activites/brouillon";
        public const string URL_ENRICHED_ACTUALIZATION_SAVE_JOB_SEARCH = API + "/actualisation-enrichie/v1/demarches";
        public const string URL_ENRICHED_ACTUALIZATION_FINISH_LATER_JOB_SEARCH = API + "/actualisation-enrichie/v1/demarches/brouillon";
        public const string URL_ENRICHED_ACTUALIZATION_SAVE_CONFIDENCE_LEVEL = API + "/actualisation-enrichie/v1/autres-informations";
        public const string URL_ENRICHED_ACTUALIZATION_SAVE_SPECIAL_SITATIONS = API + "/actualisation-enrichie/v1/situations-particulieres";
        public const string URL_ENRICHED_ACTUALIZATION_FINISH_LATER_SPECIAL_SITATIONS = API + "/actualisation-enrichie/v1/situations-particulieres/brouillon";
        public const string URL_ENRICHED_ACTUALIZATION_FINISH_LATER_MAINTAIN_REGISTRATION = API + "/actualisation-enrichie/v1/validation/brouillon";
        public const string URL_ENRICHED_ACTUALIZATION_VALIDATE_DECLARATION = API + "/actualisation-enrichie/v1/validation";
        public const string URL_ENRICHED_ACTUALIZATION_GET_DECLARATION = API + "/actualisation-enrichie/v1/declaration";
        /// <summary>
        /// This shares the actualisation-enrichie/v1 base with
        /// DAC_PROOF_OF_DECLARATION_PDF_URL_BASE below. That base ends without a slash because
        /// urlPdf starts with one, so "/justificatifs-declaration/x" yields
        /// .../actualisation-enrichie/v1/justificatifs-declaration/x.
        /// </summary>
        public const string URL_DAC_GET_MY_JOB_SEARCH_REFERENTIAL = API + "/actualisation-enrichie/v1/referentiel-demarches";
        /// <summary>
        /// The declaration's urlPdf ("/justificatifs-declaration/...") is appended to it.
        /// </summary>
        public const string DAC_PROOF_OF_DECLARATION_PDF_URL_BASE = API + "/actualisation-enrichie/v1";

        public const string URL_GET_JOB_PROFILE = API + "/profil/v1/metiers-recherches";

        /// <summary>
        /// None of the eleven rdv addresses has a {0} placeholder, so each is used exactly as
        /// written.
        /// </summary>
        public const string URL_PRDVL_HAS_ACCESS = API + "/rdv/v1/acces";
        public const string URL_PRDVL_USER_CONTACT_INFO = API + "/rdv/v1/coordonnees";
        public const string URL_PRDVL_CONFIG_PRDVL = API + "/rdv/v1/configuration";
        public const string URL_PRDVL_SUBJECTS = API + "/rdv/v1/sujets";
        public const string URL_PRDVL_NEXT_APPOINTMENTS = API + "/rdv/v1/prochains-creneaux";
        public const string URL_PRDVL_ALREADY_PLANNED_APPOINTMENT = API + "/rdv/v1/rdv-planifies";
        public const string URL_PRDVL_PLANNING = API + "/rdv/v1/planning";
        public const string URL_PRDVL_SAVE_APPOINTMENT = API + "/rdv/v1/rendez-vous";
        public const string URL_PRDVL_INCOMING_APPOINTMENTS = API + "/rdv/v1/rendez-vous-a-venir";
        public const string URL_PRDVL_REFERENTIAL_CANCEL_REASONS = API + "/rdv/v1/motifs-annulation";
        public const string URL_PRDVL_CANCEL_APPOINTMENT = API + "/rdv/v1/annulation";

        public const string URL_SUGGESTIONS_GENERATION = API + "/suggestions/v1/generation";
        public const string URL_SUGGESTIONS_COUNT = API + "/suggestions/v1/compteur";
    }
}
