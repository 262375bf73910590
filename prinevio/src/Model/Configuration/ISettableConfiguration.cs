/*
 * Write-only counterpart of IAppConfiguration: every property here is a setter whose name and type
 * match a getter there. The one exception is LogConfig, which takes a LogConfigData and has no
 * getter declared in IAppConfiguration itself.
 */
using SeldeTo.Core.Services.Logging;
using SeldeTo.Core.Services.Version;

namespace prinevio.Sources.Model.Configuration
{
    /// <summary>
    /// Every member is setter-only, so code that holds only this interface cannot read values back.
    /// </summary>
    public interface ISettableConfiguration
    {
        string StoreRatingUrl { set; }

        string AppEvenementsStoreUrl { set; }

        string AppMesOffresStoreUrl { set; }

        string AppMesOffresSuggestionsUrl { set; }

        string PrdvlVisioHelpPdfUrl { set; }

        string PrdvlAppVisioName { set; }

        string SupportEmailParameter { set; }

        string ActualizationCalendarUpdateDate { set; }

        /// <summary>
        /// LogConfig is the only setter here without a same-named getter in IAppConfiguration.
        /// </summary>
        LogConfigData LogConfig { set; }

        AppVersionBounds AppVersionBounds { set; }

        string HomePageMessage { set; }

        string ActuInfoBodyMessage { set; }

        string ActuInfoTitleMessage { set; }

        bool IsStatusUpdateOpen { set; }

        bool IsAgenciesOpen { set; }

        bool IsCompensationOpen { set; }

        bool IsStatusUpdateCalendarOpen { set; }

        bool IsAttestationsOpen { set; }

        bool IsUploadOpen { set; }

        bool IsUnreadDocumentsCountOpen { set; }

        bool IsAdviserOpen { set; }

        bool IsPaymentsAndDebtsOpen { set; }

        bool IsAppointmentMakingOpen { set; }

        bool IsStatusChangeOpen { set; }

        bool IsMailOpen { set; }

        bool IsBackToWorkSimulatorOpen { set; }

        bool IsUnreadMailCountOpen { set; }

        bool IsAllocationRequestOpen { set; }

        bool IsValterenOpen { set; }

        bool IsActuInfoBlockOpen { set; }

        bool IsDacOpen { set; }

        bool IsDacLightOpen { set; }

        bool IsSuggestionsOpen { set; }
    }
}
