/*
 * Drives the sick-leave and birth-leave part of the special situations screen. After Init, it maps
 * the question's preloaded leaves to item view models under a count header, and builds the sick
 * and birth items with the user's gender. Both the question title and the add button's label are
 * derived from which leaves the question still allows to be added. Yes, add and item taps lead
 * either to an action sheet or directly to a separate sick-leave or maternity page, each with its
 * own init parameters. The title is recomputed whenever the preloaded list is refreshed, and its
 * setter notifies only on a real change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Components;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationItem;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.MaternityLeave;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.SickLeave;
using prinevio.Sources.Res;
using prinevio.Sources.Services.EnrichedActualization.ActionSheets;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationSection
{
    public class SickAndBirthSectionViewModel : SpecialSituationSectionViewModelBase<ISickAndBirthStatement,
        SickAndBirthAnswerDetail>
    {
        private readonly INavigationService _navigationService;
        private readonly ISelectChoiceActionSheetService _actionSheetService;
        private readonly ISpecialSituationItemViewModelFactory _specialSituationItemViewModelFactory;

        public SickAndBirthSectionViewModel(
            IEnrichedActualizationPopupService dacPopupService,
            INavigationService navigationService,
            ISelectChoiceActionSheetService actionSheetService,
            ISpecialSituationItemViewModelFactory specialSituationItemViewModelFactory,
            ISickAndBirthStatement statement) : base(navigationService, dacPopupService)
        {
            _navigationService = navigationService;
            _actionSheetService = actionSheetService;
            _specialSituationItemViewModelFactory = specialSituationItemViewModelFactory;

            Init(statement);
            // The title is resolved after Init because it reads the question's preloaded-leave
            // flags and gender; UpdatePreloadedItemViewModelList recomputes it later.
            QuestionTitleOverride = ResolveQuestionTitle();
        }

        protected override void UpdatePreloadedItemViewModelList()
        {
            // Without preloaded leave, the existing list and header text are left as they are;
            // only the title and the visibility are refreshed below.
            if (Question.HasPreloadedLeave)
            {
                // Each preloaded situation gets an item bound to the base
                // SelectPreloadedItemCommand, and the header then embeds how many items were
                // produced.
                PreloadedItemViewModelList = Question.PreloadedSpecialSituations.Select(preloadedItem =>
                {
                    return _specialSituationItemViewModelFactory.Create(preloadedItem, SelectPreloadedItemCommand);
                });

                PreloadedHeaderLabelText = ParameterizedStringFormater.Format(
                    AppResources.DacSpecialSituationsPreloadedSickAndBirthLeaveQuestionLabel,
                    PreloadedItemViewModelList.Count());
            }
            // The title is recomputed here because the preloaded state decides which title
            // applies; the visibility properties are then refreshed to match.
            QuestionTitleOverride = ResolveQuestionTitle();
            RefreshVisibilityProperties();
        }
        
        protected override void UpdateFirstItemViewModel()
        {
            FirstItemViewModel = _specialSituationItemViewModelFactory.CreateSick(Question.Sick, SelectSickCommand, Question.IsUserFemale);
        }

        protected override void UpdateSecondItemViewModel()
        {
            SecondItemViewModel = _specialSituationItemViewModelFactory.CreateBirth(Question.Birth, SelectBirthCommand, Question.IsUserFemale);
        }

        protected override void UpdateAddSpecialSituationButtonText()
        {
            AddSpecialSituationButtonText = ResolveAddSpecialSituationButtonText();
        }

        private string ResolveAddSpecialSituationButtonText()
        {
            // Example: on a YES answer where only sick leave can still be added, a male user gets
            // the sick-and-paternity label and a female user the plain sick label. Any other
            // answer, or nothing left to add, yields string.Empty.
            if (Answer == AnswerState.YES)
            {
                if (Question.CanAddSickLeaveAnswer() && Question.CanAddBirthLeaveAnswer())
                {
                    return AppResources.EnrichedActualizationAddSickAndMaternityButtonLabel;
                }
                if (Question.CanAddBirthLeaveAnswer())
                {
                    return AppResources.EnrichedActualizationAddMaternityButtonLabel;
                }
                if (Question.CanAddSickLeaveAnswer())
                {
                    if (!Question.IsUserFemale)
                    {
                        return AppResources.EnrichedActualizationAddSickAndPaternityButtonLabel;
                    }
                    return AppResources.EnrichedActualizationAddSickButtonLabel;
                }
            }

            return string.Empty;
        }

        protected override async Task OnYesButtonClicked(QuestionCommandParameter parameter)
        {
            // The answer callback runs only after navigation and is skipped if the action sheet is
            // dismissed.
            await SelectAndGoToSickOrBirthLeavePage(parameter.CallBack);
        }

        protected override Task OnAddSpecialSituationButtonClicked()
        {
            // The choice is offered only when both leaves can be added. Otherwise the birth page
            // opens if birth leave can still be added, and the sick-leave page opens in every
            // other case, always as a new entry.
            if (Question.CanAddBirthLeaveAnswer() && Question.CanAddSickLeaveAnswer())
            {
                return SelectAndGoToSickOrBirthLeavePage();
            }

            return NavigateToSickOrBirthLeavePage(Question.CanAddBirthLeaveAnswer());
        }

        private async Task SelectAndGoToSickOrBirthLeavePage(Action answerCallback = null)
        {
            // Whether a choice is offered depends only on whether birth leave can be added; when
            // it cannot, the sick-leave page opens directly.
            if (Question.CanAddBirthLeaveAnswer())
            {
                // The selection handler reads index 0 as sick leave and index 1 as birth leave, so
                // this order must match.
                List<string> choiceList = new List<string>
                {
                    AppResources.EnrichedActualizationSelectSickLeaveButtonLabel,
                    AppResources.EnrichedActualizationSelectMaternityLeaveButtonLabel
                };
                await _actionSheetService.ShowChoicesActionSheet(AppResources.EnrichedActualizationSelectSickOrBirthLeaveActionSheetTitle,
                    choiceList, async selection =>
                    {
                        // A negative selection means the sheet was closed without a choice, so
                        // nothing opens and the callback is not invoked.
                        if (selection >= 0)
                        {
                            bool isBirthLeaveAfterSelection = selection == 1;
                            await NavigateToSickOrBirthLeavePage(isBirthLeaveAfterSelection);
                            answerCallback?.Invoke();
                        }
                    });
            }
            else
            {
                await NavigateToSickOrBirthLeavePage(false);
                answerCallback?.Invoke();
            }
        }

        /// <summary>
        /// Birth and sick leave use different pages and init parameter types, and only the
        /// sick-leave parameters carry the gender flag. A null answerDetail starts a new entry,
        /// while the item commands pass the existing one for editing.
        /// </summary>
        private Task NavigateToSickOrBirthLeavePage(bool isBirthLeave, SickAndBirthAnswerDetail answerDetail = null)
        {
            if (isBirthLeave)
            {
                DacMaternityLeavePageInitParams parameter = new DacMaternityLeavePageInitParams
                {
                    Question = Question,
                    AnswerDetail = answerDetail
                };
                return _navigationService.NavigateTo("DacSituationMaternityPage", true, false, parameter);
            }
            else
            {
                DacSickLeavePageInitParams parameter = new DacSickLeavePageInitParams
                {
                    Question = Question,
                    IsUserFemale = Question.IsUserFemale,
                    AnswerDetail = answerDetail
                };
                return _navigationService.NavigateTo("DacSituationSickLeavePage", true, false, parameter);
            }
        }

        private string ResolveQuestionTitle()
        {
            // The checks run in order and the first match wins. Example: a female user with
            // uncontested preloaded maternity leave but no uncontested preloaded sick leave gets
            // the sick question label; with both uncontested, she gets the other-sick label.
            if (!Question.HasUncontestedPreloadedLeave)
            {
                return Question.IsUserFemale
                    ? AppResources.EnrichedActualizationSpecialSituationsSickAndMaternityQuestionLabel
                    : AppResources.EnrichedActualizationSpecialSituationsSickAndPaternityQuestionLabel;
            }

            // For a male user, any uncontested preloaded leave gives the other-sick-and-paternity
            // label, whichever kind it is.
            if (!Question.IsUserFemale)
            {
                return AppResources.DacSpecialSituationsOtherSickAndPaternityQuestionLabel;
            }

            if (!Question.HasUncontestedPreloadedMaternityLeave)
            {
                return AppResources.DacSpecialSituationsOtherSickAndMaternityQuestionLabel;
            }

            if (!Question.HasUncontestedPreloadedSickLeave)
            {
                return AppResources.DacSpecialSituationsSickQuestionLabel;
            }

            return AppResources.DacSpecialSituationsOtherSickQuestionLabel;
        }

        /// <summary>
        /// The command is created on first read and cached, so every sick item built by the factory
        /// shares one command, which reopens the sick page with Question.Sick.
        /// </summary>
        internal ICommand SelectSickCommand => _selectSickCommand ?? (_selectSickCommand =
            new ExclusiveCommand(() => NavigateToSickOrBirthLeavePage(false, Question.Sick)));

        internal ICommand SelectBirthCommand => _selectBirthCommand ?? (_selectBirthCommand =
            new ExclusiveCommand(() => NavigateToSickOrBirthLeavePage(true, Question.Birth)));

        private ICommand _selectSickCommand;
        private ICommand _selectBirthCommand;

        private string _questionTitleOverride;
        public string QuestionTitleOverride
        {
            get => _questionTitleOverride;
            set
            {
                // Notification happens only when the text actually changes, so the repeated
                // recomputation from the constructor and the preloaded refresh raises nothing when
                // the title stays the same.
                if (_questionTitleOverride != value)
                {
                    _questionTitleOverride = value;
                    OnPropertyChanged(nameof(QuestionTitleOverride));
                }
            }
        }

        internal override string PreloadedItemEditionPage => "DacPreloadedLeavePage";

        internal override SickAndBirthAnswerDetail FirstSpecialSituation => Question.Sick;

        internal override SickAndBirthAnswerDetail SecondSpecialSituation => Question.Birth;

        /// <summary>
        /// The question's preloaded list is exposed here as is, unlike the disability section,
        /// which builds an empty one.
        /// </summary>
        internal override ObservableList<IPreloadedSpecialSituation> PreloadedList => Question.PreloadedSpecialSituations;
    }
}
