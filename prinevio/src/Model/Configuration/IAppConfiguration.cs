/*
 * Read-only application configuration covering store and help URLs, messages, version bounds and a
 * set of Is...Open booleans, plus whatever ILogConfigManager declares. Besides PropertyChanged
 * from INotifyPropertyChanged, it declares a separate ConfigurationChanged event.
 * ISettableConfiguration declares setters with the same names and types.
 */
using System.ComponentModel;
using SeldeTo.Core.Services.Logging;
using SeldeTo.Core.Services.Version;

namespace prinevio.Sources.Model.Configuration
{
    public interface IAppConfiguration : ILogConfigManager, INotifyPropertyChanged
    {
        /// <summary>
        /// ConfigurationChanged uses PropertyChangedEventHandler, so its handlers receive
        /// PropertyChangedEventArgs just as PropertyChanged handlers do.
        /// </summary>
        event PropertyChangedEventHandler ConfigurationChanged;

        string StoreRatingUrl { get; }

        string AppEvenementsStoreUrl { get; }

        string AppMesOffresStoreUrl { get; }

        string AppMesOffresSuggestionsUrl { get; }

        string PrdvlVisioHelpPdfUrl { get; }

        string PrdvlAppVisioName { get; }

        string SupportEmailParameter { get; }

        /// <summary>
        /// ActualizationCalendarUpdateDate is typed as a string rather than a DateTime, so any date
        /// use needs parsing.
        /// </summary>
        string ActualizationCalendarUpdateDate { get; }

        AppVersionBounds AppVersionBounds { get; }

        string HomePageMessage { get; }

        string ActuInfoBodyMessage { get; }

        string ActuInfoTitleMessage { get; }

        /// <summary>
        /// Twenty Is...Open flags follow, and each has a same-named setter in
        /// ISettableConfiguration.
        /// </summary>
        bool IsStatusUpdateOpen { get; }

        bool IsAgenciesOpen { get; }

        bool IsCompensationOpen { get; }

        bool IsStatusUpdateCalendarOpen { get; }

        bool IsAttestationsOpen { get; }

        bool IsUploadOpen { get; }

        bool IsUnreadDocumentsCountOpen { get; }

        bool IsAdviserOpen { get; }

        bool IsPaymentsAndDebtsOpen { get; }

        bool IsAppointmentMakingOpen { get; }

        bool IsStatusChangeOpen { get; }

        bool IsMailOpen { get; }

        bool IsBackToWorkSimulatorOpen { get; }

        bool IsUnreadMailCountOpen { get; }

        bool IsAllocationRequestOpen { get; }

        bool IsValterenOpen { get; }

        bool IsActuInfoBlockOpen { get; }

        bool IsDacOpen { get; }

        bool IsDacLightOpen { get; }

        bool IsSuggestionsOpen { get; }
    }
}
