/*
 * Drives the special situations step of an enriched actualization declaration. Init tracks the
 * page launch, clones the three statements of the current declaration and builds a section view
 * model around each clone, so edits happen on the copies. Continue validates the copies, saves
 * them through the model inside a modal action, and then either opens the incoherences page or
 * goes back. Back shows a finish-later popup when the copies differ from the declaration. Every
 * user choice and save outcome is reported to the page tracker, and save errors lead to a
 * blocking-error popup or a retry popup.
 */
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationItem;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationSection;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.EnrichedActualization.ActionSheets;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;
using prinevio.Sources.Model.EnrichedActualization.Statements;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Exceptions;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Collections;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations
{
    /// <summary>
    /// Init must run before GoBack, ContinueCommand or IsModified, because the three question
    /// properties stay null until then.
    /// </summary>
    public class DacSpecialSituationsViewModel : PeViewModelBase, IDacSpecialSituationsViewModel
    {
        private static readonly ILogger LOGGER = Log.ForContext<DacSpecialSituationsViewModel>();

        private readonly ILoginNavigationService _navigationService;
        private readonly ISelectChoiceActionSheetService _actionSheetService;
        private readonly IEnrichedActualizationPopupService _dacPopupService;
        private readonly ISpecialSituationItemViewModelFactory _specialSituationItemViewModelFactory;
        private readonly IModalActionsManager _modalActionsManager;
        private readonly IDacSpecialSituationsPageTracker _tracker;
        /// <summary>
        /// Supplies CurrentDeclaration, which is exposed as Declaration, and performs the save. The
        /// declaration's own statements are the unmodified reference that IsModified compares
        /// against.
        /// </summary>
        private readonly IEnrichedActualizationModel _model;

        /// <summary>
        /// Both commands are created lazily by their property getters and reused afterwards.
        /// </summary>
        private ICommand _continueCommand;
        private ICommand _closeActionSheetCommand;

        public DacSpecialSituationsViewModel(ISessionManager session,
                                             ILoginNavigationService navigationService,
                                             ISelectChoiceActionSheetService actionSheetService,
                                             IEnrichedActualizationPopupService dacPopupService,
                                             ISpecialSituationItemViewModelFactory specialSituationItemViewModelFactory,
                                             IModalActionsManager modalActionsManager,
                                             IDacSpecialSituationsPageTracker tracker,
                                             IEnrichedActualizationModel model)
            : base(session, navigationService)
        {
            _navigationService = navigationService;
            _actionSheetService = actionSheetService;
            _dacPopupService = dacPopupService;
            _specialSituationItemViewModelFactory = specialSituationItemViewModelFactory;
            _modalActionsManager = modalActionsManager;
            _tracker = tracker;
            _model = model;
        }

        /// <summary>
        /// C'est la méthode appelée juste après la création de la page,
        /// elle initialise les Cells de la page en y associant
        /// leurs propriétés initiales, reçues depuis la déclaration
        /// courante du dacModel
        /// </summary>
        public void Init()
        {
            // The launch is tracked before the questions are assigned, so the tracker receives a
            // view model whose questions are still null.
            _tracker.PageLaunched(this);

            // Only the clones are handed to the sections, while the declaration's statements are
            // left as they were. This lets IsModified detect edits by comparison, and quitting
            // without saving leaves the declaration unchanged.
            TrainingAndInternshipQuestion = Declaration.SpecialSituations.TrainingAndInternshipStatement.Clone();
            SickAndBirthQuestion = Declaration.SpecialSituations.SickAndBirthStatement.Clone();
            DisabilityAndRetirementQuestion = Declaration.SpecialSituations.DisabilityAndRetirementStatement.Clone();

            // Each section receives the same clone instance that its matching property holds, so
            // Save and IsModified see whatever the section changes on it.
            TrainingAndInternshipSectionViewModel = new TrainingAndInternshipSectionViewModel(_dacPopupService, _navigationService, _actionSheetService, _specialSituationItemViewModelFactory, TrainingAndInternshipQuestion);
            SickAndBirthSectionViewModel = new SickAndBirthSectionViewModel(_dacPopupService, _navigationService, _actionSheetService, _specialSituationItemViewModelFactory, SickAndBirthQuestion);
            DisabilityAndRetirementSectionViewModel = new DisabilityAndRetirementSectionViewModel(_dacPopupService, _navigationService, _actionSheetService, _specialSituationItemViewModelFactory, DisabilityAndRetirementQuestion);
        }

        /// <summary>
        /// The back button could have been pressed in two cases,
        /// either the user had made changes or not in the page
        /// </summary>
        public override async Task GoBack()
        {
            // If nothing changed, the code only tracks the click and goes back. If something
            // changed, it asks the user through the finish-later popup, which shows the
            // actualization end date.
            if (IsModified())
            {
                switch (await _dacPopupService.ShowFinishLaterPopup(Declaration.ActualizationEndDate))
                {
                    case FinishLaterPopupResult.SaveAndQuit:
                        _tracker.ClosePopupSaveAndQuitClicked(this);
                        // This saves without validation. On success Save calls base.GoBack itself,
                        // so no separate back navigation is needed here.
                        await Save();
                        break;

                    case FinishLaterPopupResult.QuitWithoutSaving:
                        _tracker.ClosePopupQuitWithoutSavingClicked(this);
                        await base.GoBack();
                        break;

                    // Any other popup result, such as closing the popup, keeps the user on the
                    // page with their edits intact.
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
        /// Validates the page's data before saving it and navigating to next page
        /// </summary>
        private Task ValidateAndSave()
        {
            // Validation runs in two passes. First, any unanswered required question shows the
            // required-fields popup. Only when all are answered are YES answers without details
            // checked. Training and internship is required only when it is visible; the other two
            // questions are always required.
            if (IsRequiredAndNotAnswered(TrainingAndInternshipQuestion, IsTrainingAndInternshipVisible()) ||
                IsNotAnswered(SickAndBirthQuestion) ||
                IsNotAnswered(DisabilityAndRetirementQuestion))
            {
                return _dacPopupService.ShowRequiredFieldsErrorPopup();
            }

            // For example, if SickAndBirth is answered YES and both its AnswerDetail and
            // SecondaryAnswerDetail are unmodified, IsIncomplete returns true and the
            // incomplete-answer popup is shown instead of saving.
            if (IsRequiredAndIncomplete<TrainingAndInternshipAnswerDetail, TrainingAndInternshipAnswerDetail>(TrainingAndInternshipQuestion, IsTrainingAndInternshipVisible()) ||
                IsIncomplete<SickAndBirthAnswerDetail, SickAndBirthAnswerDetail>(SickAndBirthQuestion) ||
                IsIncomplete<DisabilityAndRetirementAnswerDetail, DisabilityAndRetirementAnswerDetail>(DisabilityAndRetirementQuestion))
            {
                return _dacPopupService.ShowIncompleteSpecialSituationsAnswerPopup();
            }

            // Passing true flags the save as validating, makes Save track ContinueClicked, and
            // makes it check incoherences before navigating.
            return Save(true);
        }

        /// <summary>
        /// The section counts as shown when at least one of its three sub-questions exists. When
        /// none exists, its answer is not required.
        /// </summary>
        private bool IsTrainingAndInternshipVisible()
        {
            return TrainingAndInternshipQuestion.HasTrainingQuestion ||
                TrainingAndInternshipQuestion.HasPreloadedTrainingQuestion ||
                TrainingAndInternshipQuestion.HasInternshipQuestion;
        }

        private bool IsRequiredAndNotAnswered(IEnrichedActualizationStatement statement, bool questionIsRequired)
        {
            return questionIsRequired && IsNotAnswered(statement);
        }

        private bool IsNotAnswered(IEnrichedActualizationStatement statement)
        {
            return statement.Answer == AnswerState.NOT_ANSWERED;
        }

        private bool IsRequiredAndIncomplete<T, U>(IEnrichedActualizationStatement<T, U> statement, bool questionIsRequired)
            where T : Model.Form.IFormModel
            where U : Model.Form.IFormModel
        {
            return questionIsRequired && IsIncomplete(statement);
        }

        private bool IsIncomplete<T, U>(IEnrichedActualizationStatement<T, U> statement)
            where T : Model.Form.IFormModel
            where U : Model.Form.IFormModel
        {
            // Incomplete means YES was chosen but neither detail form has been modified; any
            // answer other than YES is never incomplete here.
            return statement.Answer == AnswerState.YES && !statement.AnswerDetail.IsModified && !statement.SecondaryAnswerDetail.IsModified;
        }

        /// <summary>
        /// Shared by GoBack, with validateAndSave false, and Continue, with true. No exception
        /// leaves this method: a blocking error shows its own popup, and any other error offers a
        /// retry unless the session has ended.
        /// </summary>
        private async Task Save(bool validateAndSave = false)
        {
            // The model call is skipped when nothing changed and the step status is already
            // VALIDATE; the success tracking and navigation below still run in that case.
            try
            {
                // Send the data only if there is something to send
                if (IsModified() || !Equals(_model.CurrentDeclaration.SpecialSituations.StepStatus, EnrichedActualizationStepStatus.VALIDATE))
                {
                    // Hands the model save to the modal actions manager, together with the save
                    // loading message.
                    await _modalActionsManager.ExecuteModalAction(() =>
                    {
                        return _model.SaveSpecialSituations(TrainingAndInternshipQuestion,
                                                             SickAndBirthQuestion,
                                                             DisabilityAndRetirementQuestion,
                                                             validateAndSave);
                    }, AppResources.EnrichedActualizationSaveLoadingMessage);
                }

                if (validateAndSave)
                {
                    // ContinueClicked is tracked only after the save step completed without
                    // throwing, so a failed Continue never records it.
                    _tracker.ContinueClicked(this);
                }

                _tracker.SpecialSituationsSaved(this, true);

                if (validateAndSave)
                {
                    // If the declaration is null, ?. yields null, !null stays null and == true is
                    // false, so the code falls through to going back. Only a non-null declaration
                    // with at least one incoherence opens the incoherences page.
                    if (!_model.CurrentDeclaration?.Incoherences.IsNullOrEmpty() == true)
                    {
                        await NavigationService.NavigateTo("EnrichedActualizationIncoherencesPage", true, false);
                        // The return makes sure the back navigation below does not also run after
                        // moving to the incoherences page.
                        return;
                    }
                }

                await base.GoBack();
            }
            catch (DacBlockingErrorException e)
            {
                // Blocking errors are caught before the general handler. The user sees the error
                // label carried by the exception, and no retry is offered.
                LOGGER.Error("EnrichedActualizationSpecialSituationsViewModel->ContinueCommand Save SpecialSituations error : ", e);
                _tracker.SaveSpecialSituationsHadError(this);

                var popupResult = await _dacPopupService.ShowBlockingErrorPopup(e.DacErrorLabel);

                _tracker.BlockingErrorPopupClosed(this, popupResult);
            }
            catch (Exception e)
            {
                // An ended session is handled quietly: nothing is logged as an error, tracked or
                // shown to the user.
                if (!IsLoggedIn)
                {
                    LOGGER.Debug("Session has expired. The application will go back to root.");
                    return;
                }

                LOGGER.Error("EnrichedActualizationSpecialSituationsViewModel->ContinueCommand Save SpecialSituations error : ", e);
                _tracker.SaveSpecialSituationsHadError(this);

                // Retry calls Save again with the same flag, which repeats the whole sequence
                // including the modification check. Any result other than Retry or
                // ExitWithoutSaving leaves the user on the page.
                switch (await _dacPopupService.ShowSaveErrorPopup())
                {
                    case RetryPopupResult.Retry:
                        await Save(validateAndSave);
                        break;
                    case RetryPopupResult.ExitWithoutSaving:
                        // Leaving after an error is tracked as an unsuccessful save, and the page
                        // goes back without the clones having been saved.
                        _tracker.SpecialSituationsSaved(this, false);
                        await base.GoBack();
                        break;
                }
            }
        }

        private bool IsModified()
        {
            // Relies on each statement type's Equals to compare the edited clone with the
            // declaration's statement; if any one differs, the page counts as modified.
            return !TrainingAndInternshipQuestion.Equals(Declaration.SpecialSituations.TrainingAndInternshipStatement) ||
                !SickAndBirthQuestion.Equals(Declaration.SpecialSituations.SickAndBirthStatement) ||
                !DisabilityAndRetirementQuestion.Equals(Declaration.SpecialSituations.DisabilityAndRetirementStatement);
        }

        #region Properties

        public ICommand ContinueCommand
        {
            get
            {
                // The command is created on first read and cached, so every read returns the same
                // command instance.
                return _continueCommand ??
                    (_continueCommand = new ExclusiveCommand(ValidateAndSave));
            }
        }

        public ICommand CloseActionSheetCommand
        {
            get
            {
                return _closeActionSheetCommand ??
                    (_closeActionSheetCommand = new ExclusiveCommand(() => _actionSheetService.DismissActionSheet()));
            }
        }

        public string PageTitle
        {
            // The step number depends on IsDacLight, so the title carries a different step number
            // for a light declaration.
            get { return string.Format(AppResources.DacSpecialSituationsPageTitle, DacStepUtils.GetSpecialSituationsStepNumber(Declaration.IsDacLight)); }
        }

        public IEnrichedActualizationDeclaration Declaration
        {
            // Read live from the model on every access, so it reflects whatever declaration the
            // model holds at that moment, not a snapshot taken in Init.
            get { return _model.CurrentDeclaration; }
        }

        /// <summary>
        /// Uses DeclarationPeriodEndDate, whereas the finish-later popup in GoBack uses
        /// ActualizationEndDate.
        /// </summary>
        public DateTime ExpiryDate => Declaration.DeclarationPeriodEndDate;

        public bool IsActionSheetOpened => _actionSheetService.IsShowing;

        /// <summary>
        /// Set only by Init. These clones are what the sections edit and what Save sends to the
        /// model.
        /// </summary>
        public ITrainingAndInternshipStatement TrainingAndInternshipQuestion { get; private set; }

        public ISickAndBirthStatement SickAndBirthQuestion { get; private set; }

        public IDisabilityAndRetirementStatement DisabilityAndRetirementQuestion { get; private set; }

        public ISpecialSituationSectionViewModel TrainingAndInternshipSectionViewModel { get; set; }

        public ISpecialSituationSectionViewModel SickAndBirthSectionViewModel { get; set; }

        public ISpecialSituationSectionViewModel DisabilityAndRetirementSectionViewModel { get; set; }

        #endregion
    }
}
