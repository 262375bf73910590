/*
 * Drives the page where the user answers the maintain-registration question of the current
 * declaration. Init clones the declaration's stored statement, and all edits go to that copy.
 * IsModified compares the copy with the stored statement, and the result decides whether going
 * back needs the finish-later popup. Continue validates the answer, saves through the model and
 * opens the summary page. Failed saves lead to a blocking-error popup or a retry popup. Init must
 * run before anything reads Question, because the properties, commands and handlers all
 * dereference it.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Components;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Exceptions;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Utils.Commands;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Pages.EnrichedActualization.MaintainRegistration
{
    public class DacMaintainRegistrationViewModel : PeViewModelBase, IDacMaintainRegistrationViewModel
    {
        private static readonly ILogger LOGGER = Log.ForContext<DacMaintainRegistrationViewModel>();

        /// <summary>
        /// The model provides CurrentDeclaration and performs the save; Declaration rereads it on
        /// each access.
        /// </summary>
        private readonly IEnrichedActualizationModel _model;
        private readonly IDacMaintainRegistrationPageTracker _tracker;
        private readonly IModalActionsManager _modalActionsManager;
        private readonly IEnrichedActualizationPopupService _popupService;

        /// <summary>
        /// Holds a clone of the answer detail reset to defaults. The property-change handler
        /// compares against it to compute AnswerDetail.IsModified, which decides whether YesCommand
        /// asks for confirmation.
        /// </summary>
        private MaintainRegistrationAnswerDetail _emptyAnswerDetail;

        public DacMaintainRegistrationViewModel(ISessionManager session, ILoginNavigationService navigationService, IDacMaintainRegistrationPageTracker tracker, IEnrichedActualizationModel model, IModalActionsManager modalActionsManager, IEnrichedActualizationPopupService popupService) : base(session, navigationService)
        {
            _tracker = tracker;
            _model = model;
            _modalActionsManager = modalActionsManager;
            _popupService = popupService;
        }

        public void Init()
        {
            // The clone is assigned through the Question setter, which hooks the change handlers
            // onto the new object.
            Question = Declaration.MaintainRegistration.QuestionStatement.Clone();
            _emptyAnswerDetail = Question.AnswerDetail.Clone() as MaintainRegistrationAnswerDetail;
            _emptyAnswerDetail?.LoadDefaultValues();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// If the copy matches the stored statement, the page leaves at once. Otherwise the popup
        /// result picks one of three paths: save then leave, leave without saving, or stay.
        /// </summary>
        public override async Task GoBack()
        {
            if (IsModified())
            {
                switch (await _popupService.ShowFinishLaterPopup(Declaration.ActualizationEndDate))
                {
                    case FinishLaterPopupResult.SaveAndQuit:
                        _tracker.ClosePopupSaveAndQuitClicked(this);
                        // Invalid fields are first reset to their stored values, so the
                        // unvalidated save below keeps only the valid input.
                        ResetInvalidFields();
                        await Save(validateAndSave: false);
                        break;
                    case FinishLaterPopupResult.QuitWithoutSaving:
                        _tracker.ClosePopupQuitWithoutSavingClicked(this);
                        await base.GoBack();
                        break;
                    // Any other popup result, such as closing it, keeps the user on the page and
                    // only records the close.
                    default:
                        _tracker.ClosePopupCloseClicked(this);
                        break;
                }
            }
            else
            {
                _tracker.GoBackClicked(this);
                await base.GoBack();
            }
        }

        /// <summary>
        /// If unanswered, the method shows the required-fields popup and stops. For NO it validates
        /// the detail and, if invalid, returns a completed task without saving. A YES answer goes
        /// straight to the save.
        /// </summary>
        private Task ValidateAndSave()
        {
            switch (Answer)
            {
                case AnswerState.NOT_ANSWERED: 
                    return _popupService.ShowRequiredFieldsErrorPopup();
                case AnswerState.NO:
                    Question.AnswerDetail.Validate();
                    if (!Question.AnswerDetail.IsValid) return Task.FromResult(0);
                    break;
            }

            return Save(validateAndSave: true);
        }

        /// <summary>
        /// When validateAndSave is false and nothing changed, the model call is skipped. Success is
        /// still tracked, and the page goes back.
        /// </summary>
        private async Task Save(bool validateAndSave)
        {
            try
            {
                if (IsModified() || validateAndSave)
                    await _modalActionsManager.ExecuteModalAction(() => _model.SaveMaintainRegistration(Question), AppResources.EnrichedActualizationSaveLoadingMessage);

                // The continue click is tracked only after a successful save on the continue path.
                if (validateAndSave)
                    _tracker.ContinueClicked(this);

                _tracker.MaintainRegistrationSaved(this, success: true);

                if (validateAndSave)
                {
                    await NavigationService.NavigateTo("EnrichedActualizationSummaryPage", true);
                }
                else
                    await NavigationService.GoBack();
            }
            catch (DacBlockingErrorException error)
            {
                LOGGER.Error("EnrichedActualizationMaintainRegistrationViewModel->ContinueCommand Save MaintainRegistration error : ", error);
                _tracker.SaveMaintainRegistrationHadError(this);
                var result = await _popupService.ShowBlockingErrorPopup(error.DacErrorLabel);
                _tracker.BlockingErrorPopupClosed(this, result);
            }
            catch (Exception error)
            {
                // Once the session has ended, the failure is logged at debug level and no popup is
                // shown.
                if (!IsLoggedIn)
                {
                    LOGGER.Debug("Session has expired. The application will go back to root.");
                    return;
                }
                LOGGER.Error("EnrichedActualizationMaintainRegistrationViewModel->ContinueCommand Save MaintainRegistration error : ", error);
                _tracker.SaveMaintainRegistrationHadError(this);

                var result = await _popupService.ShowSaveErrorPopup();

                switch (result)
                {
                    case RetryPopupResult.Retry:
                        // Retrying calls Save again with the same flag, so each new failure shows
                        // the popup again until the save succeeds or the user takes another
                        // option.
                        await Save(validateAndSave);
                        break;
                    case RetryPopupResult.ExitWithoutSaving:
                        _tracker.MaintainRegistrationSaved(this, success: false);
                        // base.GoBack is called so the override's finish-later popup is not shown
                        // again. Any other popup result does nothing and leaves the page as is.
                        await base.GoBack();
                        break;
                }
            }
        }

        /// <summary>
        /// Only NO answers have a detail to clean. Each field that fails validation is replaced by
        /// a clone of the stored field. When StartDate is reset, IsStartDateDefined is restored
        /// with it so the two stay consistent.
        /// </summary>
        private void ResetInvalidFields()
        {
            if (Question.Answer == AnswerState.NO)
            {
                Question.AnswerDetail.Reason.Validate();
                if (!Question.AnswerDetail.Reason.IsValid) Question.AnswerDetail.Reason = Declaration.MaintainRegistration.QuestionStatement.AnswerDetail.Reason.Clone() as ValidableField<string>;
                Question.AnswerDetail.StartDate.Validate();
                if (!Question.AnswerDetail.StartDate.IsValid)
                {
                    Question.AnswerDetail.StartDate = Declaration.MaintainRegistration.QuestionStatement.AnswerDetail.StartDate.Clone() as ValidableField<DateTime>;
                    Question.AnswerDetail.IsStartDateDefined = Declaration.MaintainRegistration.QuestionStatement.AnswerDetail.IsStartDateDefined;
                }
            }
        }

        /// <summary>
        /// The result depends entirely on the statement type's Equals; a freshly initialized copy
        /// counts as unmodified.
        /// </summary>
        private bool IsModified()
        {
            return !Question.Equals(Declaration.MaintainRegistration.QuestionStatement);
        }
        
        #region Properties

        private ICommand _yesCommand;
        /// <summary>
        /// If the detail differs from its defaults, the user must confirm clearing it. Declining
        /// leaves the detail untouched and skips the callback; otherwise the detail is reset and
        /// then the callback runs.
        /// </summary>
        public ICommand YesCommand => _yesCommand ?? (_yesCommand = new ExclusiveCommand<QuestionCommandParameter>(async (parameter) =>
        {
            if (Question.AnswerDetail.IsModified)
            {
                if (await _popupService.ShowQuestionClearConfirmationPopup())
                {
                    Question.AnswerDetail.LoadDefaultValues();
                    parameter.CallBack();
                }
            }
            else
            {
                Question.AnswerDetail.LoadDefaultValues();
                parameter.CallBack();
            }
        }));

        private ICommand _noCommand;
        /// <summary>
        /// The callback runs only when the parameter's question is a maintain-registration
        /// statement; any other question is ignored.
        /// </summary>
        public ICommand NoCommand => _noCommand ?? (_noCommand = new ExclusiveCommand<QuestionCommandParameter>((parameter) =>
        {
            if (parameter.Question is IMaintainRegistrationStatement)
            {
                parameter.CallBack();
            }
        }));

        private ICommand _continueCommand;
        /// <summary>
        /// Each command is created on first access and reused afterwards.
        /// </summary>
        public ICommand ContinueCommand => _continueCommand ?? (_continueCommand = new ExclusiveCommand(() => ValidateAndSave()));

        /// <summary>
        /// The step number in the title depends on whether the declaration is a light one.
        /// </summary>
        public string PageTitle => string.Format(AppResources.DacMaintainRegistrationPageTitle, DacStepUtils.GetMaintainRegistrationStepNumber(Declaration.IsDacLight));
        public IEnrichedActualizationDeclaration Declaration => _model.CurrentDeclaration;
        public DateTime ExpiryDate => Declaration.DeclarationPeriodEndDate;

        public string EnrichedActualizationMaintainRegistrationLegalInformationsText => AppResources.EnrichedActualizationMaintainRegistrationLegalInformationsText;
        public string EnrichedActualizationMaintainRegistrationLegalInformationsAccessibleText => EnrichedActualizationMaintainRegistrationLegalInformationsText.FormatAccessible();

        public AnswerState Answer
        {
            get => Question.Answer;
            // Question also raises its own Answer change, so the handler below can signal Answer a
            // second time.
            set
            {
                Question.Answer = value;
                RaisePropertyChanged(nameof(Answer));
            }
        }

        private IMaintainRegistrationStatement _question;
        public IMaintainRegistrationStatement Question
        {
            get => _question;
            // The old statement, its detail, StartDate and Reason are unhooked before the swap, so
            // a replaced object stops calling the handler and the new one is not subscribed twice.
            private set
            {
                if (_question != null)
                {
                    _question.PropertyChanged -= MaintainRegistrationPropertyChanged;
                    if (_question.AnswerDetail != null)
                    {
                        _question.AnswerDetail.PropertyChanged -= MaintainRegistrationPropertyChanged;
                        _question.AnswerDetail.StartDate.PropertyChanged -= MaintainRegistrationPropertyChanged;
                        _question.AnswerDetail.Reason.PropertyChanged -= MaintainRegistrationPropertyChanged;
                    }
                }

                _question = value;

                if (_question != null)
                {
                    _question.PropertyChanged += MaintainRegistrationPropertyChanged;
                    if (_question.AnswerDetail != null)
                    {
                        _question.AnswerDetail.PropertyChanged += MaintainRegistrationPropertyChanged;
                        _question.AnswerDetail.StartDate.PropertyChanged += MaintainRegistrationPropertyChanged;
                        _question.AnswerDetail.Reason.PropertyChanged += MaintainRegistrationPropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// nameof yields only the last identifier, so the second test matches "Value" from either
        /// Reason or StartDate as well as "IsStartDateDefined". For example, typing a reason raises
        /// "Value", Reason is re-signalled, and IsModified becomes true because the detail no
        /// longer equals the defaults.
        /// </summary>
        private void MaintainRegistrationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Question.Answer))
                RaisePropertyChanged(() => Answer);
            else if (e.PropertyName == nameof(Question.AnswerDetail.Reason.Value) ||
                e.PropertyName == nameof(Question.AnswerDetail.IsStartDateDefined) ||
                e.PropertyName == nameof(Question.AnswerDetail.StartDate.Value))
            {
                RaisePropertyChanged(() => Reason);
                Question.AnswerDetail.IsModified = !_emptyAnswerDetail.Equals(Question.AnswerDetail);
            }
        }

        public string Reason
        {
            get => Question.AnswerDetail.Reason.Value;
            // A null value is stored as an empty string. Setting the current value again returns
            // early, so no redundant notification is raised.
            set
            {
                var val = value ?? string.Empty;
                if (Reason == val) return;
                Question.AnswerDetail.Reason.Value = val;
                RaisePropertyChanged(nameof(Reason));
            }
        }

        #endregion
    }
}
