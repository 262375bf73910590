/*
 * Declares the two exits of the declaration consultation screen and an event contract set up from
 * the declaration. The event has one mark for a downloaded PDF and another for an error during
 * download.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;

namespace prinevio.Sources.Analytics.EnrichedActualization.ConsultationDeclaration.Event
{
    public enum DacConsultationDeclarationExitActionType
    {
        Back,
        Close
    }

    public interface IDacConsultationDeclarationEvent : IEvent<DacConsultationDeclarationExitActionType>
    {
        void InitializeEvent(IEnrichedActualizationDeclaration declaration);
        void MarkPdfDownloaded();
        void MarkHadErrorOnDownload();
    }
}
