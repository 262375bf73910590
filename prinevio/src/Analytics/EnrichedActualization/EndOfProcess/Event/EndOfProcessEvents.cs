/*
 * Declares the enums and contract for the end-of-process event. The caller sets how the
 * actualization ended (with or without suggestions, leaving the app or not), how attachments were
 * handled, and whether the declaration type was full or light. It also passes a device service for
 * the installed applications, and AsEvent builds the FollowAnalytics event.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Constants;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Extensions;
using NormeZo.CrossDevice;
using AnalyticsConstants = prinevio.Sources.Analytics.Constants.FollowAnalyticsConstants;

namespace prinevio.Sources.Analytics.EnrichedActualization.EndOfProcess.Event
{
    public enum ActualizationEndType
    {
        WithoutSuggestion,
        WithSuggestionsLeavingApp,
        WithSuggestionsWithoutLeavingApp
    }

    public enum EndOfProcessType
    {
        WithoutAttachment,
        WithAttachmentAppTab,
        WithAttachmentMailTab,
        WithAttachmentBack,
        Upload
    }

    public interface IEndOfProcessEvent
    {
        void SetActualizationEndType(ActualizationEndType actualizationEndType);

        void SetEndOfProcessType(EndOfProcessType type);

        void SetDacType(DacType dacType);

        void SetInstalledApplications(IDeviceService deviceService);

        FollowAnalyticsEvent AsEvent();
    }
}
