/*
 * Declares the exits of the declaration confirmation screen, including a separate Android back
 * action. The event contract is updated from the declaration and marked when its PDF is
 * downloaded.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;

namespace prinevio.Sources.Analytics.EnrichedActualization.Confirmation.Event
{
    public enum DacConfirmationExitActionType
    {
        Terminate,
        Justificatories,
        AndroidGoBack
    }

    public interface IDacConfirmationEvent : IEnrichedActualizationEvent<DacConfirmationExitActionType>
    {
        void UpdateEvent(IEnrichedActualizationDeclaration declaration);
        void MarkPdfDownloaded();
    }
}
