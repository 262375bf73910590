/*
 * Presents the provider's current configuration as an IIxsaVexPlatformConfiguration, re-resolved
 * on every member access rather than captured once. Every URL, the OAuth2 settings, the provider
 * id and the two header builders forward directly to that object. The values therefore follow
 * whatever configuration the provider reports at the moment of the call. Switching configurations
 * needs no change here, but the facade keeps no copy of any value.
 */
using System.Collections.Generic;
using NormeZo.Net.OAuth2;
using SeldeTo.Core.Services.Platform;

namespace prinevio.Sources.Services.Platform
{
    /// <summary>
    /// Implementing both interfaces with a single set of forwarding members lets one instance be
    /// handed to code that expects either interface. Both views read the same current
    /// configuration.
    /// </summary>
    public class IxsaVexPlatformConfigurationFacade : IIxsaVexPlatformConfiguration, IPlatformConfiguration
    {
        /// <summary>
        /// This is the facade's only state. It holds the source of the current configuration, never
        /// a configuration object itself.
        /// </summary>
        private readonly IPlatformConfigurationProvider _provider;
        
        /// <summary>
        /// The provider is stored without a null check, so a null provider shows up only on the
        /// first member access, as a NullReferenceException from Config.
        /// </summary>
        public IxsaVexPlatformConfigurationFacade(IPlatformConfigurationProvider provider)
        {
            _provider = provider;
        }
        
        /// <summary>
        /// Re-read on every access. If the current configuration does not implement
        /// IIxsaVexPlatformConfiguration, the cast yields null and every member below throws
        /// NullReferenceException.
        /// </summary>
        private IIxsaVexPlatformConfiguration Config => _provider.CurrentConfig as IIxsaVexPlatformConfiguration;

