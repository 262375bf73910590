/*
 * Specialises the section for a statement whose first answer detail is a training and whose second
 * is an internship. The item view models come from a factory, and the add button label depends on
 * which of the two can still be filled while the answer is YES. The yes and add actions open a
 * choice sheet when both can be filled and navigate directly when only one can. Preloaded items go
 * either to a preloaded training page or to a filled training page, depending on their IsPreloaded
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Components;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationItem;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship;
using prinevio.Sources.Res;
using prinevio.Sources.Services.EnrichedActualization.ActionSheets;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationSection
{
    public class TrainingAndInternshipSectionViewModel : SpecialSituationSectionViewModelBase<ITrainingAndInternshipStatement, TrainingAndInternshipAnswerDetail>
    {
        #region Attributes

        /// <summary>
        /// The base class keeps its own private reference to the same navigation service, so this
        /// class stores it again for its own navigation.
        /// </summary>
        private readonly INavigationService _navigationService;
        private readonly ISelectChoiceActionSheetService _actionSheetService;
        private readonly ISpecialSituationItemViewModelFactory _specialSituationItemViewModelFactory;

        private ICommand _selectTrainingCommand;

        /// <summary>
        /// Question.Training is read when the command runs, so the current statement's detail is
        /// the one passed on.
        /// </summary>
        internal ICommand SelectTrainingCommand =>
            _selectTrainingCommand ?? (_selectTrainingCommand =
                new ExclusiveCommand(() => { return NavigateToTrainingOrInternshipPage(true, Question.Training); }));

        private ICommand _selectInternshipCommand;
        internal ICommand SelectInternshipCommand =>
            _selectInternshipCommand ?? (_selectInternshipCommand =
                new ExclusiveCommand(() => { return NavigateToTrainingOrInternshipPage(false, Question.Internship); }));

        #endregion

        #region Base Properties

        /// <summary>
        /// This page key is used by the base OnPreloadedItemSelected.
        /// </summary>
        internal override string PreloadedItemEditionPage => "DacPreloadedTrainingPage";

        /// <summary>
        /// Both details are read from the current Question, so the base class hooks and unhooks
        /// whichever statement is currently set.
        /// </summary>
        internal override TrainingAndInternshipAnswerDetail FirstSpecialSituation => Question.Training;
        internal override TrainingAndInternshipAnswerDetail SecondSpecialSituation => Question.Internship;

        internal override NormeZo.Utils.Collections.ObservableList<Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.IPreloadedSpecialSituation> PreloadedList => Question.PreloadedSpecialSituations;

        #endregion

        #region Constructors

        public TrainingAndInternshipSectionViewModel(IEnrichedActualizationPopupService dacPopupService,
            INavigationService navigationService,
            ISelectChoiceActionSheetService actionSheetService,
            ISpecialSituationItemViewModelFactory specialSituationItemViewModelFactory,
            ITrainingAndInternshipStatement statement) : base(navigationService, dacPopupService)
        {
            _navigationService = navigationService;
            _actionSheetService = actionSheetService;
            _specialSituationItemViewModelFactory = specialSituationItemViewModelFactory;

            // The fields must be assigned before this call, because Init triggers the Update
            // methods, which use the factory.
            Init(statement);

            // This replaces the true that Init sets: the section is shown only if at least one of
            // the three questions applies.
            IsSectionVisible = Question.HasInternshipQuestion || Question.HasTrainingQuestion || Question.HasPreloadedTrainingQuestion;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Without a preloaded training question, the list and header keep their previous values,
        /// which are null at first.
        /// </summary>
        protected override void UpdatePreloadedItemViewModelList()
        {
            if (Question.HasPreloadedTrainingQuestion)
            {
                // Select is lazy, so each enumeration, including Count below and
                // HasPreloadedItems, calls the factory again and creates new item view models.
                PreloadedItemViewModelList = Question.PreloadedSpecialSituations.Select(preloadedItem =>
                {
                    return _specialSituationItemViewModelFactory.Create(preloadedItem, SelectPreloadedItemCommand);
                });

                PreloadedHeaderLabelText = ParameterizedStringFormater.Format(
                    AppResources.DacPreloadedTrainingsHeaderLabel, PreloadedItemViewModelList.Count());
            }
        }

        protected override void UpdateFirstItemViewModel()
        {
            FirstItemViewModel = _specialSituationItemViewModelFactory.CreateTraining(Question.Training, SelectTrainingCommand);
        }

        protected override void UpdateSecondItemViewModel()
        {
            SecondItemViewModel =
                _specialSituationItemViewModelFactory.CreateInternship(Question.Internship, SelectInternshipCommand);
        }

        protected override void UpdateAddSpecialSituationButtonText()
        {
            // Example: with Answer YES, a training question whose detail is unmodified, and an
            // internship question whose detail is modified, only canUpdateTraining is true, so the
            // training label is chosen. With any answer other than YES, the text is empty and
            // adding is disabled.
            var canUpdateTraining = Answer == AnswerState.YES && (Question.HasTrainingQuestion || Question.HasPreloadedTrainingQuestion) && Question.Training.IsModified == false;
            var canUpdateInternship = Answer == AnswerState.YES && Question.HasInternshipQuestion && Question.Internship.IsModified == false;

            if (canUpdateTraining && canUpdateInternship)
            {
                AddSpecialSituationButtonText = AppResources.EnrichedActualizationAddTrainingOrInternshipButtonLabel;
            }
            else if (canUpdateTraining)
            {
                AddSpecialSituationButtonText = AppResources.EnrichedActualizationAddTrainingButtonLabel;
            }
            else if (canUpdateInternship)
            {
                AddSpecialSituationButtonText = AppResources.EnrichedActualizationAddInternshipButtonLabel;
            }
            else
            {
                AddSpecialSituationButtonText = string.Empty;
            }
        }

        #endregion

        #region Base Methods

        /// <summary>
        /// The callback is handed on so it runs only after navigation or a choice has been made.
        /// </summary>
        protected override async Task OnYesButtonClicked(QuestionCommandParameter parameter)
        {
            await PresentTrainingOrInternshipPage(parameter.CallBack);
        }

        protected override async Task OnAddSpecialSituationButtonClicked()
        {
            await PresentTrainingOrInternshipPage();
        }

        /// <summary>
        /// Items flagged as preloaded take the base route. Other items open the filled training
        /// page, which receives the item itself.
        /// </summary>
        protected override async Task OnPreloadedItemSelected(IPreloadedSpecialSituation preloadedItem)
        {
            if (preloadedItem.IsPreloaded)
            {
                await base.OnPreloadedItemSelected(preloadedItem);
            }
            else
            {
                await _navigationService.NavigateTo("DacSpecialSituationsFilledTrainingPage", true,
                    false, preloadedItem);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Uses the same conditions as the button text, but ignores Answer. When neither detail can
        /// be filled, nothing happens and the callback is not invoked.
        /// </summary>
        private async Task PresentTrainingOrInternshipPage(Action callback = null)
        {
            var canUpdateTraining = (Question.HasTrainingQuestion || Question.HasPreloadedTrainingQuestion) && Question.Training.IsModified == false;
            var canUpdateInternship = Question.HasInternshipQuestion && Question.Internship.IsModified == false;

            if (canUpdateTraining && canUpdateInternship)
            {
                await SelectAndGoToTrainingOrInternshipPage(callback);
            }
            else if (canUpdateTraining || canUpdateInternship)
            {
                await NavigateToTrainingOrInternshipPage(canUpdateTraining);
                // Invoked only after the navigation task completes.
                callback?.Invoke();
            }
        }

        private Task SelectAndGoToTrainingOrInternshipPage(Action answerCallback = null)
        {
            // The order matters: index 0 maps to training and index 1 to internship in
            // SelectionCallback.
            var choiceList = new List<string>
            {
                AppResources.EnrichedActualizationSelectTrainingButtonLabel,
                AppResources.EnrichedActualizationSelectInternshipButtonLabel
            };

            async Task SelectionCallback(int selection)
            {
                // A negative selection skips both the navigation and the callback.
                if (selection >= 0)
                {
                    var isTrainingPage = selection == 0;

                    await NavigateToTrainingOrInternshipPage(isTrainingPage);
                    answerCallback?.Invoke();
                }
            }

            return _actionSheetService.ShowChoicesActionSheet(AppResources.EnrichedActualizationSelectTrainingOrInternshipActionSheetTitle, choiceList, SelectionCallback);
        }

        /// <summary>
        /// answerDetail stays null on the add and yes paths. The select commands pass the existing
        /// detail for editing.
        /// </summary>
        private Task NavigateToTrainingOrInternshipPage(bool isTrainingPage,
            TrainingAndInternshipAnswerDetail answerDetail = null)
        {
            var initParams = new DacTrainingAndInternshipPageInitParams
            {
                Question = Question,
                IsTraining = isTrainingPage,
                AnswerDetail = answerDetail
            };

            return _navigationService.NavigateTo("EnrichedActualizationTrainingAndInternshipPage", true, false,
                initParams);
        }

        #endregion
    }
}
