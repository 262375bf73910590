/*
 * Builds the FollowAnalytics event for the DAC special-situations page. It reports the three
 * yes/no answers, the chosen types, whether answers changed, the prefill and preload indicators,
 * and the outcome of saving. InitializeEvent runs once and snapshots the three statements of the
 * current declaration as the baseline. UpdateEvent recomputes the answer and modification data
 * from the view model against that baseline. AsEvent writes everything out. InitializeEvent must
 * come first, because before it the snapshots are null and IsModified reports no change.
 */
using System;
using System.Collections.Generic;
using Autofac;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event.Questions;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Model.EnrichedActualization.Statements;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations;
using NormeZo.Utils;
using NormeZo.Utils.Clonables;

namespace prinevio.Sources.Analytics.EnrichedActualization.SpecialSituations.Event
{
    public class SpecialSituationsEvent : BaseEnrichedActualizationEvent<SpecialSituationsExitActionType>, ISpecialSituationsEvent
    {
        internal const string EVENT_NAME = "DAC - Situations particulières";

        internal const string HAS_TRAINING_INTERNSHIP_ATTRIBUTE = "A suivi stage formation";
        internal const string HAS_SICK_BIRTH_ATTRIBUTE = "A eu arrêt";
        internal const string HAS_PENSION_ATTRIBUTE = "A eu pension";
        internal const string TRAINING_INTERNSHIP_TYPE_ATTRIBUTE = "Type stage formation";
        internal const string SICK_BIRTH_TYPE_ATTRIBUTE = "Type arrêt";
        internal const string PENSION_TYPE_ATTRIBUTE = "Type pension";
        internal const string IS_SUCCESSFUL_ATTRIBUTE = "Réussite";
        internal const string HAS_BEEN_ON_ERROR_ATTRIBUTE = "A eu erreur lors enregistrement";
        internal const string IS_MODIFIED_ATTRIBUTE = "A modifié";
        internal const string MODIFIED_FIELDS_ATTRIBUTE = "Champs modifiés";
        internal const string HAS_USER_PREFILLED_SPECIAL_SITUATIONS_ATTRIBUTE = "Pré-remplissage DE";
        internal const string HAS_PRELOADED_SPECIAL_SITUATIONS_ATTRIBUTE = "Pré-remplissage PE";
        internal const string PRELOADED_TRAININGS_COUNT_ATTRIBUTE = "Nombre formations pré-remplies PE";
        internal const string PRELOADED_LEAVE_COUNT_ATTRIBUTE = "Nombre arrêts pré-remplis PE";
        internal const string PRELOADED_CONTESTED_TRAINING_COUNT_ATTRIBUTE = "Nombre formations signalées";
        internal const string PRELOADED_CONTESTED_LEAVE_COUNT_ATTRIBUTE = "Nombre arrêts signalés";
        internal const string ASKED_QUESTIONS_ATTRIBUTE = "Questions posées";

        /// <summary>
        /// Translates the exit action into the label recorded by the base event through
        /// ValueWrapper.
        /// </summary>
        internal static readonly IDictionary<SpecialSituationsExitActionType, string> EXIT_ACTION_MAPPING = new Dictionary<SpecialSituationsExitActionType, string>
        {
            { SpecialSituationsExitActionType.Back, "Back" },
            { SpecialSituationsExitActionType.Continue, "Poursuivre" },
            { SpecialSituationsExitActionType.SaveAndQuit, "Enregistrer et quitter" },
            { SpecialSituationsExitActionType.QuitWithoutSaving, "Quitter sans enregistrer" }
        };



        /// <summary>
        /// Guards InitializeEvent so that later calls cannot replace the baseline with data the
        /// user has already edited.
        /// </summary>
        private bool _initialized;

        internal TrainingAndInternshipSelectedTypes TrainingAndInternshipSelectedTypes { get; }
        internal SickAndBirthLeaveSelectedTypes SickAndBirthLeaveSelectedTypes { get; }
        internal DisabilityAndRetirementPensionSelectedTypes DisabilityAndRetirementPensionSelectedTypes { get; }
        internal SpecialSituationsAskedQuestions AskedQuestions { get; }
        internal ModifiedFields ModifiedFields { get; }

        /// <summary>
        /// Set by callers. A null value means the outcome is not yet known and is written as "N/A".
        /// </summary>
        public bool? IsSuccessful { get; set; }
        public bool HasBeenOnError { get; set; }

