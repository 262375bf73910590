/*
 * Drives the disability-and-retirement part of the special situations screen. It builds the two
 * item view models from the question's disability and retirement answer details, and chooses the
 * add button's label from which of the two are already modified. Yes, add and item taps all lead
 * to one shared edition page, with a flag that tells disability from retirement. When the question
 * has a retirement part, an action sheet lets the user pick which one to open; otherwise the
 * disability page opens directly. Preloaded situations are not offered, so the preloaded hooks are
 * left empty.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Utils.Commands;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Components;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationItem;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement;
using prinevio.Sources.Res;
using prinevio.Sources.Services.EnrichedActualization.ActionSheets;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Utils.Collections;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationSection
{
    public class DisabilityAndRetirementSectionViewModel : SpecialSituationSectionViewModelBase<IDisabilityAndRetirementStatement,
        DisabilityAndRetirementAnswerDetail>
    {
        /// <summary>
        /// This is also passed to the base constructor, but it is kept here because the navigation
        /// helpers below call it directly.
        /// </summary>
        private readonly INavigationService _navigationService;
        private readonly ISelectChoiceActionSheetService _actionSheetService;
        private readonly ISpecialSituationItemViewModelFactory _specialSituationItemViewModelFactory;

        public DisabilityAndRetirementSectionViewModel(
            IEnrichedActualizationPopupService dacPopupService,
            INavigationService navigationService,
            ISelectChoiceActionSheetService actionSheetService,
            ISpecialSituationItemViewModelFactory specialSituationItemViewModelFactory,
            IDisabilityAndRetirementStatement statement) : base(navigationService, dacPopupService)
        {
            _navigationService = navigationService;
            _actionSheetService = actionSheetService;
            _specialSituationItemViewModelFactory = specialSituationItemViewModelFactory;

            // The services are stored before Init(statement) runs, so they are already set if Init
            // leads into the Update overrides, which use the factory and the commands.
            Init(statement);
        }

        protected override void UpdatePreloadedItemViewModelList()
        {
            // Préchargé non proposé pour le moment
        }

        protected override void UpdateFirstItemViewModel()
        {
            // The disability item is bound to SelectDisabilityCommand, so tapping it reopens the
            // edition page with the existing disability answer.
            FirstItemViewModel = _specialSituationItemViewModelFactory.CreateDisability(Question.Disability, SelectDisabilityCommand);
        }

        protected override void UpdateSecondItemViewModel()
        {
            SecondItemViewModel = _specialSituationItemViewModelFactory.CreateRetirement(Question.Retirement, SelectRetirementCommand);
        }

        protected override void UpdateAddSpecialSituationButtonText()
        {
            // The label is cleared first, so any path that assigns nothing leaves no label. That
            // covers every answer other than YES and the case where both situations are already
            // modified.
            AddSpecialSituationButtonText = null;

            if (Answer != AnswerState.YES)
            {
                return;
            }

            // Example: with disability modified, retirement not, and a retirement question
            // present, the add-retirement label is shown. Without a retirement question there is
            // nothing left to add, so no label is shown.
            if (Question.Disability.IsModified)
            {
                if (!Question.Retirement.IsModified) //une situation ajoutée -> ajout de la deuxième
                {
                    AddSpecialSituationButtonText = Question.HasRetirementQuestion ? AppResources.EnrichedActualizationAddRetirementButtonLabel : null;
                }
            }
            else //pas d'invalidité ajoutée
            {
                if (Question.Retirement.IsModified) //retrait ajouté quand même ?? -> ajout invalidité
                {
                    AddSpecialSituationButtonText = AppResources.EnrichedActualizationAddDisabilityButtonLabel;
                }
                else
                {
                    // With neither situation modified, the combined label is offered only when the
                    // question includes retirement; otherwise only disability can be added.
                    AddSpecialSituationButtonText = Question.HasRetirementQuestion ? AppResources.EnrichedActualizationAddDisabilityAndRetirementButtonLabel
                        : AppResources.EnrichedActualizationAddDisabilityButtonLabel;
                }
            }
        }

        protected override async Task OnYesButtonClicked(QuestionCommandParameter parameter)
        {
            // The answer callback is passed on so it runs only after navigation, and not at all if
            // the action sheet is dismissed.
            await SelectAndGoToDisabilityAndRetirementPage(parameter.CallBack);
        }

        protected override Task OnAddSpecialSituationButtonClicked()
        {
            // When one situation already exists, the user goes straight to the other one: an
            // unmodified disability opens the disability page, otherwise the retirement page
            // opens. No answer detail is passed, so the page starts a new entry.
            if (Question.Disability.IsModified || Question.Retirement.IsModified)
            {
                return NavigateToDisabilityAndRetirementPage(!Question.Disability.IsModified);
            }

            return SelectAndGoToDisabilityAndRetirementPage();
        }

        private async Task SelectAndGoToDisabilityAndRetirementPage(Action answerCallback = null)
        {
            if (Question.HasRetirementQuestion)
            {
                // The order of this list matters, because the selection handler reads index 0 as
                // disability and index 1 as retirement.
                List<string> choiceList = new List<string>
                {
                    AppResources.EnrichedActualizationSelectDisabilityButtonLabel,
                    AppResources.EnrichedActualizationSelectRetirementButtonLabel
                };
                await _actionSheetService.ShowChoicesActionSheet(AppResources.EnrichedActualizationSelectDisabilityOrRetirementActionSheetTitle,
                    choiceList, async selection =>
                    {
                        // A negative selection means the sheet was closed without a choice, so no
                        // page opens and the answer callback is not invoked.
                        if (selection >= 0)
                        {
                            bool isDisabilityPage = selection == 0;
                            await NavigateToDisabilityAndRetirementPage(isDisabilityPage);
                            answerCallback?.Invoke();
                        }
                    });
            }
            else
            {
                // Without a retirement question only disability applies, so no choice is offered.
                await NavigateToDisabilityAndRetirementPage(true);
                answerCallback?.Invoke();
            }
        }

        private Task NavigateToDisabilityAndRetirementPage(bool isDisabilityPage,
            DisabilityAndRetirementAnswerDetail answerDetail = null)
        {
            // A null answerDetail means a new entry; the item commands pass the existing detail so
            // the same page edits it instead.
            DacDisabilityAndRetirementPageInitParams parameter = new DacDisabilityAndRetirementPageInitParams
            {
                Question = Question,
                IsDisability = isDisabilityPage,
                AnswerDetail = answerDetail
            };
            return _navigationService.NavigateTo("EnrichedActualizationDisabilityAndRetirementPage", true, false, parameter);
        }

        /// <summary>
        /// The command is created on first read and cached, so every item built by the factory
        /// receives the same command instance.
        /// </summary>
        internal ICommand SelectDisabilityCommand => _selectDisabilityCommand ?? (_selectDisabilityCommand =
            new ExclusiveCommand(() => NavigateToDisabilityAndRetirementPage(true, Question.Disability)));

        internal ICommand SelectRetirementCommand => _selectRetirementCommand ?? (_selectRetirementCommand =
            new ExclusiveCommand(() => NavigateToDisabilityAndRetirementPage(false, Question.Retirement)));

        private ICommand _selectDisabilityCommand;
        private ICommand _selectRetirementCommand;

        internal override string PreloadedItemEditionPage => string.Empty;

        internal override DisabilityAndRetirementAnswerDetail FirstSpecialSituation => Question.Disability;

        internal override DisabilityAndRetirementAnswerDetail SecondSpecialSituation => Question.Retirement;

        /// <summary>
        /// A new empty list is built on every read, since this section offers no preloaded
        /// situations.
        /// </summary>
        internal override ObservableList<IPreloadedSpecialSituation> PreloadedList => new ObservableList<IPreloadedSpecialSituation>();
    }
}