        /// <summary>
        /// Each property repeats the cast on every read. Two consecutive reads can therefore come
        /// from different configurations if the provider's current one changes between them. Read
        /// the values once into locals when several must belong to the same configuration.
        /// </summary>
        public string ID => Config.ID;
        public string BrasabexStatusUpdateCalendarUrl => Config.BrasabexStatusUpdateCalendarUrl;
        public string BrasabexStatusUpdateLoginUrl => Config.BrasabexStatusUpdateLoginUrl;
        public string BrasabexStatusUpdateEvtSetUrl => Config.BrasabexStatusUpdateEvtSetUrl;
        public string BrasabexStatusUpdateInfoDsmUrl => Config.BrasabexStatusUpdateInfoDsmUrl;
        public string ValterenStatusUpdateEvtSetUrl => Config.ValterenStatusUpdateEvtSetUrl;
        public string ValterenStatusUpdateInfoDsmUrl => Config.ValterenStatusUpdateInfoDsmUrl;
        public string AllocationRequestUrl => Config.AllocationRequestUrl;
        public string AllocationRequestEligibilityUrl => Config.AllocationRequestEligibilityUrl;
        public string AllocationRequestConsentToReviewUrl => Config.AllocationRequestConsentToReviewUrl;
        public string AllocationRequestSetConsentOriginUrl => Config.AllocationRequestSetConsentOriginUrl;
        /// <summary>
        /// The URL properties return the configured string as it is. The facade does no joining,
        /// encoding or validation, so formatting is entirely up to the configuration that supplies
        /// them.
        /// </summary>
        public string AttestationPdfUrl => Config.AttestationPdfUrl;
        public string AttestationCourrierUrl => Config.AttestationCourrierUrl;
        public string StatusChangeListUrl => Config.StatusChangeListUrl;
        public string StatusChangeDeclarationUrl => Config.StatusChangeDeclarationUrl;
        public string MailListUrl => Config.MailListUrl;
        public string MailTemplateListUrl => Config.MailTemplateListUrl;
        public string MailGetUrl => Config.MailGetUrl;
        public string MailCountUrl => Config.MailCountUrl;
        public string UploadListUrl => Config.UploadListUrl;
        public string UploadCountUrl => Config.UploadCountUrl;
        public string UploadGetUrl => Config.UploadGetUrl;
        public string UploadGetConvertedDocumentUrl => Config.UploadGetConvertedDocumentUrl;
        public string UploadConversionUrl => Config.UploadConversionUrl;
        public string UploadConversionStatusUrl => Config.UploadConversionStatusUrl;
        public string UploadSaveConversionUrl => Config.UploadSaveConversionUrl;
        public string UploadContextsUrl => Config.UploadContextsUrl;
        public string UploadArchiveUrl => Config.UploadArchiveUrl;
        public string PaymentsAndDebtsUrl => Config.PaymentsAndDebtsUrl;
        public string BackToWorkSimulatorUrl => Config.BackToWorkSimulatorUrl;
        public string UserTypologyUrl => Config.UserTypologyUrl;
        public string CivilStateUrl => Config.CivilStateUrl;
        public string SituationsUrl => Config.SituationsUrl;
        public string AgentUrl => Config.AgentUrl;
        public string FileBeneficiaryUrl => Config.FileBeneficiaryUrl;
        public string AgencyGetPlacesUrl => Config.AgencyGetPlacesUrl;
        public string AgencyGetAgenciesByPlaceUrl => Config.AgencyGetAgenciesByPlaceUrl;
        public string AgencyGetAgenciesBaseUrl => Config.AgencyGetAgenciesBaseUrl;
        public string EnrichedActualizationSaveActivitesUrl => Config.EnrichedActualizationSaveActivitesUrl;
        public string EnrichedActualizationFinishLaterActivitesUrl =>
            Config.EnrichedActualizationFinishLaterActivitesUrl;
        public string EnrichedActualizationSaveJobSearchUrl => Config.EnrichedActualizationSaveJobSearchUrl;
        public string EnrichedActualizationFinishLaterJobSearchUrl =>
            Config.EnrichedActualizationFinishLaterJobSearchUrl;
        public string EnrichedActualizationSaveConfidenceLevelUrl =>
            Config.EnrichedActualizationSaveConfidenceLevelUrl;
        public string EnrichedActualizationSaveSpecialSituationsUrl =>
            Config.EnrichedActualizationSaveSpecialSituationsUrl;
        public string EnrichedActualizationFinishLaterSpecialSituationsUrl =>
            Config.EnrichedActualizationFinishLaterSpecialSituationsUrl;
        public string EnrichedActualizationFinishLaterMaintainRegistrationUrl =>
            Config.EnrichedActualizationFinishLaterMaintainRegistrationUrl;
        public string EnrichedActualizationValidateDeclarationUrl => Config.EnrichedActualizationValidateDeclarationUrl;
        public string EnrichedActualizationGetDeclarationUrl => Config.EnrichedActualizationGetDeclarationUrl;
        public string DacGetMyJobSearchReferentialUrl => Config.DacGetMyJobSearchReferentialUrl;
        public string GetJobProfileUrl => Config.GetJobProfileUrl;
        /// <summary>
        /// This value is passed through unchanged like the others. Anything that must be appended
        /// to it is the caller's job.
        /// </summary>
        public string DacProofOfDeclarationPdfUrlBase => Config.DacProofOfDeclarationPdfUrlBase;
        public string PrdvlAlreadyPlannedAppointmentUrl => Config.PrdvlAlreadyPlannedAppointmentUrl;
        public string PrdvlConfigPrdvlUrl => Config.PrdvlConfigPrdvlUrl;
        public string PrdvlHasAccessUrl => Config.PrdvlHasAccessUrl;
        public string PrdvlIncomingAppointmentsUrl => Config.PrdvlIncomingAppointmentsUrl;
        public string PrdvlGetCancelReasonsUrl => Config.PrdvlGetCancelReasonsUrl;
        public string PrdvlCancelAppointmentUrl => Config.PrdvlCancelAppointmentUrl;
        public string PrdvlNextAppointmentsUrl => Config.PrdvlNextAppointmentsUrl;
        public string PrdvlPlanningUrl => Config.PrdvlPlanningUrl;
        public string PrdvlSaveAppointmentUrl => Config.PrdvlSaveAppointmentUrl;
        public string PrdvlSubjectsUrl => Config.PrdvlSubjectsUrl;
        public string PrdvlUserContactInfoUrl => Config.PrdvlUserContactInfoUrl;

        public string SuggestionsGenerationUrl => Config.SuggestionsGenerationUrl;
        public string SuggestionsCountUrl => Config.SuggestionsCountUrl;

        /// <summary>
        /// Returns the configuration's OAuth2Config object itself, with no wrapping. A change in
        /// the current configuration gives the next caller a different object.
        /// </summary>
        public OAuth2Config OAuth2Config => Config.OAuth2Config;
        public string ConfigurationProviderId => Config.ConfigurationProviderId;

        /// <summary>
        /// The call forwards the caller's arguments explicitly. The defaults declared here (media
        /// on, JSON accept) therefore replace any defaults declared on the underlying
        /// configuration's own method whenever a caller omits them.
        /// </summary>
        public Dictionary<string, string> MakeHeaders(bool withMedia = true, string accept = "application/json")
        {
            return Config.MakeHeaders(withMedia, accept);
        }

        /// <summary>
        /// Follows the same forwarding rule as MakeHeaders: the defaults written here are the ones
        /// that take effect.
        /// </summary>
        public Dictionary<string, string> MakePamHeaders(bool withMedia = true, string accept = "application/json")
        {
            return Config.MakePamHeaders(withMedia, accept);
        }
    }
}
