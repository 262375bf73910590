/*
 * Drives a yes/no question section that holds two special-situation answer details and a list of
 * preloaded items. Setting the question, which Init does, first unhooks handlers from the previous
 * statement and its two answer details and preloaded list. It then mirrors the new statement's
 * answer, hooks the same handlers on the new objects and rebuilds the item view models through the
 * abstract Update methods. Changes to Answer are written back to the statement and refresh the
 * visibility flags, while the statement's own Answer changes flow back into Answer. Subclasses
 * supply the answer details, the preloaded list, the edition page key and the yes and add
 * behaviour.
 */
using System;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Ioc;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.Statements;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Components;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationItem;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.PreloadedSpecialSituation;
using prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship;
using prinevio.Sources.Res;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;
using prinevio.Sources.Services.EnrichedActualization.ActionSheets;
using prinevio.Sources.Services.EnrichedActualization.Popups;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Components.SpecialSituationSection
{
    public abstract class SpecialSituationSectionViewModelBase<TStatement, TAnswer>
        : ISpecialSituationSectionViewModel, System.ComponentModel.INotifyPropertyChanging,
            System.ComponentModel.INotifyPropertyChanged
            where TStatement : class, IEnrichedActualizationStatement
            where TAnswer : ISpecialSituationAnswerDetail
    {
        #region Attributes

        private readonly INavigationService _navigationService;
        private readonly IEnrichedActualizationPopupService _dacPopupService;

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each command is created on first read and cached, so bindings and callers share a single
        /// instance.
        /// </summary>
        private ICommand _yesButtonCommand;
        public ICommand YesButtonCommand =>
            _yesButtonCommand ?? (_yesButtonCommand =
                new ExclusiveCommand<QuestionCommandParameter>(
                    async parameter => { await OnYesButtonClicked(parameter); }));

        private ICommand _noButtonCommand;
        public ICommand NoButtonCommand =>
            _noButtonCommand ?? (_noButtonCommand =
                new ExclusiveCommand<QuestionCommandParameter>(
                    async parameter => { await OnNoButtonClicked(parameter); }));

        private ICommand _addSpecialSituationButtonCommand;
        public ICommand AddSpecialSituationButtonCommand =>
            _addSpecialSituationButtonCommand ?? (_addSpecialSituationButtonCommand =
                new ExclusiveCommand(
                    async () => { await OnAddSpecialSituationButtonClicked(); }));

        private ICommand _selectPreloadedItemCommand;
        internal ICommand SelectPreloadedItemCommand =>
            _selectPreloadedItemCommand ?? (_selectPreloadedItemCommand =
                new ExclusiveCommand<IPreloadedSpecialSituation>(async preloadedItem =>
                {
                    await OnPreloadedItemSelected(preloadedItem);
                }));

        private bool _isSectionVisible;
        public bool IsSectionVisible
        {
            get => _isSectionVisible;
            set
            {
                _isSectionVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The setter has no equality check, so assigning the same statement again still detaches
        /// and reattaches every handler and rebuilds the item view models.
        /// </summary>
        private TStatement _question;
        public TStatement Question
        {
            get => _question;
            set
            {
                // Raised before the assignment so that OnQuestionChanging can unsubscribe from the
                // old statement while the abstract accessors, which read Question, still return
                // its objects.
                OnPropertyChanging();
                _question = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The equality guard also ends the round trip: OnAnswerChanged writes Question.Answer, and
        /// if the statement reports that change, QuestionOnPropertyChanged writes back the same
        /// value and nothing further is raised.
        /// </summary>
        private AnswerState _answer;
        public AnswerState Answer
        {
            get => _answer;
            set
            {
                if (_answer != value)
                {
                    _answer = value;
                    OnPropertyChanged();
                }
            }
        }

        private ISpecialSituationItemViewModel _firstItemViewModel;
        public ISpecialSituationItemViewModel FirstItemViewModel
        {
            get => _firstItemViewModel;
            set
            {
                if (_firstItemViewModel != value)
                {
                    _firstItemViewModel = value;
                    OnPropertyChanged();
                }
            }
        }

        private ISpecialSituationItemViewModel _secondItemViewModel;
        public ISpecialSituationItemViewModel SecondItemViewModel
        {
            get => _secondItemViewModel;
            set
            {
                if (_secondItemViewModel != value)
                {
                    _secondItemViewModel = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Derived in RefreshVisibilityProperties from whether the add button text is non-empty.
        /// </summary>
        private bool _canAddSpecialSituation;
        public bool CanAddSpecialSituation
        {
            get => _canAddSpecialSituation;
            protected set
            {
                if (value != _canAddSpecialSituation)
                {
                    _canAddSpecialSituation = value;
                    OnPropertyChanged();
                }
            }
        }

        private bool _isSpecialSituationsContainerVisible;
        public bool IsSpecialSituationsContainerVisible
        {
            get => _isSpecialSituationsContainerVisible;
            protected set
            {
                if (value != _isSpecialSituationsContainerVisible)
                {
                    _isSpecialSituationsContainerVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        private string _addSpecialSituationButtonText;
        public string AddSpecialSituationButtonText
        {
            get => _addSpecialSituationButtonText;
            protected set
            {
                if (value != _addSpecialSituationButtonText)
                {
                    _addSpecialSituationButtonText = value;
                    OnPropertyChanged();
                }
            }
        }

        private string _preloadedHeaderLabelText;

        public string PreloadedHeaderLabelText
        {
            get => _preloadedHeaderLabelText;
            protected set
            {
                if (value != _preloadedHeaderLabelText)
                {
                    _preloadedHeaderLabelText = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// There is no equality check, and the value may be a lazy sequence, so each enumeration
        /// reruns its projection.
        /// </summary>
        private System.Collections.Generic.IEnumerable<ISpecialSituationItemViewModel> _preloadedItemViewModelList;

        public System.Collections.Generic.IEnumerable<ISpecialSituationItemViewModel> PreloadedItemViewModelList
        {
            get => _preloadedItemViewModelList;
            protected set
            {
                _preloadedItemViewModelList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Evaluated from the current list on every read; both null and empty give false. No change
        /// notification is raised under this name.
        /// </summary>
        public bool HasPreloadedItems => PreloadedItemViewModelList?.Any() == true;

        #endregion

        #region Constructor

        protected SpecialSituationSectionViewModelBase(INavigationService navigationService,
            IEnrichedActualizationPopupService dacPopupService)
        {
            _navigationService = navigationService;
            _dacPopupService = dacPopupService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Assigning Question runs the whole subscribe-and-refresh chain before the section is
        /// shown; subclasses may override IsSectionVisible afterwards.
        /// </summary>
        internal void Init(TStatement statement)
        {
            Question = statement;
            IsSectionVisible = true;
        }

        #region Base methods

        /// <summary>
        /// Only the Question setter calls this, so it is the only property that notifies before its
        /// value changes.
        /// </summary>
        private void OnPropertyChanging([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanging?.Invoke(this, new System.ComponentModel.PropertyChangingEventArgs(propertyName));

            if (propertyName == nameof(Question))
            {
                OnQuestionChanging();
            }
        }

        /// <summary>
        /// Listeners are notified first, then Question and Answer changes are routed to their
        /// internal handlers.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

            switch (propertyName)
            {
                case nameof(Question):
                    OnQuestionChanged();
                    break;

                case nameof(Answer):
                    OnAnswerChanged();
                    break;
            }
        }

        /// <summary>
        /// Only the statement's Answer is mirrored. Question is non-null here because this handler
        /// is attached only to a non-null statement and is detached before the statement is
        /// replaced.
        /// </summary>
        private void QuestionOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IEnrichedActualizationStatement.Answer))
            {
                Answer = Question.Answer;
            }
        }

        #endregion

        /// <summary>
        /// Runs only for a non-null previous statement, and each handler is removed from the same
        /// objects it was added to in OnQuestionChanged.
        /// </summary>
        private void OnQuestionChanging()
        {
            if (Question != null)
            {
                Question.PropertyChanged -= QuestionOnPropertyChanged;

                if (FirstSpecialSituation != null)
                {
                    FirstSpecialSituation.PropertyChanged -= FirstSpecialSituationOnPropertyChanged;
                }

                if (SecondSpecialSituation != null)
                {
                    SecondSpecialSituation.PropertyChanged -= SecondSpecialSituationOnPropertyChanged;
                }

                if (PreloadedList != null)
                {
                    PreloadedList.CollectionChanged -= PreloadedListOnCollectionChanged;
                }
            }
        }

        /// <summary>
        /// Answer is synced first. Because the Answer setter is guarded, OnAnswerChanged runs only
        /// when the value differs, and RefreshProperties then recomputes everything with the new
        /// item view models.
        /// </summary>
        private void OnQuestionChanged()
        {
            if (Question != null)
            {
                Answer = Question.Answer;

                Question.PropertyChanged += QuestionOnPropertyChanged;

                RefreshProperties();

                if (FirstSpecialSituation != null)
                {
                    FirstSpecialSituation.PropertyChanged += FirstSpecialSituationOnPropertyChanged;
                }

                if (SecondSpecialSituation != null)
                {
                    SecondSpecialSituation.PropertyChanged += SecondSpecialSituationOnPropertyChanged;
                }

                if (PreloadedList != null)
                {
                    PreloadedList.CollectionChanged += PreloadedListOnCollectionChanged;
                }
            }
            else
            {
                // With no statement the answer falls back to NOT_ANSWERED. OnAnswerChanged then
                // writes nothing, because Question is null.
                Answer = AnswerState.NOT_ANSWERED;
            }
        }

        private void OnAnswerChanged()
        {
            if (Question != null)
            {
                Question.Answer = Answer;

                RefreshVisibilityProperties();
            }
        }

        /// <summary>
        /// The item view models must be rebuilt before the visibility refresh, because that refresh
        /// reads FirstItemViewModel and SecondItemViewModel.
        /// </summary>
        private void RefreshProperties()
        {
            UpdatePreloadedItemViewModelList();
            UpdateFirstItemViewModel();
            UpdateSecondItemViewModel();

            RefreshVisibilityProperties();
        }

        /// <summary>
        /// The button text is computed first, because CanAddSpecialSituation depends on it. The
        /// container is shown when either item view model is visible; with both null it is hidden.
        /// </summary>
        protected void RefreshVisibilityProperties()
        {
            UpdateAddSpecialSituationButtonText();
            CanAddSpecialSituation = !string.IsNullOrEmpty(AddSpecialSituationButtonText);

            IsSpecialSituationsContainerVisible =
                FirstItemViewModel?.IsVisible == true || SecondItemViewModel?.IsVisible == true;
        }

        /// <summary>
        /// When either answer detail holds edits, the user must confirm. Declining leaves the
        /// details untouched and skips the callback, so the question keeps its state. Confirming
        /// resets both details before the callback runs.
        /// </summary>
        private async System.Threading.Tasks.Task OnNoButtonClicked(QuestionCommandParameter parameter)
        {
            if (FirstSpecialSituation.IsModified || SecondSpecialSituation.IsModified)
            {
                var confirmed = await _dacPopupService.ShowQuestionClearConfirmationPopup();

                if (confirmed)
                {
                    FirstSpecialSituation.LoadDefaultValues();
                    SecondSpecialSituation.LoadDefaultValues();
                    parameter.CallBack();
                }
            }
            else
            {
                parameter.CallBack();
            }
        }

        /// <summary>
        /// Opens the page named by PreloadedItemEditionPage and passes it the current statement and
        /// the chosen item.
        /// </summary>
        protected virtual async System.Threading.Tasks.Task OnPreloadedItemSelected(
            IPreloadedSpecialSituation preloadedItem)
        {
            await _navigationService.NavigateTo(PreloadedItemEditionPage,
                true, false, new DacPreloadedSpecialSituationInitParams
                {
                    Statement = Question,
                    PreloadedSpecialSituation = preloadedItem
                });
        }

        /// <summary>
        /// Only IsModified changes matter here: they rebuild the first item view model and then the
        /// visibility flags. All other property changes are ignored.
        /// </summary>
        private void FirstSpecialSituationOnPropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FirstSpecialSituation.IsModified))
            {
                UpdateFirstItemViewModel();
                RefreshVisibilityProperties();
            }
        }

        private void SecondSpecialSituationOnPropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SecondSpecialSituation.IsModified))
            {
                UpdateSecondItemViewModel();
                RefreshVisibilityProperties();
            }
        }

        /// <summary>
        /// Any collection change, whatever its kind, rebuilds the whole preloaded item list.
        /// </summary>
        private void PreloadedListOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdatePreloadedItemViewModelList();
        }

        #region Abstract methods

        /// <summary>
        /// Called from RefreshProperties and on every change to PreloadedList.
        /// </summary>
        protected abstract void UpdatePreloadedItemViewModelList();
        protected abstract void UpdateFirstItemViewModel();
        protected abstract void UpdateSecondItemViewModel();
        /// <summary>
        /// Must set AddSpecialSituationButtonText. An empty or null text disables adding through
        /// CanAddSpecialSituation.
        /// </summary>
        protected abstract void UpdateAddSpecialSituationButtonText();

        protected abstract System.Threading.Tasks.Task OnYesButtonClicked(QuestionCommandParameter parameter);

        protected abstract System.Threading.Tasks.Task OnAddSpecialSituationButtonClicked();

        internal abstract string PreloadedItemEditionPage { get; }

        /// <summary>
        /// These are read while subscribing and unsubscribing, so they must reflect the current
        /// Question.
        /// </summary>
        internal abstract TAnswer FirstSpecialSituation { get; }
        internal abstract TAnswer SecondSpecialSituation { get; }

        internal abstract ObservableList<IPreloadedSpecialSituation> PreloadedList { get; }

        #endregion

        #endregion
    }
}
