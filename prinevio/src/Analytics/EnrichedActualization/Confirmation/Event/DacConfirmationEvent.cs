/*
 * Builds the FollowAnalytics event for the DAC confirmation page. UpdateEvent copies a snapshot of
 * the declaration's answers into private fields and into four helper objects. MarkPdfDownloaded
 * records that the proof PDF was downloaded. AsEvent then flattens all of this into named
 * attributes on top of the base event. Most yes/no answers are nullable so that an unanswered
 * question can be told apart from an explicit no; AsEvent writes "N/A" for null. If AsEvent runs
 * before any UpdateEvent, the counts come out as 0, the nullable answers as "N/A", the PDF
 * attribute as "N/A" and the confidence level as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using NormeZo.Utils.Converters;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Res;

namespace prinevio.Sources.Analytics.EnrichedActualization.Confirmation.Event
{
    public class DacConfirmationEvent : BaseEnrichedActualizationEvent<DacConfirmationExitActionType>, IDacConfirmationEvent
    {
        internal const string EVENT_NAME = "DAC - Confirmation";

        internal const string CONFIRMATION_PDF_DOWNLOADED_ATTRIBUTE = "A téléchargé pdf";
        internal const string CONFIRMATION_HAS_WORKED_ATTRIBUTE = "A travaillé";
        internal const string CONFIRMATION_ACTIVITIES_COUNT_ATTRIBUTE = "Nombre activités";
        internal const string CONFIRMATION_TRAINING_OR_INTERNSHIP_ATTRIBUTE = "A suivi stage formation";
        internal const string CONFIRMATION_SICK_OR_BIRTH_LEAVE_ATTRIBUTE = "A eu arrêt";
        internal const string CONFIRMATION_DISABILITY_OR_RETIREMENT_ATTRIBUTE = "A eu pension";
        internal const string CONFIRMATION_MAINTAIN_REGISTRATION_ATTRIBUTE = "Maintien inscription";
        internal const string CONFIRMATION_STOP_REGISTRATION_REASON_ATTRIBUTE = "Motif arrêt";
        internal const string CONFIRMATION_COUNT_PRELOADED_CONTESTED_ATTRIBUTE = "Nombre signalements";
        internal const string CONFIRMATION_OTHER_ACTION_ATTRIBUTE = "Autres actions";
        internal const string CONFIRMATION_CONFIDENCE_LEVEL_ATTRIBUTE = "Niveau confiance";

        /// <summary>
        /// Turns the confidence level into its localized label. Unknown maps to "N/A", which is
        /// also the fallback GetConfidenceLevel passes for values not in the table.
        /// </summary>
        private static readonly Mapper<ConfidenceLevel, string> _confidenceLevelMapper = new Mapper<ConfidenceLevel, string>
        {
            { ConfidenceLevel.Unknown, "N/A" },
            { ConfidenceLevel.Highest, AppResources.DacMyOtherActionsConfidenceLevel1Label },
            { ConfidenceLevel.High, AppResources.DacMyOtherActionsConfidenceLevel2Label },
            { ConfidenceLevel.Average, AppResources.DacMyOtherActionsConfidenceLevel3Label },
            { ConfidenceLevel.Low, AppResources.DacMyOtherActionsConfidenceLevel4Label },
            { ConfidenceLevel.NotAtAll, AppResources.DacMyOtherActionsConfidenceLevel5Label },
            { ConfidenceLevel.DoNotWishToAnswer, AppResources.DacMyOtherActionsConfidenceLevel6Label }
        };

        /// <summary>
        /// Gives the attribute text for each exit action; it is wrapped with
        /// ValueWrapper.FromMapping and handed to the base event.
        /// </summary>
        internal static readonly IDictionary<DacConfirmationExitActionType, string> EXIT_ACTION_MAPPING = new Dictionary<DacConfirmationExitActionType, string>
        {
            { DacConfirmationExitActionType.AndroidGoBack, "Back" },
            { DacConfirmationExitActionType.Justificatories, "Justificatifs" },
            { DacConfirmationExitActionType.Terminate, "Terminer" }
        };

        /// <summary>
        /// The four helpers are created once in the constructor and updated in place on each
        /// UpdateEvent; AsEvent writes their ToString output as the attribute values.
        /// </summary>
        internal TrainingAndInternshipSelectedTypes TrainingAndInternshipSelectedTypes { get; }
        internal SickAndBirthLeaveSelectedTypes SickAndBirthLeaveSelectedTypes { get; }
        internal DisabilityAndRetirementPensionSelectedTypes DisabilityAndRetirementPensionSelectedTypes { get; }
        internal MaintainRegistrationSelectedTypes MaintainRegistrationSelectedTypes { get; }

        private int _activitiesCount;
        /// <summary>
        /// For these nullable flags, null means no YES or NO answer was found (or the question was
        /// not shown), and AsEvent renders it as "N/A".
        /// </summary>
        private bool? _hasWorked;
        private bool? _hasTraining;
        private bool? _hasSick;
        private bool? _hasDisability;
        private bool? _hasMaintain;
        private bool? _hasOtherActions;
        /// <summary>
        /// _hasPdf says whether a proof URL exists, and _pdfDownloaded says whether
        /// MarkPdfDownloaded was called; AsEvent reports the second only when the first is true.
        /// </summary>
        private bool _hasPdf;
        private bool _pdfDownloaded;
        private int _countPreloadedContested;
        private string _confidenceLevel;

        public DacConfirmationEvent()
            : base(EVENT_NAME, ValueWrapper.FromMapping(EXIT_ACTION_MAPPING))
        {
            TrainingAndInternshipSelectedTypes = new TrainingAndInternshipSelectedTypes();
            SickAndBirthLeaveSelectedTypes = new SickAndBirthLeaveSelectedTypes();
            DisabilityAndRetirementPensionSelectedTypes = new DisabilityAndRetirementPensionSelectedTypes();
            MaintainRegistrationSelectedTypes = new MaintainRegistrationSelectedTypes();
        }

        public void UpdateEvent(IEnrichedActualizationDeclaration declaration)
        {
            // A null declaration leaves every field and helper as it was, so values from an
            // earlier update are kept.
            if (declaration != null)
            {
                // For each special situation, the helper is refreshed from the statement and the
                // nullable flag is read from the same statement's answer.
                TrainingAndInternshipSelectedTypes.Update(declaration.SpecialSituations.TrainingAndInternshipStatement);
                _hasTraining = HasAnswered(declaration.SpecialSituations.TrainingAndInternshipStatement);

                SickAndBirthLeaveSelectedTypes.Update(declaration.SpecialSituations.SickAndBirthStatement);
                _hasSick = HasAnswered(declaration.SpecialSituations.SickAndBirthStatement);

                DisabilityAndRetirementPensionSelectedTypes.Update(declaration.SpecialSituations.DisabilityAndRetirementStatement);
                _hasDisability = HasAnswered(declaration.SpecialSituations.DisabilityAndRetirementStatement);

                MaintainRegistrationSelectedTypes.Update(declaration.MaintainRegistration.QuestionStatement);
                _hasMaintain = HasAnswered(declaration.MaintainRegistration.QuestionStatement);

                // When the other-actions question is hidden, the flag is forced to null so AsEvent
                // writes "N/A" instead of a stale or default answer.
                _hasOtherActions = declaration.ShowMyOtherActionsQuestion ? declaration.MyOtherActions.QuestionStatement.AnswerDetail.HasOtherActions : (bool?)null;
                _confidenceLevel = GetConfidenceLevel(declaration);

                _hasWorked = ConvertAnswerStateToBool(declaration.MyActivities.QuestionStatement.Answer);
                // A missing question statement or answer detail counts as zero activities.
                _activitiesCount = declaration.MyActivities.QuestionStatement?.AnswerDetail?.Count ?? 0;

                // A PDF counts as available only when ProofOfDeclarationUrl is neither null nor
                // empty.
                _hasPdf = !string.IsNullOrEmpty(declaration.ProofOfDeclarationUrl);

                _countPreloadedContested = GetCountPreloadedContested(declaration);
            }
        }

        /// <summary>
        /// This only sets a flag, and the flag is reported by AsEvent only when the last
        /// UpdateEvent found a proof URL.
        /// </summary>
        public void MarkPdfDownloaded()
        {
            _pdfDownloaded = true;
        }

        /// <summary>
        /// Maps YES to true and NO to false. A null statement or any other answer state gives null,
        /// e.g. an unanswered statement yields null and is shown as "N/A".
        /// </summary>
        private bool? HasAnswered(IEnrichedActualizationStatement statement)
        {
            bool? result = null;

            if (statement != null)
            {
                if (statement.Answer == AnswerState.YES)
                {
                    result = true;
                }

                if (statement.Answer == AnswerState.NO)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// The base attributes come first, and then each confirmation attribute is added from the
        /// fields set by UpdateEvent.
        /// </summary>
        public override FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();

            followAnalyticsEvent.SetNullableBoolean(CONFIRMATION_HAS_WORKED_ATTRIBUTE, _hasWorked, "N/A");
            followAnalyticsEvent.SetInt(CONFIRMATION_ACTIVITIES_COUNT_ATTRIBUTE, _activitiesCount);
            // Only an explicit NO (false) writes "Non". Both YES and unanswered (null) write the
            // helper's selected-types string.
            followAnalyticsEvent.SetString(CONFIRMATION_TRAINING_OR_INTERNSHIP_ATTRIBUTE, _hasTraining == false ? "Non" : TrainingAndInternshipSelectedTypes.ToString());
            followAnalyticsEvent.SetString(CONFIRMATION_SICK_OR_BIRTH_LEAVE_ATTRIBUTE, _hasSick == false ? "Non" : SickAndBirthLeaveSelectedTypes.ToString());
            followAnalyticsEvent.SetString(CONFIRMATION_DISABILITY_OR_RETIREMENT_ATTRIBUTE, _hasDisability == false ? "Non" : DisabilityAndRetirementPensionSelectedTypes.ToString());
            followAnalyticsEvent.SetNullableBoolean(CONFIRMATION_MAINTAIN_REGISTRATION_ATTRIBUTE, _hasMaintain, "N/A");
            // Written whatever _hasMaintain is; the helper itself gives "N/A" unless a modified
            // stop reason was recorded.
            followAnalyticsEvent.SetString(CONFIRMATION_STOP_REGISTRATION_REASON_ATTRIBUTE, MaintainRegistrationSelectedTypes.ToString());
            followAnalyticsEvent.SetNullableBoolean(CONFIRMATION_OTHER_ACTION_ATTRIBUTE, _hasOtherActions, "N/A");
            followAnalyticsEvent.SetString(CONFIRMATION_CONFIDENCE_LEVEL_ATTRIBUTE, _confidenceLevel);

            // The PDF attribute has three outcomes: "N/A" when there is no proof URL, otherwise
            // true or false depending on MarkPdfDownloaded.
            if (_hasPdf)
            {
                followAnalyticsEvent.SetBoolean(CONFIRMATION_PDF_DOWNLOADED_ATTRIBUTE, _pdfDownloaded);
            }
            else
            {
                followAnalyticsEvent.SetString(CONFIRMATION_PDF_DOWNLOADED_ATTRIBUTE, "N/A");
            }

            followAnalyticsEvent.SetInt(CONFIRMATION_COUNT_PRELOADED_CONTESTED_ATTRIBUTE, _countPreloadedContested);

            return followAnalyticsEvent;
        }

        /// <summary>
        /// Adds up contested preloaded items from three places: activities flagged IsContested,
        /// job-search actions, and special situations (which also receive IsDacLight). For example,
        /// 2 contested activities + 1 job-search item + 0 special situations gives 3.
        /// </summary>
        private int GetCountPreloadedContested(IEnrichedActualizationDeclaration declaration)
        {
            return
                declaration.MyActivities.QuestionStatement.SecondaryAnswerDetail.Count(preloadedActivity => preloadedActivity.IsContested) +
                declaration.MyJobSearchActions.QuestionStatement.GetCountPreloadedContested() +
                declaration.SpecialSituations.GetCountPreloadedContested(declaration.IsDacLight);
        }

        /// <summary>
        /// Reads the confidence level from the other-actions answer even when that question is
        /// hidden, and falls back to "N/A" when the level is not in the mapper.
        /// </summary>
        private string GetConfidenceLevel(IEnrichedActualizationDeclaration declaration)
        {
            return _confidenceLevelMapper.ToOrDefault(declaration.MyOtherActions.QuestionStatement.AnswerDetail.ConfidenceLevel, "N/A");
        }
    }
}
