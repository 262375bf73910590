/*
 * Drives the step where the user says whether they had activities, lists the periods they entered
 * and the preloaded activities, and shows running totals for both. Init clones the current
 * declaration's question into Question, and the clone is what the period and preloaded-activity
 * pages receive. Collection-change events on the clone rebuild the cell lists, totals and tips
 * flag. Going back compares the clone with the declaration's own statement to decide whether to
 * offer saving. Continue validates the answer, saves it through the model under a modal action,
 * then opens the incoherences page or returns.
 */
using Plugin.Settings.Abstractions;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.EnrichedActualization.Steps;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Components;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Activity;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.PreloadedActivity;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Exceptions;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Utils.Accessibility;
using SeldeTo.Analytics;
using SeldeTo.Core;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Component.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities
{
    public class DacMyActivitiesViewModel : PeViewModelBase, IDacMyActivitiesViewModel
    {
        /// <summary>
        /// Settings key for the tips warning: CloseTips stores false under it, and
        /// RefreshHasToShowTips reads it with a default of true, so the warning can show until it
        /// is closed once.
        /// </summary>
        public const string SHOULD_SHOW_TIPS_WARNING = "should_show_my_activities_to_complete_tips_warning";
        /// <summary>
        /// Each fee counts as this many hours in TotalWorkedHoursCount, e.g. 10 worked hours and 2
        /// fees give 10 + 2 × 12 = 34.
        /// </summary>
        private const int WORKED_HOURS_PER_FEE = 12;
        private static readonly ILogger LOGGER = Log.ForContext<DacMyActivitiesViewModel>();
        private readonly IDacMyActivitiesPageTracker _tracker;
        private readonly IEnrichedActualizationModel _model;
        private readonly IPeriodViewModelFactory _periodViewModelFactory;
        private readonly IModalActionsManager _modalActionsManager;
        private readonly IEnrichedActualizationPopupService _popupService;
        private readonly ISettings _settings;
        private ICommand _yesCommand;
        private ICommand _noCommand;
        private ICommand _addPeriodCommand;
        private ICommand _editPeriodCommand;
        private ICommand _editPreloadedActivityCommand;
        private ICommand _continueCommand;
        private ICommand _helpCommand;
        private ICommand _closeTipsCommand;
        /// <summary>
        /// The cloned statement being edited; its setter keeps the event subscriptions in step with
        /// whichever instance is current.
        /// </summary>
        private IMyActivitiesStatement _question;
        private bool _hasToShowTipsWarning;
        private bool _isTotalsIndicatorsViewVisible;
        private MyActivitiesIndicators _totalsIndicators;

        public string PageTitle => string.Format(AppResources.DacMyActivitiesPageTitle, DacStepUtils.GetMyActivitiesStepNumber());

        /// <summary>
        /// Read from the model on every access, so it reflects the model's current declaration
        /// rather than a copy taken at construction.
        /// </summary>
        public IEnrichedActualizationDeclaration Declaration => _model.CurrentDeclaration;

        public DateTime ExpiryDate => Declaration.DeclarationPeriodEndDate;

        /// <summary>
        /// Counts only the user-entered periods in AnswerDetail; preloaded activities are not
        /// included.
        /// </summary>
        public int NbItems => Question.AnswerDetail.Count;

        public IObservableList<IPeriodViewModel> PeriodCells { get; }

        public IObservableList<IPeriodViewModel> PreloadedPeriodCells { get; }

        /// <summary>
        /// The add-period button depends on the answer, which is why every change to Answer also
        /// raises this property.
        /// </summary>
        public bool IsAddPeriodVisible => Answer == AnswerState.YES;

        public bool HasPeriod => NbItems > 0;

        public bool HasPreloadedPeriod => Question.SecondaryAnswerDetail.Any();

        public string AccessibleQuestion => AccessibleStringExtension.Join(Question.Question, AppResources.EnrichedActualizationMyActivitiesQuestionInformationLabel);

        /// <summary>
        /// The setter writes through to the cloned statement and raises IsAddPeriodVisible as well,
        /// because that value is derived from the answer.
        /// </summary>
        public AnswerState Answer
        {
            get => Question.Answer;
            set
            {
                Question.Answer = value;
                RaisePropertyChanged(() => Answer);
                RaisePropertyChanged(() => IsAddPeriodVisible);
            }
        }

        /// <summary>
        /// Moves the PropertyChanged and both CollectionChanged subscriptions from the old
        /// statement to the new one. Without unsubscribing, edits to a replaced statement would
        /// still rebuild this page's cells. The secondary collection is hooked only when
        /// AnswerDetail is non-null.
        /// </summary>
        public IMyActivitiesStatement Question
        {
            get => _question;
            private set
            {
                if (_question != null)
                {
                    _question.PropertyChanged -= MyActivitiesPropertyChanged;
                    if (_question.AnswerDetail != null)
                    {
                        _question.AnswerDetail.CollectionChanged -= HandleOnPeriodsCollectionChanged;
                        _question.SecondaryAnswerDetail.CollectionChanged -= HandleOnPreloadedPeriodsCollectionChanged;
                    }
                }

                _question = value;
                if (_question != null)
                {
                    _question.PropertyChanged += MyActivitiesPropertyChanged;
                    if (_question.AnswerDetail != null)
                    {
                        _question.AnswerDetail.CollectionChanged += HandleOnPeriodsCollectionChanged;
                        _question.SecondaryAnswerDetail.CollectionChanged += HandleOnPreloadedPeriodsCollectionChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Raises a change only when the value actually differs; the same holds for the two
        /// properties below.
        /// </summary>
        public bool HasToShowTipsWarning
        {
            get => _hasToShowTipsWarning;
            private set
            {
                if (_hasToShowTipsWarning != value)
                {
                    _hasToShowTipsWarning = value;
                    RaisePropertyChanged(() => HasToShowTipsWarning);
                }
            }
        }

        public bool IsTotalsIndicatorsViewVisible
        {
            get => _isTotalsIndicatorsViewVisible;
            private set
            {
                if (_isTotalsIndicatorsViewVisible != value)
                {
                    _isTotalsIndicatorsViewVisible = value;
                    RaisePropertyChanged();
                }
            }
        }

        public MyActivitiesIndicators TotalsIndicators
        {
            get => _totalsIndicators;
            private set
            {
                if (_totalsIndicators != value)
                {
                    _totalsIndicators = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Stores the dependencies and creates both cell lists once; later refreshes replace their
        /// contents rather than the list instances, so bindings stay attached.
        /// </summary>
        public DacMyActivitiesViewModel(ISessionManager session,
                                        ILoginNavigationService navigationService,
                                        IDacMyActivitiesPageTracker tracker,
                                        IEnrichedActualizationModel model,
                                        IPeriodViewModelFactory periodViewModelFactory,
                                        IModalActionsManager modalActionsManager,
                                        IEnrichedActualizationPopupService popupService,
                                        ISettings settings)
            : base(session, navigationService)
        {
            _tracker = tracker;
            _model = model;
            _periodViewModelFactory = periodViewModelFactory;
            _modalActionsManager = modalActionsManager;
            _popupService = popupService;
            _settings = settings;
            PeriodCells = new ObservableList<IPeriodViewModel>();
            PreloadedPeriodCells = new ObservableList<IPeriodViewModel>();
        }

        /// <summary>
        /// Question must be assigned before the refreshes, which read it. Cloning keeps the
        /// declaration's statement untouched until a save, and IsModified relies on that to detect
        /// changes.
        /// </summary>
        public void Init()
        {
            SendEvent();
            Question = Declaration.MyActivities.QuestionStatement.Clone();
            RefreshPeriodCells();
            RefreshPreloadedPeriodCells();
        }

        /// <summary>
        /// Closing the tips here persists false, so after the page has been left once the warning
        /// stays hidden on later visits.
        /// </summary>
        public override void OnDisappearing()
        {
            CloseTips();
            base.OnDisappearing();
        }

        /// <summary>
        /// When there are unsaved changes, the user chooses between three outcomes. Save and quit
        /// calls Save(false), which saves without validation and navigates back itself. Quit
        /// without saving goes back and discards the clone. Any other result keeps the user on the
        /// page.
        /// </summary>
        public override async Task GoBack()
        {
            if (IsModified())
            {
                switch (await _popupService.ShowFinishLaterPopup(Declaration.ActualizationEndDate))
                {
                    case FinishLaterPopupResult.SaveAndQuit:
                        _tracker.ClosePopupSaveAndQuitClicked(this);
                        await Save(false);
                        break;

                    case FinishLaterPopupResult.QuitWithoutSaving:
                        _tracker.ClosePopupQuitWithoutSavingClicked(this);
                        await base.GoBack();
                        break;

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
        /// Records the page launch with the tracker; Init calls it first.
        /// </summary>
        public virtual void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// Command when checking yes on question
        /// </summary>
        public ICommand YesCommand => _yesCommand ?? (_yesCommand = new ExclusiveCommand<QuestionCommandParameter>(async (parameter) =>
        {
            // The callback runs before AddPeriod, so it runs even when AddPeriod only shows the
            // maximum-count popup.
            parameter.CallBack();
            await AddPeriod();
        }));

        /// <summary>
        /// Command when checking no on question
        /// </summary>
        public ICommand NoCommand => _noCommand ?? (_noCommand = new ExclusiveCommand<QuestionCommandParameter>(async (parameter) =>
        {
            // Existing periods are cleared only after confirmation; if the user declines, the
            // callback is not invoked. Clearing fires the collection handler, which rebuilds the
            // cells and totals. Preloaded activities are left as they are.
            if (Question.AnswerDetail.Count > 0)
            {
                var confirm = await _popupService.ShowQuestionClearConfirmationPopup();
                if (confirm)
                {
                    Question.AnswerDetail.Clear();
                    parameter.CallBack();
                }
            }
            else
            {
                parameter.CallBack();
            }
        }));

        /// <summary>
        /// Command when add a period button is clicked
        /// </summary>
        public ICommand AddPeriodCommand => _addPeriodCommand ?? (_addPeriodCommand = new ExclusiveCommand(async () =>
        {
            // Same navigation as YesCommand, but tracked as an explicit add click.
            _tracker.AddPeriodClicked(this);
            await AddPeriod();
        }));

        /// <summary>
        /// Command when edit period is clicked
        /// </summary>
        public ICommand EditPeriodCommand => _editPeriodCommand ?? (_editPeriodCommand = new ExclusiveCommand<IActivityPeriodAnswerDetail>(async (period) =>
        {
            // Hands the tapped period to the period page so it opens in edit mode.
            _tracker.EditPeriodClicked(this);
            await ModifyPeriod(period);
        }));

        /// <summary>
        /// Command when preloaded activity is clicked
        /// </summary>
        public ICommand EditPreloadedActivityCommand => _editPreloadedActivityCommand ?? (_editPreloadedActivityCommand = new ExclusiveCommand<IActivityPeriodAnswerDetail>(async (activity) =>
        {
            // The preloaded page gets the whole cloned question plus the preloaded item whose
            // Activity.Id matches the Id of the tapped entry.
            await NavigationService.NavigateTo("DacPreloadedActivityEditionPageKey", true, false,
                new PreloadedActivityEditionInitParams
                {
                    Question = Question,
                    PreloadedActivity = Question.SecondaryAnswerDetail.Find(item => item.Activity.Id == activity.Id)
                });
        }));

        /// <summary>
        /// Command for the final continue button
        /// </summary>
        public ICommand ContinueCommand => _continueCommand ?? (_continueCommand = new ExclusiveCommand(async () =>
                {
                    // All checks and the save happen in ValidateAndSave; this command adds nothing
                    // else.
                    await ValidateAndSave();
                }));

        /// <summary>
        /// Command for the question help icon
        /// </summary>
        public ICommand HelpCommand => _helpCommand ?? (_helpCommand = new ExclusiveCommand(() =>
        {
            // The navigation task is not awaited here. The help page receives the user's
            // entertainment-worker flag and the declaration period start date.
            _tracker.OpenHelp();
            NavigationService.NavigateTo("DacMyActivitiesHelpPage", true, false,
                Declaration.User.IsEntertainmentWorker,
                Declaration.DeclarationPeriodStartDate);
        }));

        /// <summary>
        /// Command to close tips warning
        /// </summary>
        public ICommand CloseTipsCommand => _closeTipsCommand ?? (_closeTipsCommand = new ExclusiveCommand(() =>
        {
            CloseTips();
        }));

        /// <summary>
        /// Hides the warning and persists the choice, so RefreshHasToShowTips keeps it false
        /// afterwards.
        /// </summary>
        private void CloseTips()
        {
            HasToShowTipsWarning = false;
            _settings.AddOrUpdateValue(SHOULD_SHOW_TIPS_WARNING, false);
        }

        /// <summary>
        /// The checks run in order and the first failure shows its popup instead of saving. An
        /// unanswered question fails first, then YES with no periods, then any non-contested
        /// preloaded activity whose Activity is not valid. Contested preloaded activities skip the
        /// validity check.
        /// </summary>
        private Task ValidateAndSave()
        {
            if (Answer == AnswerState.NOT_ANSWERED)
            {
                return _popupService.ShowRequiredFieldsErrorPopup();
            }

            if (Answer == AnswerState.YES && Question.AnswerDetail.Count == 0)
            {
                return _popupService.ShowIncompleteMyActivitiesAnswerPopup();
            }

            if (Question.SecondaryAnswerDetail.Any(preloadedActivity => !preloadedActivity.IsContested && !preloadedActivity.Activity.IsValid))
            {
                return _popupService.ShowPreloadedRequiredFieldsErrorPopup();
            }

            return Save(true);
        }

        /// <summary>
        /// The flag is true from Continue and false from the save-and-quit path of GoBack.
        /// </summary>
        private async Task Save(bool validateAndSave)
        {
            try
            {
                // The model is called only when something changed or the step is not yet VALIDATE.
                // An unchanged, already validated step therefore skips the save but still tracks
                // and navigates as below.
                if (IsModified() || !Equals(Declaration.MyActivities.StepStatus, EnrichedActualizationStepStatus.VALIDATE))
                {
                    await _modalActionsManager.ExecuteModalAction(() => _model.SaveMyActivities(Question, validateAndSave),
                                                                  AppResources.EnrichedActualizationSaveLoadingMessage);
                }
                if (validateAndSave)
                {
                    _tracker.ContinueClicked(this);
                }

                _tracker.ActivitiesSaved(this, true);

                // The lifted negation makes this true only when Declaration is non-null and its
                // incoherences are non-empty. A null Declaration yields null == true, which is
                // false, so the page goes back.
                if (validateAndSave && !Declaration?.Incoherences.IsNullOrEmpty() == true)
                {
                    await NavigationService.NavigateTo("EnrichedActualizationIncoherencesPage", true, false);
                }
                else
                {
                    await base.GoBack();
                }
            }
            catch (DacBlockingErrorException exception)
            {
                // A blocking error shows its label in a popup and leaves the user on this page,
                // without a retry.
                _tracker.SaveActivitiesHadError(this);
                LOGGER.Error("EnrichedActualizationSummaryViewModel->ContinueCommand Save Summary error : ", exception);
                var result = await _popupService.ShowBlockingErrorPopup(exception.DacErrorLabel);
                _tracker.BlockingErrorPopupClosed(this, result);
            }
            catch (System.Exception exception)
            {
                // With an expired session, nothing is tracked or shown; the method just returns.
                if (!IsLoggedIn)
                {
                    LOGGER.Debug("Session has expired. The application will go back to root.");
                    return;
                }

                _tracker.SaveActivitiesHadError(this);
                LOGGER.Error("EnrichedActualizationMyActivitiesViewModel->ContinueCommand Save MyActivities error : ", exception);
                // Retry calls Save again with the same flag, repeating until it succeeds or the
                // user picks another option. Exit without saving records a failed save and goes
                // back. Any other result keeps the user on the page.
                switch (await _popupService.ShowSaveErrorPopup())
                {
                    case RetryPopupResult.Retry:
                        await Save(validateAndSave);
                        break;

                    case RetryPopupResult.ExitWithoutSaving:
                        _tracker.ActivitiesSaved(this, false);
                        await base.GoBack();
                        break;
                }
            }
        }

        /// <summary>
        /// The current activity count is checked against the user-dependent maximum before opening
        /// the page. No Period is passed, so the period page receives only the question.
        /// </summary>
        private Task AddPeriod()
        {
            if (MyActivitiesUtils.ActivitiesCount(Question) >= MyActivitiesUtils.MaxAllowedActivities(Declaration.User))
            {
                return _popupService.ShowMaxPeriodCountReachedPopup();
            }

            return NavigationService.NavigateTo("EnrichedActualizationMyActivitiesPeriodPage", true, false,
                    new DacMyActivitiesPeriodPageInitParams()
                    {
                        Question = Question,
                    });
        }

        /// <summary>
        /// Same target page as AddPeriod, with the selected period set so that period is the one
        /// edited.
        /// </summary>
        private Task ModifyPeriod(IActivityPeriodAnswerDetail selectedPeriod)
        {
            return NavigationService.NavigateTo("EnrichedActualizationMyActivitiesPeriodPage", true, false,
                     new DacMyActivitiesPeriodPageInitParams
                     {
                         Question = Question,
                         Period = selectedPeriod
                     });
        }

        /// <summary>
        /// Any null collection counts as a change. The answer and both collections are then
        /// compared with the declaration's statement that Init cloned from, using the collections'
        /// own Equals.
        /// </summary>
        private bool IsModified()
        {
            bool isModified = false;
            isModified |= Question == null;
            isModified |= Question.AnswerDetail == null;
            isModified |= Question.SecondaryAnswerDetail == null;
            isModified |= Question.Answer != Declaration.MyActivities.QuestionStatement.Answer;
            isModified |= !Question.AnswerDetail.Equals(Declaration.MyActivities.QuestionStatement.AnswerDetail);
            isModified |= !Question.SecondaryAnswerDetail.Equals(Declaration.MyActivities.QuestionStatement.SecondaryAnswerDetail);
            return isModified;
        }

        /// <summary>
        /// Covers the answer being changed on the statement itself rather than through this view
        /// model's setter, such as by another page editing the shared clone.
        /// </summary>
        private void MyActivitiesPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IMyActivitiesStatement.Answer))
            {
                RaisePropertyChanged(() => Answer);
                RaisePropertyChanged(() => IsAddPeriodVisible);
            }
        }

        /// <summary>
        /// Builds a fresh list, then swaps it in with a single Replace. Reference comparison tells
        /// the factory each item's position: for periods A, B, C, A is first, C is last and B is
        /// neither; a single period is both. An empty list yields no cells. Totals are recomputed
        /// afterwards because they depend on the same periods.
        /// </summary>
        private void RefreshPeriodCells()
        {
            var newPeriodCells = new ObservableList<IPeriodViewModel>();

            var firstItem = Question.AnswerDetail.FirstOrDefault();
            var lastItem = Question.AnswerDetail.LastOrDefault();

            Question.AnswerDetail.ForEach(item =>
            {
                bool isFirstItem = ReferenceEquals(item, firstItem);
                bool isLastItem = ReferenceEquals(item, lastItem);

                newPeriodCells.Add(_periodViewModelFactory.Create(item, EditPeriodCommand, isFirstItem, isLastItem));
            });

            PeriodCells.Replace(newPeriodCells);
            RefreshTotalsIndicators();
        }

        /// <summary>
        /// Mirrors RefreshPeriodCells for preloaded items, which use the preloaded edit command. It
        /// also refreshes the tips flag, because that flag reads these cells' HasToBeCompleted.
        /// </summary>
        private void RefreshPreloadedPeriodCells()
        {
            var newPreloadedPeriodCells = new ObservableList<IPeriodViewModel>();

            var firstItem = Question.SecondaryAnswerDetail.FirstOrDefault();
            var lastItem = Question.SecondaryAnswerDetail.LastOrDefault();

            Question.SecondaryAnswerDetail.ForEach(item =>
            {
                bool isFirstItem = ReferenceEquals(item, firstItem);
                bool isLastItem = ReferenceEquals(item, lastItem);

                newPreloadedPeriodCells.Add(_periodViewModelFactory.Create(item, EditPreloadedActivityCommand, isFirstItem, isLastItem));
            });
            PreloadedPeriodCells.Replace(newPreloadedPeriodCells);
            RefreshTotalsIndicators();
            RefreshHasToShowTips();
        }

        /// <summary>
        /// The totals panel shows when either list has items. Totals cover every user-entered
        /// period plus the Activity of each non-contested preloaded item, so a contested preloaded
        /// item adds nothing.
        /// </summary>
        internal void RefreshTotalsIndicators()
        {
            IsTotalsIndicatorsViewVisible = Question.AnswerDetail.Any() || Question.SecondaryAnswerDetail.Any();
            var totalActivities = Question.AnswerDetail.Concat(
                                       Question.SecondaryAnswerDetail.Where(item => !item.IsContested)
                                       .Select(item => item.Activity))
                                   .ToList();
            var totalsIndicators = new MyActivitiesIndicators
            {
                WorkedHoursCount = totalActivities.Sum(item => item.GetWorkTimeHours()),
                FeesCount = totalActivities.Sum(item => item.GetFeeCount()),
                TotalSalary = CalculateTotalSalary(totalActivities)
            };
            // Fees are converted into hours at the fixed rate and added to the worked hours, e.g.
            // 7 hours and 1 fee give 19 total hours.
            totalsIndicators.TotalWorkedHoursCount = totalsIndicators.WorkedHoursCount + totalsIndicators.FeesCount * WORKED_HOURS_PER_FEE;

            TotalsIndicators = totalsIndicators;
        }

        /// <summary>
        /// Returns -1 when no salary could be parsed, which distinguishes "no amount" from a real
        /// zero. The first parsed value resets the sum to 0 before adding. Dots are replaced by
        /// commas before parsing with float.TryParse, and values that are null or fail to parse are
        /// skipped. For example, salaries "100" and "50" sum to 150, while only null salaries give
        /// -1.
        /// </summary>
        private double CalculateTotalSalary(List<IActivityPeriodAnswerDetail> activities)
        {
            var totalSalary = -1d;

            activities.ForEach(item =>
            {
                if (item.Salary.Value != null &&
                          float.TryParse(item.Salary.Value.Replace(".", ","), out float salary))
                {
                    if (totalSalary < 0)
                    {
                        totalSalary = 0;
                    }

                    totalSalary += salary;
                }
            });

            return totalSalary;
        }

        private void RefreshHasToShowTips()
        {
            // Shows only while the stored flag is still true and at least one preloaded cell has
            // to be completed.
            HasToShowTipsWarning = _settings.GetValueOrDefault(SHOULD_SHOW_TIPS_WARNING, true) && PreloadedPeriodCells.Any(cell => cell.HasToBeCompleted);
        }

        /// <summary>
        /// Raises the count-based properties first, then rebuilds the period cells and totals.
        /// </summary>
        private void HandleOnPeriodsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            RaisePropertyChanged(() => NbItems);
            RaisePropertyChanged(() => HasPeriod);
            RefreshPeriodCells();
        }

        /// <summary>
        /// Rebuilding here also refreshes the totals and the tips flag for the preloaded list.
        /// </summary>
        private void HandleOnPreloadedPeriodsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            RaisePropertyChanged(() => HasPreloadedPeriod);
            RefreshPreloadedPeriodCells();
        }
    }
}
