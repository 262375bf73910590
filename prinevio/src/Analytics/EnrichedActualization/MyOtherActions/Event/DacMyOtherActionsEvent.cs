/*
 * Records how the user answered the "other actions" and confidence level questions of a
 * declaration. InitializeEvent snapshots the declaration's answers once, and UpdateEvent copies
 * later answers only for the questions the declaration shows. AsEvent compares the snapshot with
 * the current answers to report whether each changed and how far the confidence level moved. Exit
 * actions are turned into labels through the exit action mapping given to the base class.
 */
using System.Collections.Generic;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.MyOtherActions;
using prinevio.Sources.Res;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyOtherActions.Event
{
    public class DacMyOtherActionsEvent : BaseEnrichedActualizationEvent<DacMyOtherActionsExitActionType>, IDacMyOtherActionsEvent
    {
        /// <summary>
        /// Event name and attribute keys written into the FollowAnalytics event by AsEvent.
        /// </summary>
        internal const string EVENT_NAME = "DAC Autres démarches";
        internal const string IS_SUCCESSFUL_ATTRIBUTE = "Réussite";
        internal const string HAS_BEEN_ON_ERROR_ATTRIBUTE = "A eu erreur lors enregistrement";
        internal const string HAS_OTHER_ACTIONS = "Autres actions";
        internal const string CONFIDENCE_LEVEL = "Niveau de confiance";
        internal const string HAS_MODIFIED_HAS_OTHER_ACTIONS = "A modifié Autres actions";
        internal const string HAS_MODIFIED_CONFIDENCE_LEVEL = "A modifié Niveau confiance";
        internal const string DIFFERENCE_CONFIDENCE_LEVEL = "Différence Niveau confiance";
        internal const string HAS_USER_PREFILLED_OTHER_ACTIONS = "Pré-remplissage DE";

        /// <summary>
        /// Only Back and Continue have labels in this mapping.
        /// </summary>
        internal static readonly IDictionary<DacMyOtherActionsExitActionType, string> _exitActionMapper = new Dictionary<DacMyOtherActionsExitActionType, string>
        {
            { DacMyOtherActionsExitActionType.Back, "Back" },
            { DacMyOtherActionsExitActionType.Continue, "Poursuivre" },
        };

        /// <summary>
        /// Unknown maps to "N/A" and the other levels map to localized labels; GetConfidenceLevel
        /// also falls back to "N/A" for any level missing here.
        /// </summary>
        private static readonly Mapper<ConfidenceLevel, string> _confidenceLevelMapper = new Mapper<ConfidenceLevel, string>
        {
            { ConfidenceLevel.Unknown, "N/A" },
            { ConfidenceLevel.Highest, AppResources.DacMyOtherActionsConfidenceLevel1Label },
            { ConfidenceLevel.High, AppResources.DacMyOtherActionsConfidenceLevel2Label },
            { ConfidenceLevel.Average, AppResources.DacMyOtherActionsConfidenceLevel3Label },
            { ConfidenceLevel.Low, AppResources.DacMyOtherActionsConfidenceLevel4Label },
            { ConfidenceLevel.NotAtAll, AppResources.DacMyOtherActionsConfidenceLevel5Label },
            { ConfidenceLevel.DoNotWishToAnswer, AppResources.DacMyOtherActionsConfidenceLevel6Label },
        };

        /// <summary>
        /// Makes InitializeEvent run its body once, so the initial values stay those of the first
        /// call even if the page launches again.
        /// </summary>
        private bool _initialized;
        private bool _showConfidenceLevelQuestion;
        private bool _showMyOtherActionsQuestion;
        /// <summary>
        /// Each initial/current pair feeds the modified flags, and the confidence pair also feeds
        /// the delta.
        /// </summary>
        private bool? _initialHasOtherActions;
        private bool? _hasOtherActions;
        private ConfidenceLevel _initialConfidenceLevel;
        private ConfidenceLevel _confidenceLevel;
        private bool _hasUserPrefilledOtherActions;

        public DacMyOtherActionsEvent() :
            base(EVENT_NAME, ValueWrapper.FromMapping(_exitActionMapper))
        { }

        public bool? IsSuccessful { get; set; }

        public bool HasBeenOnError { get; set; }

        public void InitializeEvent(IDacMyOtherActionsViewModel viewModel, IEnrichedActualizationDeclaration declaration)
        {
            if (_initialized)
            {
                return;
            }

            _initialized = true;
            base.InitializeEvent(viewModel, declaration);
            _showConfidenceLevelQuestion = declaration.ShowConfidenceLevelQuestion;
            _showMyOtherActionsQuestion = declaration.ShowMyOtherActionsQuestion;
            var answerDetail = declaration.MyOtherActions.QuestionStatement.AnswerDetail;
            _initialHasOtherActions = answerDetail.HasOtherActions;
            _hasOtherActions = answerDetail.HasOtherActions;
            // True only when both answers were already present at initialization, e.g.
            // HasOtherActions false with confidence High gives true, while HasOtherActions null
            // gives false whatever the confidence.
            _hasUserPrefilledOtherActions = answerDetail.HasOtherActions.HasValue && answerDetail.ConfidenceLevel != ConfidenceLevel.Unknown;
            _initialConfidenceLevel = answerDetail.ConfidenceLevel;
            _confidenceLevel = _initialConfidenceLevel;
        }

        /// <summary>
        /// Answers to hidden questions are ignored, so for those questions the current value stays
        /// equal to the initial one.
        /// </summary>
        public void UpdateEvent(MyOtherActionsAnswerDetail answerDetail)
        {
            if (_showMyOtherActionsQuestion)
            {
                _hasOtherActions = answerDetail.HasOtherActions;
            }

            if (_showConfidenceLevelQuestion)
            {
                _confidenceLevel = answerDetail.ConfidenceLevel;
            }
        }

        /// <summary>
        /// Null nullable booleans are written as "N/A". The confidence difference attribute is only
        /// added when a delta can be measured, so it is absent rather than "N/A" otherwise.
        /// </summary>
        public override FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();
            followAnalyticsEvent.SetNullableBoolean(IS_SUCCESSFUL_ATTRIBUTE, IsSuccessful, "N/A");
            followAnalyticsEvent.SetBoolean(HAS_BEEN_ON_ERROR_ATTRIBUTE, HasBeenOnError);
            followAnalyticsEvent.SetNullableBoolean(HAS_OTHER_ACTIONS, GetHasOtherActions(_hasOtherActions), "N/A");
            followAnalyticsEvent.SetNullableBoolean(HAS_MODIFIED_HAS_OTHER_ACTIONS, HasModifiedHasOtherActions(), "N/A");
            followAnalyticsEvent.SetString(CONFIDENCE_LEVEL, GetConfidenceLevel(_confidenceLevel));
            followAnalyticsEvent.SetNullableBoolean(HAS_MODIFIED_CONFIDENCE_LEVEL, HasModifiedConfidenceLevel(), "N/A");
            var confidenceDelta = MeasureConfidenceDelta();
            if (confidenceDelta.HasValue)
            {
                followAnalyticsEvent.SetInt(DIFFERENCE_CONFIDENCE_LEVEL, confidenceDelta.Value);
            }
            followAnalyticsEvent.SetBoolean(HAS_USER_PREFILLED_OTHER_ACTIONS, _hasUserPrefilledOtherActions);
            return followAnalyticsEvent;
        }

        private bool? GetHasOtherActions(bool? hasOtherActions)
        {
            // Reports the answer as null, shown as "N/A", when the question is not shown, even if
            // the declaration held a value.
            if (!_showMyOtherActionsQuestion)
            {
                return null;
            }

            return hasOtherActions;
        }

        private string GetConfidenceLevel(ConfidenceLevel confidenceLevel)
        {
            return _confidenceLevelMapper.ToOrDefault(confidenceLevel, "N/A");
        }

        /// <summary>
        /// The result is initial minus current on the enum's underlying values. It is positive when
        /// the current level has a lower underlying value than the initial one.
        /// </summary>
        private int? MeasureConfidenceDelta()
        {
            if (!_showConfidenceLevelQuestion)
            {
                return null;
            }

            // Unknown and DoNotWishToAnswer sit outside the scale, so either of them at either end
            // yields no delta.
            if (_initialConfidenceLevel == ConfidenceLevel.Unknown || _initialConfidenceLevel == ConfidenceLevel.DoNotWishToAnswer)
            {
                return null;
            }

            if (_confidenceLevel == ConfidenceLevel.Unknown || _confidenceLevel == ConfidenceLevel.DoNotWishToAnswer)
            {
                return null;
            }

            return (int) _initialConfidenceLevel - (int) _confidenceLevel;
        }

        private bool? HasModifiedHasOtherActions()
        {
            // A question with no initial answer gives null, so a first answer is not reported as a
            // modification.
            if (!_initialHasOtherActions.HasValue)
            {
                return null;
            }

            // Compares the nullable values directly, so changing an answer back to null also
            // counts as modified.
            return _initialHasOtherActions != _hasOtherActions;
        }

        private bool? HasModifiedConfidenceLevel()
        {
            // This check does not look at whether the question is shown; when it is hidden, the
            // current level never changes, so the result is false.
            if (_initialConfidenceLevel == ConfidenceLevel.Unknown)
            {
                return null;
            }

            return _initialConfidenceLevel != _confidenceLevel;
        }
    }
}
