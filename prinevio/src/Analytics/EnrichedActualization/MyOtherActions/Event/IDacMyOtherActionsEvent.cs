/*
 * Declares the other-actions screen analytics event, with a nullable success flag and an error
 * flag. It is initialized from the view model and the declaration, then updated from a
 * MyOtherActionsAnswerDetail. Its exit action is Back or Continue.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.MyOtherActions;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyOtherActions.Event
{
    public interface IDacMyOtherActionsEvent : IEnrichedActualizationEvent<DacMyOtherActionsExitActionType>
    {
        bool? IsSuccessful { get; set; }
        bool HasBeenOnError { get; set; }
        void InitializeEvent(IDacMyOtherActionsViewModel viewModel, IEnrichedActualizationDeclaration declaration);
        void UpdateEvent(MyOtherActionsAnswerDetail answerDetail);
    }

    public enum DacMyOtherActionsExitActionType
    {
        Back,
        Continue,
    }
}
