/*
 * Accumulates one analytics event for the activities step of the declaration flow and flattens it
 * into FollowAnalytics attributes. InitializeEvent must run first and only once: it snapshots the
 * declaration's stored activities so that later figures can be compared with that starting point.
 * UpdateEvent is called on each exit action and recomputes the answer and the counts from the view
 * model. The Mark methods and the two public properties set flags from other trackers. AsEvent
 * reads all of this state when the event is built, with "N/A" standing in for nullable values that
 * were never set.
 */
using System.Collections.Generic;
using System.Linq;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyActivities.Event
{
    public class MyActivitiesEvent : BaseEnrichedActualizationEvent<MyActivitiesExitActionType>, IMyActivitiesEvent
    {
        internal const string EVENT_NAME = "DAC - Activités";

        internal static readonly IDictionary<MyActivitiesExitActionType, string>
            EXIT_ACTION_MAPPING =
                new Dictionary<MyActivitiesExitActionType, string>()
                {
                    {MyActivitiesExitActionType.Back, "Back"},
                    {MyActivitiesExitActionType.Continue, "Poursuivre"},
                    {MyActivitiesExitActionType.SaveAndQuit, "Enregistrer et quitter"},
                    {MyActivitiesExitActionType.QuitWithoutSaving, "Quitter sans enregistrer"},
                };

        internal const string HAS_WORKED_ATTRIBUTE = "A travaillé";
        internal const string HAS_MODIFIED_HAS_WORKED_ATTRIBUTE = "A modifié A travaillé";
        internal const string ACTIVITIES_COUNT_ATTRIBUTE = "Nombre activités";
        internal const string PREFILLED_ACTIVITIES_PE_COUNT_ATTRIBUTE = "Nombre activités pré-remplies PE";
        internal const string NON_PREFILLED_ACTIVITIES_PE_COUNT_ATTRIBUTE = "Nombre activités non pré-remplies PE";
        internal const string HAS_MODIFIED_ACTIVITIES_COUNT_ATTRIBUTE = "A modifié Nombre activités";
        internal const string HAS_PRELOADED_ACTIVITIES_ATTRIBUTE = "Activités pré-remplies PE";
        internal const string HAS_USER_PREFILLED_ACTIVITIES_ATTRIBUTE = "Activités pré-remplies DE";
        internal const string PRELOADED_ACTIVITIES_CONTESTED_COUNT = "Nombre signalements";

        internal const string ACTIVITIES_CONSULTED_ATTRIBUTE = "A consulté Activités";

        internal const string HELP_CONSULTED_ATTRIBUTE = "A consulté l'aide";

        internal const string IS_SUCCESSFUL_ATTRIBUTE = "Réussite";

        internal const string HAS_BEEN_ON_ERROR_ATTRIBUTE = "A eu erreur lors enregistrement";

        private bool _initialized;
        /// <summary>
        /// Null until UpdateEvent runs, and reported as "N/A" in that case.
        /// </summary>
        private bool? _hasWorked;
        private bool? _hasModifiedHasWorked;
        private int _preFilledActivitiesPeCount;
        private int _nonPreFilledActivitiesPeCount;
        private int _activitiesCountDiff;
        private bool _hasUserPreFilledActivities;
        private bool _hasPreloadedActivities;
        private int _preloadedActivitiesContestedCount;
        private bool _activitiesConsulted;
        private bool _helpConsulted;
        /// <summary>
        /// Activity count at first launch, used as the baseline for _activitiesCountDiff.
        /// </summary>
        private int _initialActivitiesCount;

        public MyActivitiesEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(EXIT_ACTION_MAPPING))
        {
        }

        public bool? IsSuccessful { get; set; }

        public bool HasBeenOnError { get; set; }

        public void InitializeEvent(IPeViewModelBase viewModel, IEnrichedActualizationModel enrichedActualizationModel)
        {
            // Later page launches, for example returning from a sub-page, must not overwrite the
            // first snapshot of the declaration.
            if (_initialized)
            {
                return;
            }

            _initialized = true;

            base.InitializeEvent(viewModel, enrichedActualizationModel.CurrentDeclaration);

            IMyActivitiesStatement myActivitiesStatement = enrichedActualizationModel.CurrentDeclaration.MyActivities.QuestionStatement;

            _initialActivitiesCount = myActivitiesStatement.AnswerDetail.Count;
            // True when the stored statement already has an answer, or already lists activities
            // even though it is unanswered.
            _hasUserPreFilledActivities = myActivitiesStatement.Answer != AnswerState.NOT_ANSWERED || _initialActivitiesCount > 0;

            _hasPreloadedActivities = myActivitiesStatement.SecondaryAnswerDetail.Any();
        }

        public void UpdateEvent(IDacMyActivitiesViewModel viewModel, IEnrichedActualizationModel enrichedActualizationModel)
        {
            _hasWorked = ConvertAnswerStateToBool(viewModel.Answer);

            // Null when the stored statement was never answered, because there is no earlier
            // answer to compare with. Otherwise true only if the view model's answer differs from
            // the stored one.
            _hasModifiedHasWorked = enrichedActualizationModel.CurrentDeclaration.MyActivities.QuestionStatement.Answer ==
                                    AnswerState.NOT_ANSWERED
                ? null
                : enrichedActualizationModel.CurrentDeclaration.MyActivities.QuestionStatement.Answer !=
                  viewModel.Answer;

            UpdateActivitiesCount(viewModel);
        }

        public void MarkActivitiesConsulted()
        {
            _activitiesConsulted = true;
        }

        public void MarkHelpConsulted()
        {
            _helpConsulted = true;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            FollowAnalyticsEvent followEvent = base.AsEvent();

            followEvent.SetNullableBoolean(HAS_WORKED_ATTRIBUTE, _hasWorked, "N/A");
            followEvent.SetNullableBoolean(HAS_MODIFIED_HAS_WORKED_ATTRIBUTE, _hasModifiedHasWorked, "N/A");
            // The total is the sum of both lists. For example, 3 entries in AnswerDetail and 2 in
            // SecondaryAnswerDetail report 5.
            followEvent.SetInt(ACTIVITIES_COUNT_ATTRIBUTE, _preFilledActivitiesPeCount + _nonPreFilledActivitiesPeCount);
            followEvent.SetInt(PREFILLED_ACTIVITIES_PE_COUNT_ATTRIBUTE, _preFilledActivitiesPeCount);
            followEvent.SetInt(NON_PREFILLED_ACTIVITIES_PE_COUNT_ATTRIBUTE, _nonPreFilledActivitiesPeCount);
            followEvent.SetInt(HAS_MODIFIED_ACTIVITIES_COUNT_ATTRIBUTE, _activitiesCountDiff);
            followEvent.SetBoolean(HAS_USER_PREFILLED_ACTIVITIES_ATTRIBUTE, _hasUserPreFilledActivities);
            followEvent.SetBoolean(HAS_PRELOADED_ACTIVITIES_ATTRIBUTE, _hasPreloadedActivities);
            followEvent.SetInt(PRELOADED_ACTIVITIES_CONTESTED_COUNT, _preloadedActivitiesContestedCount);

            // Consulting the activity list only matters when the user said they worked, so a false
            // or missing answer reports "N/A" instead of a boolean.
            if (_hasWorked.HasValue && _hasWorked.Value)
            {
                followEvent.SetBoolean(ACTIVITIES_CONSULTED_ATTRIBUTE, _activitiesConsulted);
            }
            else
            {
                followEvent.SetString(ACTIVITIES_CONSULTED_ATTRIBUTE, "N/A");
            }

            followEvent.SetBoolean(HELP_CONSULTED_ATTRIBUTE, _helpConsulted);
            followEvent.SetNullableBoolean(IS_SUCCESSFUL_ATTRIBUTE, IsSuccessful, "N/A");
            followEvent.SetBoolean(HAS_BEEN_ON_ERROR_ATTRIBUTE, HasBeenOnError);

            return followEvent;
        }

        private void UpdateActivitiesCount(IDacMyActivitiesViewModel viewModel)
        {
            // Every counter is reset first so that a null Question or null list reports 0 and not
            // the figures from an earlier update.
            _nonPreFilledActivitiesPeCount = 0;
            _preFilledActivitiesPeCount = 0;
            _activitiesCountDiff = 0;
            _preloadedActivitiesContestedCount = 0;

            if (viewModel.Question == null)
            {
                return;
            }

            if (viewModel.Question.AnswerDetail != null)
            {
                _nonPreFilledActivitiesPeCount = viewModel.Question.AnswerDetail.Count;
                
                // This is a signed difference from the launch snapshot. Starting with 2 and ending
                // with 5 gives 3, and going from 4 to 1 gives -3. If InitializeEvent never ran,
                // the baseline is 0, so the result equals the current count.
                _activitiesCountDiff = viewModel.Question.AnswerDetail.Count - _initialActivitiesCount;
            }

            if (viewModel.Question.SecondaryAnswerDetail != null)
            {
                _preFilledActivitiesPeCount = viewModel.Question.SecondaryAnswerDetail.Count;
                
                // Only SecondaryAnswerDetail items are counted for contests. An item that has been
                // contested and then uncontested counts only if IsContested is still set.
                _preloadedActivitiesContestedCount = viewModel.Question.SecondaryAnswerDetail.Count(item => item.IsContested);
            }
        }
    }
}
