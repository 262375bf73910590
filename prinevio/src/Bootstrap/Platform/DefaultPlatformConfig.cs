/*
 * Supplies the default platform configuration. Every endpoint property just returns a matching
 * constant from ServicesUrlConstants. MakeHeaders builds request headers on each call.
 * MakePamHeaders extends those headers, so any change to MakeHeaders also reaches PAM requests.
 * The OAuth2 settings are assembled once per instance from the environment and Valteren constants.
 */
using System;
using System.Collections.Generic;
using prinevio.Configuration.Sources.Constants;
using prinevio.Sources.Services.Configuration.Firebase;
using prinevio.Sources.Services.Platform;
using NormeZo.Net.OAuth2;

namespace prinevio.Sources.Bootstrap.Platform
{
    /// <summary>
    /// The "Default" ID distinguishes this implementation from other IIxsaVexPlatformConfiguration
    /// implementations.
    /// </summary>
    public class DefaultPlatformConfig : IIxsaVexPlatformConfiguration
    {
        /// <summary>
        /// Identifies this configuration among IIxsaVexPlatformConfiguration implementations.
        /// </summary>
        public string ID => "Default";

        /// <summary>
        /// Brasabex status update endpoints. Like every URL property here, each is an
        /// expression-bodied getter that returns its constant unchanged.
        /// </summary>
        public string BrasabexStatusUpdateCalendarUrl => ServicesUrlConstants.URL_BRASABEX_STATUS_UPDATE_CALENDAR;
        public string BrasabexStatusUpdateLoginUrl => ServicesUrlConstants.URL_BRASABEX_STATUS_UPDATE_LOGIN;
        public string BrasabexStatusUpdateEvtSetUrl => ServicesUrlConstants.URL_BRASABEX_STATUS_UPDATE_EVT_SET;
        public string BrasabexStatusUpdateInfoDsmUrl => ServicesUrlConstants.URL_BRASABEX_STATUS_UPDATE_INFODSM;

        /// <summary>
        /// Valteren status update, allocation request, attestation and status change endpoints.
        /// </summary>
        public string ValterenStatusUpdateEvtSetUrl => ServicesUrlConstants.URL_VALTEREN_STATUS_UPDATE_EVT_SET;
        public string ValterenStatusUpdateInfoDsmUrl => ServicesUrlConstants.URL_VALTEREN_STATUS_UPDATE_INFODSM;
        public string AllocationRequestUrl => ServicesUrlConstants.URL_ALLOCATION_REQUEST;
        public string AllocationRequestEligibilityUrl => ServicesUrlConstants.URL_ALLOCATION_REQUEST_ELIGIBILITY;
        public string AllocationRequestConsentToReviewUrl => ServicesUrlConstants.URL_ALLOCATION_REQUEST_CONSENT_TO_REVIEW;
        public string AllocationRequestSetConsentOriginUrl => ServicesUrlConstants.URL_ALLOCATION_REQUEST_SET_CONSENT_ORIGIN;
        public string AttestationPdfUrl => ServicesUrlConstants.URL_ATTESTATION_PDF;
        public string AttestationCourrierUrl => ServicesUrlConstants.URL_ATTESTATION_COURRIER;
        public string StatusChangeListUrl => ServicesUrlConstants.URL_STATUS_CHANGE_LIST;
        public string StatusChangeDeclarationUrl => ServicesUrlConstants.URL_STATUS_CHANGE_DECLARATION;

        /// <summary>
        /// Mailbox endpoints for the mail count, mail list, template list and single mail
        /// retrieval.
        /// </summary>
        public string MailCountUrl => ServicesUrlConstants.URL_MAILBOX_GET_MAIL_COUNT;
        public string MailListUrl => ServicesUrlConstants.URL_MAILBOX_LIST;
        public string MailTemplateListUrl => ServicesUrlConstants.URL_MAILBOX_TEMPLATE_LIST;
        public string MailGetUrl => ServicesUrlConstants.URL_MAILBOX_GET_MAIL;