        /// <summary>
        /// These three stay null until UpdateEvent assigns them, and AsEvent writes null as "N/A".
        /// </summary>
        private bool? _hasTrainingOrInternship;
        private bool? _hasSickOrBirth;
        private bool? _hasDisabilityOrRetirement;
        private bool _isModified;
        private bool _hasUserPreFilledSpecialSituations;
        private bool _hasPreloadedSpecialSituations;
        private int _preloadedTrainingsCount;
        private int _preloadedLeaveCount;
        private int _preloadedContestedTrainingCount;
        private int _preloadedContestedLeaveCount;
        /// <summary>
        /// Baselines taken at initialization and compared with the view model in IsModified and
        /// ModifiedFields.
        /// </summary>
        private ITrainingAndInternshipStatement _savedTrainingAndInternship;
        private ISickAndBirthStatement _savedSickAndBirth;
        private IDisabilityAndRetirementStatement _savedDisabilityAndRetirement;

        public SpecialSituationsEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(EXIT_ACTION_MAPPING))
        {
            TrainingAndInternshipSelectedTypes = new TrainingAndInternshipSelectedTypes();
            SickAndBirthLeaveSelectedTypes = new SickAndBirthLeaveSelectedTypes();
            DisabilityAndRetirementPensionSelectedTypes = new DisabilityAndRetirementPensionSelectedTypes();
            ModifiedFields = new ModifiedFields();
            AskedQuestions = new SpecialSituationsAskedQuestions();
        }

        public void InitializeEvent(IDacSpecialSituationsViewModel viewModel, IEnrichedActualizationModel enrichedActualizationModel)
        {
            if (_initialized)
            {
                return;
            }
            _initialized = true;

            base.InitializeEvent(viewModel, enrichedActualizationModel.CurrentDeclaration);

            // The statements are cloned rather than kept by reference, so the baseline is a
            // separate object from the live declaration.
            _savedTrainingAndInternship = enrichedActualizationModel.CurrentDeclaration.SpecialSituations.TrainingAndInternshipStatement.Clone();
            _savedSickAndBirth = enrichedActualizationModel.CurrentDeclaration.SpecialSituations.SickAndBirthStatement.Clone();
            _savedDisabilityAndRetirement = enrichedActualizationModel.CurrentDeclaration.SpecialSituations.DisabilityAndRetirementStatement.Clone();
            // True when any of the three statements was already answered, or has detail data
            // without an answer. See HasPreFilledData.
            _hasUserPreFilledSpecialSituations = HasPreFilledData(_savedTrainingAndInternship) || HasPreFilledData(_savedSickAndBirth) || HasPreFilledData(_savedDisabilityAndRetirement);
            _preloadedTrainingsCount = _savedTrainingAndInternship.GetCountPreloaded();
            _preloadedLeaveCount = _savedSickAndBirth.GetCountPreloaded();
            // Only trainings and leaves can be preloaded here; pensions are not counted. For
            // example, 0 trainings and 2 leaves gives true.
            _hasPreloadedSpecialSituations = _preloadedTrainingsCount > 0 || _preloadedLeaveCount > 0;
            _preloadedContestedTrainingCount = _savedTrainingAndInternship.GetCountPreloadedContested();
            _preloadedContestedLeaveCount = _savedSickAndBirth.GetCountPreloadedContested();
            // Asked questions are derived from the training and pension snapshots only.
            AskedQuestions.Init(_savedTrainingAndInternship, _savedDisabilityAndRetirement);
        }

