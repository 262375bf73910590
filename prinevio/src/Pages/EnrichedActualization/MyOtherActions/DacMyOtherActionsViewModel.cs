/*
 * Drives a page that asks whether the user has other actions and how confident they are. It edits
 * a clone of the declaration's statement and persists it through the model. Init must run before
 * members that read Question. The commands write answers into the clone and report to the tracker.
 * ContinueCommand checks that every shown question is answered, then Save persists the clone
 * inside a modal action and navigates on. IsModified compares the clone with the declaration's
 * stored statement, both to decide whether leaving needs confirmation and whether a save call is
 * needed.
 */
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyOtherActions.Components;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Exceptions;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Utils.Accessibility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.MyOtherActions {
    public class DacMyOtherActionsViewModel : PeViewModelBase, IDacMyOtherActionsViewModel {
        private static readonly ILogger LOGGER = Log.ForContext<DacMyOtherActionsViewModel>();

        private readonly IEnrichedActualizationModel _model;
        private readonly IEnrichedActualizationPopupService _popupService;
        private readonly IDacMyOtherActionsPageTracker _tracker;
        private readonly IModalActionsManager _modalActionsManager;

        /// <summary>
        /// Each command is created on first access and cached, so bindings always get the same
        /// instance.
        /// </summary>
        private ICommand _continueCommand;
        private ICommand _noCommand;
        private ICommand _yesCommand;
        private ICommand _selectConfidenceLevelCommand;

        private IMyOtherActionsStatement _question;

        public DacMyOtherActionsViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IEnrichedActualizationModel model,
            IModalActionsManager modalActionsManager,
            IEnrichedActualizationPopupService popupService,
            IDacMyOtherActionsPageTracker tracker
        ) : base(session, navigationService) {
            _model = model;
            _modalActionsManager = modalActionsManager;
            _popupService = popupService;
            _tracker = tracker;
        }

        public void Init() {
            // Cloning keeps edits out of the declaration until saved and gives IsModified
            // something to compare against.
            Question = Declaration.MyOtherActions.QuestionStatement.Clone();

            // Both values are computed once here and are not recomputed if the declaration's
            // visibility flags change later.
            ConfidenceLevelItems = BuildConfidenceLevelGaugeItems();

            InfoTextLabel = BuildInfoTextLabel();
        }

        public override void OnAppearing() {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        public ICommand ContinueCommand => _continueCommand ?? (_continueCommand = new ExclusiveCommand(async () => await ValidateAndSave()));

        public ICommand NoCommand => _noCommand ?? (_noCommand = new ExclusiveCommand<QuestionCommandParameter>(parameter => {
            // The parameter's callback runs before the answer is stored. A null parameter would
            // throw at this point.
            parameter.CallBack();
            HasOtherActions = false;
            _tracker.AnswerSelected(this);
        }));

        public ICommand YesCommand => _yesCommand ?? (_yesCommand = new ExclusiveCommand<QuestionCommandParameter>(parameter => {
            parameter.CallBack();
            HasOtherActions = true;
            _tracker.AnswerSelected(this);
        }));

        /// <summary>
        /// Each gauge item carries this command, and passing its own level selects that level.
        /// </summary>
        public ICommand SelectConfidenceLevelCommand => _selectConfidenceLevelCommand ?? (_selectConfidenceLevelCommand = new ExclusiveCommand<ConfidenceLevel>(confidenceLevel => {
            ConfidenceLevel = confidenceLevel;
            _tracker.ConfidenceLevelSelected(this);
        }));

        public override async Task GoBack() {
            // An unmodified page leaves directly. A modified page asks first, and declining keeps
            // the user on the page with the edits intact. The tracker records GoBackClicked only
            // when the page is actually left.
            if (IsModified()) {

                var isExit = await _popupService.ShowDetailStopProcessPopup();


                if (isExit) {
                    _tracker.GoBackClicked(this);
                    await base.GoBack();
                }

            }
            else {
                _tracker.GoBackClicked(this);
                await base.GoBack();
            }
        }

        public async Task Save() {
            try {
                // The model call is skipped only when nothing changed and the step is already
                // VALIDATE. For example, revisiting a validated step without edits goes straight
                // to navigation.
                if (IsModified() || Declaration.MyOtherActions.StepStatus != EnrichedActualizationStepStatus.VALIDATE) {
                    await _modalActionsManager.ExecuteModalAction(
                        () => _model.SaveOtherActions(Question),
                        AppResources.EnrichedActualizationSaveLoadingMessage);
                }
                // Both reports are sent even when the save call was skipped.
                _tracker.ContinueClicked(this); _tracker.OtherActionsSaved(this, true);
                // If the current declaration has incoherences, the user goes to the incoherences
                // page. If the model or the declaration is null, the expression yields false and
                // the steps page is used.
                if (!_model?.CurrentDeclaration?.Incoherences.IsNullOrEmpty() ?? false) {
                    await NavigationService.NavigateTo(
                    "EnrichedActualizationIncoherencesPage", true, false);
                } else {
                    await NavigationService.GoBack(
                    "EnrichedActualizationStepsPage", true);
                }

                
            }
            catch (DacBlockingErrorException e) {
                // A blocking error shows its label in a popup and records the result. There is no
                // navigation in this branch, so the user stays on the page.
                LOGGER.Error($"{nameof(DacMyOtherActionsViewModel)}->ContinueCommand Save MyOtherActions error : ", e);
                _tracker.SaveOtherActionsHadError(this);

                var popupResult = await _popupService.ShowBlockingErrorPopup(e.DacErrorLabel);

                _tracker.BlockingErrorPopupClosed(this, popupResult);

            }
            catch (Exception e) {
                // After a logout or expired session the error returns silently, with no popup or
                // tracking.
                if (!IsLoggedIn) {
                    LOGGER.Debug("Session has expired. The application will go back to root.");
                    return;
                }

                LOGGER.Error($"{nameof(DacMyOtherActionsViewModel)}->ContinueCommand Save MyOtherActions error : ", e);
                _tracker.SaveOtherActionsHadError(this);

                // Retry calls Save again, so each further failure shows another popup.
                // ExitWithoutSaving records a failed save and leaves. Any other result leaves the
                // user on the page.
                var popupResult = await _popupService.ShowSaveErrorPopup();
                switch (popupResult) {
                    case RetryPopupResult.Retry:
                        await Save();
                        break;
                    case RetryPopupResult.ExitWithoutSaving:
                        _tracker.OtherActionsSaved(this, false);
                        // This calls base.GoBack rather than this class's GoBack, so no
                        // unsaved-changes popup appears.
                        await base.GoBack();
                        break;
                }
            }
        }

        #region ===== Component data =====

        /// <summary>
        /// Builds one item per entry in _confidenceLevelChoices, all sharing
        /// SelectConfidenceLevelCommand.
        /// </summary>
        private IEnumerable<ConfidenceLevelItemViewModel> BuildConfidenceLevelGaugeItems() {
            var items = new List<ConfidenceLevelItemViewModel>();

            foreach (var entry in _confidenceLevelChoices) {
                items.Add(new ConfidenceLevelItemViewModel(entry.Key, entry.Value, SelectConfidenceLevelCommand));
            }
            return items;
        }

        private string BuildInfoTextLabel() {

            // Both questions shown gives the two-question text, exactly one gives the one-question
            // text, and neither gives null.
            if (IsMyOtherActionsVisible && IsConfidenceLevelVisible) {
                return AppResources.DacMyOtherActionsInformationTwoQuestionsLabel;
            } else if (IsMyOtherActionsVisible || IsConfidenceLevelVisible) {
                return AppResources.DacMyOtherActionsInformationOneQuestionLabel;
            } else {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Any answer change makes this true, which makes GoBack ask for confirmation and Save call
        /// the model.
        /// </summary>
        private bool IsModified() => !Question.Equals(Declaration.MyOtherActions?.QuestionStatement);

        /// <summary>
        /// Each shown question is checked separately. For example, if the confidence question is
        /// shown and ConfidenceLevel is Unknown, the popup appears and nothing is saved even when
        /// the other question is answered. The popup task is returned so ContinueCommand awaits it.
        /// </summary>
        private Task ValidateAndSave() {
            if (Declaration.ShowMyOtherActionsQuestion && Answer == AnswerState.NOT_ANSWERED) {
                return _popupService.ShowRequiredFieldsErrorPopup();
            }

            if (Declaration.ShowConfidenceLevelQuestion && ConfidenceLevel == ConfidenceLevel.Unknown) {
                return _popupService.ShowRequiredFieldsErrorPopup();
            }

            return Save();
        }

        private void MyOtherActionsPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Re-raises Answer when it changes on the statement itself, so bindings to this view
            // model see changes not made through the setter.
            if (e.PropertyName == nameof(Answer)) {
                RaisePropertyChanged(() => Answer);
            }
        }

        /// <summary>
        /// Being static, these labels are read once per type. There is no Unknown entry, so the
        /// gauge never offers the value that ValidateAndSave treats as unanswered.
        /// </summary>
        private static readonly Dictionary<ConfidenceLevel, string> _confidenceLevelChoices = new Dictionary<ConfidenceLevel, string>
        {
            { ConfidenceLevel.Highest, AppResources.DacMyOtherActionsConfidenceLevel1Label },
            { ConfidenceLevel.High, AppResources.DacMyOtherActionsConfidenceLevel2Label },
            { ConfidenceLevel.Average, AppResources.DacMyOtherActionsConfidenceLevel3Label },
            { ConfidenceLevel.Low, AppResources.DacMyOtherActionsConfidenceLevel4Label },
            { ConfidenceLevel.NotAtAll, AppResources.DacMyOtherActionsConfidenceLevel5Label },
            { ConfidenceLevel.DoNotWishToAnswer, AppResources.DacMyOtherActionsConfidenceLevel6Label }
        };

        #region ===== Properties =====

        /// <summary>
        /// The step number is inserted into the page title format.
        /// </summary>
        public string PageTitle => string.Format(AppResources.DacMyOtherActionsPageTitle, DacStepUtils.GetMyOtherActionsStepNumber());

        public IEnrichedActualizationDeclaration Declaration => _model.CurrentDeclaration;

        public DateTime ExpiryDate => Declaration.DeclarationPeriodEndDate;

        public bool IsConfidenceLevelVisible => Declaration.ShowConfidenceLevelQuestion;

        public bool IsMyOtherActionsVisible => Declaration.ShowMyOtherActionsQuestion;

        public bool IsMoreOneQuestionVisible => IsConfidenceLevelVisible && IsMyOtherActionsVisible;

        /// <summary>
        /// Set once in Init.
        /// </summary>
        public IEnumerable<ConfidenceLevelItemViewModel> ConfidenceLevelItems { get; private set; }

        public string InfoTextLabel { get; private set; }

        public string AccessibleQuestion => new[] {
            Question.Question,
            AppResources.DacMyOtherActionsQuestionSubLabel,
        }.Join();

        public AnswerState Answer {
            get => Question.Answer;
            // The value is written into the clone, and a notification is raised only on an actual
            // change.
            set {
                if (Question.Answer != value) {
                    Question.Answer = value;
                    RaisePropertyChanged(nameof(Answer));
                }
            }
        }

        public IMyOtherActionsStatement Question {
            get => _question;
            // Unsubscribing from the old statement before swapping stops it from raising events
            // here and avoids a duplicate subscription if the same instance is set again.
            private set {
                if (_question != null) {
                    _question.PropertyChanged -= MyOtherActionsPropertyChanged;
                }
                _question = value;
                if (_question != null) {
                    _question.PropertyChanged += MyOtherActionsPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Null means not answered yet. NoCommand and YesCommand set false and true.
        /// </summary>
        public bool? HasOtherActions {
            get => Question.AnswerDetail.HasOtherActions;
            set {
                if (Question.AnswerDetail.HasOtherActions != value) {
                    Question.AnswerDetail.HasOtherActions = value;
                    RaisePropertyChanged(nameof(HasOtherActions));
                }
            }
        }

        public ConfidenceLevel ConfidenceLevel {
            get => Question.AnswerDetail.ConfidenceLevel;
            // Writes into the clone's AnswerDetail, so IsModified sees the change. A notification
            // is raised only when the level differs.
            set {
                if (value != Question.AnswerDetail.ConfidenceLevel) {
                    Question.AnswerDetail.ConfidenceLevel = value;
                    RaisePropertyChanged(nameof(ConfidenceLevel));
                }
            }
        }

        #endregion
    }
}