        /// <summary>
        /// Upload endpoints. String and string name the same type, so the mixed spelling has no
        /// effect.
        /// </summary>
        public string UploadListUrl => ServicesUrlConstants.URL_UPLOAD_LIST;
        public string UploadCountUrl => ServicesUrlConstants.URL_UPLOAD_COUNT;
        public String UploadGetUrl => ServicesUrlConstants.URL_UPLOAD_GET;
        public string UploadConversionUrl => ServicesUrlConstants.URL_UPLOAD_CONVERSION;
        public string UploadConversionStatusUrl => ServicesUrlConstants.URL_UPLOAD_CONVERSION_STATUS;
        public String UploadSaveConversionUrl => ServicesUrlConstants.URL_UPLOAD_SAVE_CONVERSION;
        public string UploadGetConvertedDocumentUrl => ServicesUrlConstants.URL_UPLOAD_GET_CONVERTED_DOCUMENT;
        public string UploadContextsUrl => ServicesUrlConstants.URL_UPLOAD_CONTEXTS;
        public String UploadArchiveUrl => ServicesUrlConstants.URL_UPLOAD_ARCHIVE;

        /// <summary>
        /// Beneficiary file endpoints for payments and debts, and for the back-to-work simulator.
        /// </summary>
        public string PaymentsAndDebtsUrl => ServicesUrlConstants.URL_FILE_BENEFICIARY_PAYMENTS_AND_DEBTS;

        public string BackToWorkSimulatorUrl => ServicesUrlConstants.URL_FILE_BENEFICIARY_BACK_TO_WORK_SIMULATOR;

        /// <summary>
        /// Facade endpoints for user data, plus the agency lookups.
        /// </summary>
        public string UserTypologyUrl => ServicesUrlConstants.URL_FACADE_USER_TYPOLOGY;
        public string CivilStateUrl => ServicesUrlConstants.URL_FACADE_CIVIL_STATE;
        public string SituationsUrl => ServicesUrlConstants.URL_FACADE_SITUATIONS;
        public string AgentUrl => ServicesUrlConstants.URL_FACADE_AGENT;
        public string FileBeneficiaryUrl => ServicesUrlConstants.URL_FACADE_FILE_BENEFICIARY;
        public string AgencyGetPlacesUrl => ServicesUrlConstants.URL_AGENCY_GET_PLACES;
        public string AgencyGetAgenciesBaseUrl => ServicesUrlConstants.URL_AGENCY_GET_AGENCIES_BASE;
        public string AgencyGetAgenciesByPlaceUrl => ServicesUrlConstants.URL_AGENCY_GET_AGENCIES_BY_PLACE;

        /// <summary>
        /// Enriched actualization endpoints, paired as save and finish-later variants per section,
        /// with separate validate and get calls for the declaration.
        /// </summary>
        public string EnrichedActualizationSaveActivitesUrl => ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_SAVE_ACTIVITES;
        public string EnrichedActualizationFinishLaterActivitesUrl => ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_FINISH_LATER_ACTIVITES;
        public string EnrichedActualizationSaveJobSearchUrl => ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_SAVE_JOB_SEARCH;
        public string EnrichedActualizationFinishLaterJobSearchUrl => ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_FINISH_LATER_JOB_SEARCH;
        public string EnrichedActualizationSaveConfidenceLevelUrl => ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_SAVE_CONFIDENCE_LEVEL;
        public string EnrichedActualizationSaveSpecialSituationsUrl => ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_SAVE_SPECIAL_SITATIONS;
        public string EnrichedActualizationFinishLaterSpecialSituationsUrl => ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_FINISH_LATER_SPECIAL_SITATIONS;
        public string EnrichedActualizationFinishLaterMaintainRegistrationUrl => ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_FINISH_LATER_MAINTAIN_REGISTRATION;
        public string EnrichedActualizationValidateDeclarationUrl => ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_VALIDATE_DECLARATION;
        public string EnrichedActualizationGetDeclarationUrl => ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_GET_DECLARATION;

        public string DacGetMyJobSearchReferentialUrl => ServicesUrlConstants.URL_DAC_GET_MY_JOB_SEARCH_REFERENTIAL;
        public string DacProofOfDeclarationPdfUrlBase => ServicesUrlConstants.DAC_PROOF_OF_DECLARATION_PDF_URL_BASE;

        public string GetJobProfileUrl => ServicesUrlConstants.URL_GET_JOB_PROFILE;

