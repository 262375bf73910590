/*
 * Builds the FollowAnalytics event for the declaration steps summary page. It keeps the exit
 * action through the generic base event and adds one attribute that lists the steps the
 * declaration has already validated. The configurer refreshes that list each time the user leaves
 * the page, and AsEvent turns it into a string.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Steps;

namespace prinevio.Sources.Analytics.EnrichedActualization.Steps.Event
{
    public class StepsEvent : BaseEnrichedActualizationEvent<StepsExitActionType>, IStepsEvent
    {
        /// <summary>
        /// Event name passed to the base constructor.
        /// </summary>
        internal const string EVENT_NAME = "DAC - Sommaire";

        /// <summary>
        /// Attribute key for the dash-joined list of validated steps.
        /// </summary>
        internal const string VALIDATED_STEPS_ATTRIBUTE = "Etapes validées";

        /// <summary>
        /// Maps each exit action to the label sent in the event. ValueWrapper.FromMapping wraps
        /// this table for the base class.
        /// </summary>
        internal static readonly IDictionary<StepsExitActionType, string> EXIT_ACTION_MAPPING =
            new Dictionary<StepsExitActionType, string>
            {
                {StepsExitActionType.Back, "Back"},
                {StepsExitActionType.StartMyActivities, "Commencer Activités"},
                {StepsExitActionType.EditMyActivities, "Modifier Activités"},
                {StepsExitActionType.StartMyJobSearch, "Continuer Recherche d'emploi"},
                {StepsExitActionType.EditMyJobSearch, "Modifier Recherche d'emploi"},
                {StepsExitActionType.StartSpecialSituations, "Continuer Situations particulières"},
                {StepsExitActionType.EditSpecialSituations, "Modifier Situations particulières"},
                {StepsExitActionType.StartMaintainRegistration, "Continuer Valider Déclaration"}
            };

        /// <summary>
        /// Creates the step list once per event. It starts empty, so AsEvent sends "N/A" until
        /// UpdateValidatedSteps is called.
        /// </summary>
        public StepsEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(EXIT_ACTION_MAPPING))
        {
            ValidatedSteps = new ValidatedSteps();
        }

        internal ValidatedSteps ValidatedSteps { get; }

        /// <summary>
        /// Only forwards to the base initializer. It does not fill ValidatedSteps, so the list
        /// stays as it was until an exit handler updates it.
        /// </summary>
        public void InitializeEvent(IDacStepsViewModel viewModel, IEnrichedActualizationDeclaration declaration)
        {
            base.InitializeEvent(viewModel, declaration);
        }

        /// <summary>
        /// Rebuilds the list from the given declaration, replacing whatever an earlier call stored.
        /// </summary>
        public void UpdateValidatedSteps(IEnrichedActualizationDeclaration declaration)
        {
            ValidatedSteps.Update(declaration);
        }

        /// <summary>
        /// Adds the validated-steps string on top of the base attributes. For example, it sends
        /// "Activités-Situation" when those two steps are validated.
        /// </summary>
        public override FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();
            followAnalyticsEvent.SetString(VALIDATED_STEPS_ATTRIBUTE, ValidatedSteps.ToString());
            return followAnalyticsEvent;
        }
    }
}
