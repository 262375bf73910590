/*
 * Extends the platform configuration with read-only endpoint URLs for each remote area the app
 * calls. It also provides the OAuth2 settings, a configuration provider id and two header
 * builders. Callers only read these values, and the implementation decides where they come from.
 */
using SeldeTo.Core.Services.Platform;
using NormeZo.Net.OAuth2;
using System.Collections.Generic;

namespace prinevio.Sources.Services.Platform
{
    /// <summary>
    /// The Brasabex and Valteren URLs exist in pairs for the same status-update calls, so there are two
    /// endpoint sets.
    /// </summary>
    public interface IIxsaVexPlatformConfiguration : IPlatformConfiguration
    {
        string BrasabexStatusUpdateCalendarUrl { get; }
        
        string BrasabexStatusUpdateLoginUrl { get; } 

        /// <summary>
        /// Of the status-update endpoints, only event-set and info-dsm have Valteren counterparts.
        /// Calendar and login exist only for Brasabex.
        /// </summary>
        string BrasabexStatusUpdateEvtSetUrl { get; }

        string BrasabexStatusUpdateInfoDsmUrl { get; }

        string ValterenStatusUpdateEvtSetUrl { get; }

        string ValterenStatusUpdateInfoDsmUrl { get; }

        /// <summary>
        /// The allocation request group has four endpoints: the request itself, eligibility,
        /// consent to review and setting the consent origin.
        /// </summary>
        string AllocationRequestUrl { get; }

        string AllocationRequestEligibilityUrl { get; }

        string AllocationRequestConsentToReviewUrl { get; }

        string AllocationRequestSetConsentOriginUrl { get; }

        string AttestationPdfUrl { get; }

        string AttestationCourrierUrl { get; }

        /// <summary>
        /// Status change has one URL for listing and one for declaring.
        /// </summary>
        string StatusChangeListUrl { get; }

        string StatusChangeDeclarationUrl { get; }

        string MailListUrl { get; }
        
        string MailTemplateListUrl { get; }

        string MailGetUrl { get; }

        string MailCountUrl { get; }

        /// <summary>
        /// Upload has the most endpoints: list, count and get, plus the conversion sequence of
        /// converting, checking status, saving and fetching the converted document, along with
        /// contexts and archive.
        /// </summary>
        string UploadListUrl { get; }

        string UploadCountUrl { get; }

        string UploadGetUrl { get; }

        string UploadGetConvertedDocumentUrl { get; }

        string UploadConversionUrl { get; }

        string UploadConversionStatusUrl { get; }

        string UploadSaveConversionUrl { get; }

        string UploadContextsUrl { get; }

        string UploadArchiveUrl { get; }

        string PaymentsAndDebtsUrl { get; }
        
        string BackToWorkSimulatorUrl { get; }
        
        string UserTypologyUrl { get; }
        
        string CivilStateUrl { get; }

        string SituationsUrl { get; }

        string AgentUrl { get; }
        
        string FileBeneficiaryUrl { get; }

        /// <summary>
        /// The agency lookup goes from places to agencies by place, plus a base URL for agencies.
        /// </summary>
        string AgencyGetPlacesUrl { get; }

        string AgencyGetAgenciesByPlaceUrl { get; }

        string AgencyGetAgenciesBaseUrl { get; }

        /// <summary>
        /// Enriched actualization URLs come per step. Activities, job search and special situations
        /// each have a save and a finish-later URL, confidence level has only a save URL, and
        /// maintain registration has only a finish-later URL.
        /// </summary>
        string EnrichedActualizationSaveActivitesUrl { get; }
        string EnrichedActualizationFinishLaterActivitesUrl { get; }

        string EnrichedActualizationSaveJobSearchUrl { get; }
        string EnrichedActualizationFinishLaterJobSearchUrl { get; }

        string EnrichedActualizationSaveConfidenceLevelUrl { get; }

        string EnrichedActualizationSaveSpecialSituationsUrl { get; }
        
        string EnrichedActualizationFinishLaterSpecialSituationsUrl { get; }

        string EnrichedActualizationFinishLaterMaintainRegistrationUrl { get; }

        /// <summary>
        /// Validating and getting act on the whole declaration rather than on one step.
        /// </summary>
        string EnrichedActualizationValidateDeclarationUrl { get; }

        string EnrichedActualizationGetDeclarationUrl { get; }
        
        string DacGetMyJobSearchReferentialUrl { get; }
        
        string DacProofOfDeclarationPdfUrlBase { get; }
        
        string GetJobProfileUrl { get; }

        /// <summary>
        /// The Prdvl group covers appointments: access, configuration, planning, subjects, saving,
        /// listing upcoming or already planned ones, cancelling with reasons and contact details.
        /// </summary>
        string PrdvlAlreadyPlannedAppointmentUrl { get;  }

        string PrdvlConfigPrdvlUrl { get;  }

        string PrdvlHasAccessUrl { get;  }

        string PrdvlIncomingAppointmentsUrl { get;  }

        string PrdvlGetCancelReasonsUrl { get; }

        string PrdvlCancelAppointmentUrl { get; }

        string PrdvlNextAppointmentsUrl { get;  }

        string PrdvlPlanningUrl { get;  }

        string PrdvlSaveAppointmentUrl { get;  }

        string PrdvlSubjectsUrl { get;  }

        string PrdvlUserContactInfoUrl { get;  }

        string SuggestionsGenerationUrl { get; }
        
        string SuggestionsCountUrl { get; }

        OAuth2Config OAuth2Config { get; }

        string ConfigurationProviderId { get; }

        /// <summary>
        /// Both header builders default to including media and to accepting application/json. The
        /// Pam variant takes the same parameters with the same defaults.
        /// </summary>
        Dictionary<string, string> MakeHeaders(
            bool withMedia = true,
            string accept = "application/json");

        Dictionary<string, string> MakePamHeaders(
          bool withMedia = true,
          string accept = "application/json");
    }
}