        /// <summary>
        /// Prdvl endpoints. PrdvlGetCancelReasonsUrl maps to URL_PRDVL_REFERENTIAL_CANCEL_REASONS,
        /// so searching by the property name will not find the constant.
        /// </summary>
        public string PrdvlAlreadyPlannedAppointmentUrl => ServicesUrlConstants.URL_PRDVL_ALREADY_PLANNED_APPOINTMENT;
        public string PrdvlConfigPrdvlUrl => ServicesUrlConstants.URL_PRDVL_CONFIG_PRDVL;
        public string PrdvlHasAccessUrl => ServicesUrlConstants.URL_PRDVL_HAS_ACCESS;
        public string PrdvlIncomingAppointmentsUrl => ServicesUrlConstants.URL_PRDVL_INCOMING_APPOINTMENTS;
        public string PrdvlGetCancelReasonsUrl => ServicesUrlConstants.URL_PRDVL_REFERENTIAL_CANCEL_REASONS;
        public string PrdvlCancelAppointmentUrl => ServicesUrlConstants.URL_PRDVL_CANCEL_APPOINTMENT;
        public string PrdvlNextAppointmentsUrl => ServicesUrlConstants.URL_PRDVL_NEXT_APPOINTMENTS;
        public string PrdvlPlanningUrl => ServicesUrlConstants.URL_PRDVL_PLANNING;
        public string PrdvlSaveAppointmentUrl => ServicesUrlConstants.URL_PRDVL_SAVE_APPOINTMENT;
        public string PrdvlSubjectsUrl => ServicesUrlConstants.URL_PRDVL_SUBJECTS;
        public string PrdvlUserContactInfoUrl => ServicesUrlConstants.URL_PRDVL_USER_CONTACT_INFO;

        public string SuggestionsGenerationUrl => ServicesUrlConstants.URL_SUGGESTIONS_GENERATION;
        public string SuggestionsCountUrl => ServicesUrlConstants.URL_SUGGESTIONS_COUNT;

        /// <summary>
        /// Names the configuration provider by the ID constant declared on
        /// FirebaseConfigurationProvider, which ties this configuration to that provider.
        /// </summary>
        public string ConfigurationProviderId => FirebaseConfigurationProvider.FIREBASE_CONFIG_PROVIDER_ID;

        /// <summary>
        /// Returns a new dictionary on every call, so callers can add entries without affecting
        /// other requests; MakePamHeaders relies on this. With the defaults, the result is {media:
        /// M, Accept: application/json}. MakeHeaders(false, null) returns an empty dictionary.
        /// </summary>
        public Dictionary<string, string> MakeHeaders(bool withMedia = true, string accept = "application/json")
        {
            var dict = new Dictionary<string, string>();
            if (withMedia)
            {
                // The media header is present only when withMedia is true.
                dict.Add("media", "M");
            }

            // A null, empty or whitespace-only accept value leaves the Accept header out entirely
            // instead of sending a blank one.
            if (!string.IsNullOrWhiteSpace(accept))
            {
                dict.Add("Accept", accept);
            }

            return dict;
        }

        /// <summary>
        /// Adds Features-Enabled: PAM on top of the base headers. Dictionary.Add throws if the key
        /// already exists, but MakeHeaders never sets that key, so the call succeeds. For example,
        /// MakePamHeaders(false) yields {Accept: application/json, Features-Enabled: PAM}.
        /// </summary>
        public Dictionary<string, string> MakePamHeaders(bool withMedia = true, string accept = "application/json")
        {
            var dict = this.MakeHeaders(withMedia, accept);
            dict.Add("Features-Enabled", "PAM");
            return dict;
        }

        /// <summary>
        /// A get-only auto-property initialized once per instance, so every read returns the same
        /// OAuth2Config object. The client id and secret come from EnvironmentConstants; the realm,
        /// scope, redirect URI, auth server host and the authorize, token and end-session URLs come
        /// from ValterenConstants.
        /// </summary>
        public OAuth2Config OAuth2Config { get; } = new OAuth2Config
        {
            ClientId = EnvironmentConstants.VALTEREN_CLIENT_ID,
            ClientSecret = EnvironmentConstants.VALTEREN_CLIENT_SECRET,
            Realm = ValterenConstants.VALTEREN_REALM,
            Scope = ValterenConstants.VALTEREN_SCOPE,
            RedirectUri = ValterenConstants.VALTEREN_REDIRECT_URI,
            AuthServerHost = ValterenConstants.VALTEREN_AUTH_SERVER_URL,
            AuthorizeUrl = ValterenConstants.URL_VALTEREN_AUTHORIZE,
            GetAccessTokenUrl = ValterenConstants.URL_VALTEREN_ACCESS_TOKEN,
            EndSessionUrl = ValterenConstants.URL_VALTEREN_END_SESSION
        };
    }
}
