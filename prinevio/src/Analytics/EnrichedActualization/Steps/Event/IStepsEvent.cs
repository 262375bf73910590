/*
 * Declares the steps screen analytics event. It is initialized from the view model and the
 * declaration, and its validated steps are refreshed from a declaration. Exit actions separate
 * starting from editing each section, and add back and starting registration maintenance.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Steps;

namespace prinevio.Sources.Analytics.EnrichedActualization.Steps.Event
{
    public interface IStepsEvent : IEnrichedActualizationEvent<StepsExitActionType>
    {
        void InitializeEvent(
            IDacStepsViewModel viewModel,
            IEnrichedActualizationDeclaration declaration);
        void UpdateValidatedSteps(IEnrichedActualizationDeclaration declaration);
    }

    public enum StepsExitActionType
    {
        Back,
        StartMyActivities,
        EditMyActivities,
        StartMyJobSearch,
        EditMyJobSearch,
        StartSpecialSituations,
        EditSpecialSituations,
        StartMaintainRegistration
    }
}