        public void UpdateEvent(IDacSpecialSituationsViewModel viewModel, IEnrichedActualizationModel enrichedActualizationModel)
        {
            // Each call overwrites the previous values, so the event reflects the last state
            // passed in.
            _hasTrainingOrInternship = ConvertAnswerStateToBool(viewModel.TrainingAndInternshipQuestion.Answer);
            _hasSickOrBirth = ConvertAnswerStateToBool(viewModel.SickAndBirthQuestion.Answer);
            _hasDisabilityOrRetirement = ConvertAnswerStateToBool(viewModel.DisabilityAndRetirementQuestion.Answer);

            TrainingAndInternshipSelectedTypes.Update(viewModel.TrainingAndInternshipQuestion);
            SickAndBirthLeaveSelectedTypes.Update(viewModel.SickAndBirthQuestion);
            DisabilityAndRetirementPensionSelectedTypes.Update(viewModel.DisabilityAndRetirementQuestion);
            // A change in any one of the three statements is enough to set the flag.
            _isModified = IsModified(viewModel.TrainingAndInternshipQuestion, _savedTrainingAndInternship) ||
                          IsModified(viewModel.SickAndBirthQuestion, _savedSickAndBirth) ||
                          IsModified(viewModel.DisabilityAndRetirementQuestion, _savedDisabilityAndRetirement);

            ModifiedFields.Update(viewModel, _savedTrainingAndInternship, _savedSickAndBirth, _savedDisabilityAndRetirement);
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            // The base fills the common attributes and the exit action; the attributes specific to
            // this page are added after it.
            FollowAnalyticsEvent analyticsEvent = base.AsEvent();

            analyticsEvent.SetNullableBoolean(IS_SUCCESSFUL_ATTRIBUTE, IsSuccessful, "N/A");
            analyticsEvent.SetBoolean(HAS_BEEN_ON_ERROR_ATTRIBUTE, HasBeenOnError);
            analyticsEvent.SetNullableBoolean(HAS_TRAINING_INTERNSHIP_ATTRIBUTE, _hasTrainingOrInternship, "N/A");
            analyticsEvent.SetNullableBoolean(HAS_SICK_BIRTH_ATTRIBUTE, _hasSickOrBirth, "N/A");
            analyticsEvent.SetNullableBoolean(HAS_PENSION_ATTRIBUTE, _hasDisabilityOrRetirement, "N/A");
            analyticsEvent.SetString(TRAINING_INTERNSHIP_TYPE_ATTRIBUTE, TrainingAndInternshipSelectedTypes.ToString());
            analyticsEvent.SetString(SICK_BIRTH_TYPE_ATTRIBUTE, SickAndBirthLeaveSelectedTypes.ToString());
            analyticsEvent.SetString(PENSION_TYPE_ATTRIBUTE, DisabilityAndRetirementPensionSelectedTypes.ToString());
            analyticsEvent.SetBoolean(IS_MODIFIED_ATTRIBUTE, _isModified);
            analyticsEvent.SetString(MODIFIED_FIELDS_ATTRIBUTE, ModifiedFields.ToString());
            analyticsEvent.SetString(ASKED_QUESTIONS_ATTRIBUTE, AskedQuestions.ToString());
            analyticsEvent.SetBoolean(HAS_USER_PREFILLED_SPECIAL_SITUATIONS_ATTRIBUTE, _hasUserPreFilledSpecialSituations);
            analyticsEvent.SetBoolean(HAS_PRELOADED_SPECIAL_SITUATIONS_ATTRIBUTE, _hasPreloadedSpecialSituations);
            analyticsEvent.SetInt(PRELOADED_TRAININGS_COUNT_ATTRIBUTE, _preloadedTrainingsCount);
            analyticsEvent.SetInt(PRELOADED_LEAVE_COUNT_ATTRIBUTE, _preloadedLeaveCount);
            analyticsEvent.SetInt(PRELOADED_CONTESTED_TRAINING_COUNT_ATTRIBUTE, _preloadedContestedTrainingCount);
            analyticsEvent.SetInt(PRELOADED_CONTESTED_LEAVE_COUNT_ATTRIBUTE, _preloadedContestedLeaveCount);

            return analyticsEvent;
        }

        /// <summary>
        /// An answered statement always counts as prefilled. An unanswered one counts only if
        /// either of its detail forms reports IsModified, meaning data was entered without a yes or
        /// no.
        /// </summary>
        private bool HasPreFilledData<T, U>(IEnrichedActualizationStatement<T, U> statement) where T : IFormModel where U : IFormModel
        {
            if (statement.Answer == AnswerState.NOT_ANSWERED)
            {
                return statement.AnswerDetail.IsModified || statement.SecondaryAnswerDetail.IsModified; 
            }

            return true;
        }

        /// <summary>
        /// With no baseline, or a baseline that was unanswered, this returns false, so a first-time
        /// answer is not counted as a modification. Otherwise it returns true when Equals reports a
        /// difference from the snapshot.
        /// </summary>
        private bool IsModified(IEnrichedActualizationStatement statement, IEnrichedActualizationStatement savedStatement)
        {
            return savedStatement != null && savedStatement.Answer != AnswerState.NOT_ANSWERED && !savedStatement.Equals(statement);
        }
    }
}
