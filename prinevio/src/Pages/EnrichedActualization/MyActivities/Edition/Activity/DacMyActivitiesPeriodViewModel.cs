/*
 * Drives a page for adding or editing one activity period in a "my activities" statement.
 * InitWithParams must run first: it builds the working Period through the factory and keeps a
 * clone in _savedPeriod as the baseline for detecting edits. Submit validates Period, commits it
 * into Question.AnswerDetail in comparator order, and then either restarts the form for another
 * period or navigates back. GoBack and Delete check the baseline, asking for confirmation through
 * popups. The page class holds layout thicknesses, and the tracker forwards screen and button
 * events to the analytics proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using GalaSoft.MvvmLight.Helpers;
using prinevio.Sources.Extensions;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.EnrichedActualization.Behaviors;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Autocomplete;
using prinevio.Sources.Pages.Behaviors;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using NormeZo.Commons.Components;
using NormeZo.Commons.Components.FieldAutocompletion;
using NormeZo.Time.NodaTime;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Snackbars;
using NormeZo.UIComponents.Views.Snackbars.Services;
using NormeZo.Utils;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SeldeTo.Core.Component.Navigation.Page;
using Page = SeldeTo.Core.Component.Navigation.Page.PeContentPage;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Activity
{
    public partial class DacMyActivitiesPeriodPage : Page, IPageWithNavigationBar
    {
        private static readonly Thickness WORK_TIME_HOURS_CONTAINER_PADDING = new Thickness(15, 0);
        private static readonly Thickness WORK_TIME_HOURS_CONTAINER_MARGIN = new Thickness(0);
        private static readonly Thickness WORK_TIME_HOURS_WITH_FEE_COUNT_CONTAINER_PADDING = new Thickness(15, 10);

        /// <summary>
        /// Evaluated once at type initialization: tablets get a horizontal margin of 15 and other
        /// idioms get none.
        /// </summary>
        private static readonly Thickness WORK_TIME_HOURS_WITH_FEE_COUNT_CONTAINER_MARGIN = Device.Idiom == TargetIdiom.Tablet
            ? new Thickness(15, 0)
            : new Thickness(0);
    }

    /// <summary>
    /// Input for InitWithParams; a null Period means a new period is being added, otherwise the
    /// given period is edited.
    /// </summary>
    public class DacMyActivitiesPeriodPageInitParams
    {
        public IMyActivitiesStatement Question { get; set; }
        public IActivityPeriodAnswerDetail Period { get; set; }
    }

    /// <summary>
    /// Each call passes the view model itself as payload: launch is recorded as a screen view, and
    /// the delete and update presses as events.
    /// </summary>
    public class DacMyActivitiesPeriodPageTracker : IDacMyActivitiesPeriodPageTracker
    {
        public const string PageLaunchedKey = "DacMyActivitiesPeriodPageTracker.pageLaunched";
        public const string DeleteClickedKey = "DacMyActivitiesPeriodPageTracker.deleteClickedKey";
        public const string UpdateClickedKey = "DacMyActivitiesPeriodPageTracker.updateClickedKey";
        private readonly SeldeTo.Analytics.IAnalyticsProxy _proxy;

        public DacMyActivitiesPeriodPageTracker(SeldeTo.Analytics.IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(DacMyActivitiesPeriodViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void DeleteClicked(DacMyActivitiesPeriodViewModel vm)
        {
            _proxy.Event(DeleteClickedKey, vm);
        }

        public virtual void UpdateClicked(DacMyActivitiesPeriodViewModel vm)
        {
            _proxy.Event(UpdateClickedKey, vm);
        }
    }

    public class DacMyActivitiesPeriodViewModel : PeViewModelBase
    {
        private readonly IDacMyActivitiesPeriodPageTracker _tracker;
        private readonly IEnrichedActualizationModel _model;
        private readonly IActivityPeriodAnswerDetailFactory _answerDetailsFactory;
        private readonly IActivityPeriodAnswerDetailComparator _answerDetailsComparator;
        private readonly IActivityPeriodAutocompleteStrategy _autocompleteStrategy;
        private readonly IEnrichedActualizationPopupService _popupService;
        private readonly ISimpleSnackbarService _snackbarService;
        private ICommand _goBackCommand;
        private ICommand _submitCommand;
        private ICommand _deleteCommand;
        private ICommand _enabledDisabledNewPeriodCommand;
        /// <summary>
        /// Working period bound to the form; its PropertyChanged is subscribed only while it is the
        /// current value (see the Period setter).
        /// </summary>
        private IActivityPeriodAnswerDetail _period;
        /// <summary>
        /// Clone taken at init, used as the baseline: GoBack and Commit compare against it, and it
        /// is the item removed from the answer list on edit or delete.
        /// </summary>
        private IActivityPeriodAnswerDetail _savedPeriod;
        private string _employerFieldTitle;
        private string _salaryFieldTitle;
        private string _totalWorkTimeHoursMessage;
        private bool _canHaveFeeCount;
        /// <summary>
        /// User toggle for "add another period after this one"; it only has effect while
        /// _isNewPeriodAllowed is true.
        /// </summary>
        private bool _isNewPeriodEnabled;
        private bool _isNewPeriodAllowed;

        /// <summary>
        /// Raised for the page, which handles the actual reactions such as going back after a new
        /// period was added or a back press.
        /// </summary>
        public event EventHandler PeriodAdded;
        public event EventHandler GoBackButtonPressed;
        public event EventHandler PeriodValidationFailed;

        /// <summary>
        /// Only these two types are offered; an UNKNOW value on the period is presented as no
        /// selection by ActivityTypeValue.
        /// </summary>
        public IList<MyActivitiesType> ActivityTypeList { get; } =
            new List<MyActivitiesType>
            {
                MyActivitiesType.EMPLOYED,
                MyActivitiesType.SELFEMPLOYED
            };

        public DacMyActivitiesPeriodViewModel(
            Model.Session.ISessionManager session,
            ILoginNavigationService navigationService,
            IDacMyActivitiesPeriodPageTracker tracker,
            IEnrichedActualizationModel model,
            IActivityPeriodAnswerDetailFactory answerDetailsFactory,
            IActivityPeriodAnswerDetailComparator answerDetailsComparator,
            IActivityPeriodAutocompleteStrategy autocompleteStrategy,
            IEnrichedActualizationPopupService popupService,
            ISimpleSnackbarService snackbarService
        ) : base(session, navigationService)
        {
            _tracker = tracker;
            _model = model;
            _answerDetailsFactory = answerDetailsFactory;
            _answerDetailsComparator = answerDetailsComparator;
            _autocompleteStrategy = autocompleteStrategy;
            _popupService = popupService;
            _snackbarService = snackbarService;
        }

        /// <summary>
        /// Only raises GoBackButtonPressed; the page decides what to do, so no navigation happens
        /// here.
        /// </summary>
        public override ICommand GoBackCommand =>
            _goBackCommand ?? (_goBackCommand = new ExclusiveCommand(() => { GoBackButtonPressed?.Invoke(this, EventArgs.Empty); }));

        /// <summary>
        /// An invalid period leaves the page open; the failure surfaces through
        /// HandleOnPeriodPropertyChanged when IsValid turns false.
        /// </summary>
        public ICommand SubmitCommand =>
            _submitCommand ?? (_submitCommand = new ExclusiveCommand(async () =>
            {
                Period.Validate();

                if (Period.IsValid)
                {
                    Commit();

                    // Both flags are checked after Commit because Commit recomputes the allowance
                    // and clears the toggle once the limit is reached.
                    if (IsNewPeriodAllowed && IsNewPeriodEnabled)
                    {
                        await BeginNewPeriodAddition();
                    }
                    else
                    {
                        await CleanAndGoBack();
                    }
                }
            }));

        public ICommand DeleteCommand =>
            _deleteCommand ?? (_deleteCommand = new ExclusiveCommand(async () =>
            {
                // Only after confirmation; it removes the baseline, i.e. the period as it was when
                // the page opened, not the edited Period.
                if (await _popupService.ShowDetailDeletionConfirmationPopup())
                {
                    Question.AnswerDetail.Remove(_savedPeriod);
                    _tracker.DeleteClicked(this);
                    await CleanAndGoBack();
                }
            }));

        /// <summary>
        /// When another period is not allowed, the toggle stays unchanged and the max-count popup
        /// is shown instead.
        /// </summary>
        public ICommand EnabledDisabledNewPeriodCommand =>
            _enabledDisabledNewPeriodCommand ?? (_enabledDisabledNewPeriodCommand = new ExclusiveCommand(async () =>
            {
                if (IsNewPeriodAllowed)
                {
                    IsNewPeriodEnabled = !IsNewPeriodEnabled;
                    return;
                }

                await _popupService.ShowMaxPeriodCountReachedPopup();
            }));

        #region Properties
        /// <summary>
        /// Read from the model on each access, so it follows whatever declaration is current.
        /// </summary>
        private IDacUser CurrentUser => _model.CurrentDeclaration.User;

        public bool IsModification { get; private set; }
        public IMyActivitiesStatement Question { get; private set; }
        /// <summary>
        /// Moving the subscription from the old to the new period means only the current period can
        /// raise PeriodValidationFailed; setting null detaches it.
        /// </summary>
        public IActivityPeriodAnswerDetail Period
        {
            get => _period;
            private set
            {
                if (_period != value)
                {
                    if (_period != null)
                    {
                        _period.PropertyChanged -= HandleOnPeriodPropertyChanged;
                    }

                    _period = value;

                    if (_period != null)
                    {
                        _period.PropertyChanged += HandleOnPeriodPropertyChanged;
                    }

                    RaisePropertyChanged();
                    // ActivityTypeValue is derived from Period, so bindings must re-read it when
                    // the period is replaced.
                    RaisePropertyChanged(() => ActivityTypeValue);
                }
            }
        }
        public string Title => IsModification
            ? AppResources.EnrichedActualizationMyActivitiesEditPeriodPageTitle
            : AppResources.EnrichedActualizationMyActivitiesAddPeriodPageTitle;
        /// <summary>
        /// Search text is handed to the autocomplete strategy, whose employer list is initialized
        /// from Question in InitWithParams.
        /// </summary>
        public SuggestionProviderDelegate FindSuggestions => (searchText) => _autocompleteStrategy.GetEmployerSuggestions(searchText);

        /// <summary>
        /// Like the other computed titles, this is set privately by an Update method and notifies
        /// only when the text actually changes.
        /// </summary>
        public string EmployerFieldTitle
        {
            get
            {
                return _employerFieldTitle;
            }
            private set
            {
                if (!string.Equals(_employerFieldTitle, value))
                {
                    _employerFieldTitle = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string SalaryFieldTitle
        {
            get
            {
                return _salaryFieldTitle;
            }
            private set
            {
                if (!string.Equals(_salaryFieldTitle, value))
                {
                    _salaryFieldTitle = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Computed on each read and never notified; it depends only on the user, which does not
        /// change on this page.
        /// </summary>
        public string SalaryFieldPlaceholder => CurrentUser.IsEntertainmentWorker
            ? AppResources.EnrichedActualizationMyActivitiesISPeriodSalaryHintText
            : AppResources.EnrichedActualizationMyActivitiesPeriodSalaryHintText;

        public string SalaryFieldAccessiblePlaceholder => CurrentUser.IsEntertainmentWorker
            ? AppResources.EnrichedActualizationMyActivitiesISPeriodSalaryHintTextAccessible
            : AppResources.EnrichedActualizationMyActivitiesPeriodSalaryHintTextAccessible;

        /// <summary>
        /// Typed as object for picker binding. The setter ignores anything that is not a
        /// MyActivitiesType, including null, so clearing the picker leaves the period unchanged.
        /// Dependent labels refresh only when the type really differs.
        /// </summary>
        public object ActivityTypeValue
        {
            // INIT is shown as no selection, so the picker starts empty instead of showing a
            // placeholder type; so is no period, once the page has been left.
            get => Period == null || Period.ActivityType.Value == MyActivitiesType.UNKNOW ? (MyActivitiesType?)null : Period.ActivityType.Value;
            set
            {
                if (value is MyActivitiesType type)
                {
                    if (Period != null && Period.ActivityType.Value != type)
                    {
                        Period.ActivityType.Value = type;
                        RaisePropertyChanged();
                        OnActivityTypeValueChanged();
                    }
                }
            }
        }

        public string TotalWorkTimeHoursMessage
        {
            get
            {
                return _totalWorkTimeHoursMessage;
            }
            private set
            {
                if (!string.Equals(_totalWorkTimeHoursMessage, value))
                {
                    _totalWorkTimeHoursMessage = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool CanHaveFeeCount
        {
            get
            {
                return _canHaveFeeCount;
            }
            private set
            {
                if (_canHaveFeeCount != value)
                {
                    _canHaveFeeCount = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Set on each init: true only for entertainment workers adding a new period, never when
        /// editing.
        /// </summary>
        public bool CanAddMultipleActivityPeriods { get; private set; }

        public bool IsNewPeriodEnabled
        {
            get
            {
                return _isNewPeriodEnabled;
            }
            set
            {
                if (_isNewPeriodEnabled != value)
                {
                    _isNewPeriodEnabled = value;
                    RaisePropertyChanged();
                    // SubmitCommand is re-notified so bindings on it re-evaluate with the new
                    // toggle state.
                    RaisePropertyChanged(() => SubmitCommand);
                }
            }
        }

        public bool IsNewPeriodAllowed
        {
            get
            {
                return _isNewPeriodAllowed;
            }
            private set
            {
                if (_isNewPeriodAllowed != value)
                {
                    _isNewPeriodAllowed = value;
                    RaisePropertyChanged();
                    RaisePropertyChanged(() => SubmitCommand);
                }
            }
        }
        #endregion

        /// <summary>
        /// The order matters: IsModification and Question are set before the flags and the factory
        /// use them. Assigning Period subscribes to it, and the Update calls come last because they
        /// read Period. BeginNewPeriodAddition reuses this with no Period to start a fresh
        /// addition.
        /// </summary>
        public void InitWithParams(DacMyActivitiesPeriodPageInitParams initParams)
        {
            IsModification = initParams.Period != null;
            Question = initParams.Question;
            CanAddMultipleActivityPeriods = CurrentUser.IsEntertainmentWorker && !IsModification;

            _autocompleteStrategy.InitializeEmployerList(Question);

            // A new period is created over the current declaration's start and end dates; an edit
            // is built from the supplied period.
            var period = IsModification
                ? _answerDetailsFactory.Create(CurrentUser, initParams.Period, Question, false)
                : _answerDetailsFactory.Create(CurrentUser, _model.CurrentDeclaration.DeclarationPeriodStartDate, _model.CurrentDeclaration.DeclarationPeriodEndDate, Question, false);
            // Taken before Period is assigned, so this object is the reference point for change
            // detection from now on.
            _savedPeriod = ((Model.Form.Fields.ICloneable)period).Clone() as IActivityPeriodAnswerDetail;

            Period = period;
            UpdateCanHaveFeeCount();
            UpdateEmployerFieldTitle();
            UpdateSalaryFieldTitle();
            UpdateTotalWorkTimeHoursMessage();
            UpdateIsNewPeriodAllowed();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// In edit mode the list is touched only if something changed: the baseline is removed and
        /// the edited period is re-inserted in sorted order. AddTime is refreshed only when the
        /// start date moved. A new period is always stamped and inserted. Afterwards the allowance
        /// is recomputed against the updated question, and the toggle is cleared if no more periods
        /// fit.
        /// </summary>
        private void Commit()
        {
            if (IsModification)
            {
                if (!_savedPeriod.Equals(Period))
                {
                    if (_savedPeriod.StartDate.Value != Period.StartDate.Value)
                    {
                        Period.AddTime = CurrentClock.Now;
                    }

                    Question.AnswerDetail.Remove(_savedPeriod);
                    Question.AnswerDetail.AddSorted(Period, _answerDetailsComparator.Compare);
                }
            }
            else
            {
                Period.AddTime = CurrentClock.Now;
                Question.AnswerDetail.AddSorted(Period, _answerDetailsComparator.Compare);
            }

            _tracker.UpdateClicked(this);
            UpdateIsNewPeriodAllowed();
            if (!IsNewPeriodAllowed)
            {
                IsNewPeriodEnabled = false;
            }
        }

        /// <summary>
        /// Re-initializing with only Question gives IsModification false, a fresh period and a new
        /// baseline; PeriodAdded is raised only after the snackbar call completes.
        /// </summary>
        private async Task BeginNewPeriodAddition()
        {
            InitWithParams(new DacMyActivitiesPeriodPageInitParams
            {
                Question = Question
            });
            await _snackbarService.DisplaySnackbar(
                AppResources.EnrichedActualizationMyActivitiesPeriodAddedConfirmationLabel,
                SnackbarViewAnimation.Translate
            );
            PeriodAdded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A null Period means CleanAndGoBack already ran, so it only navigates. Unsaved
        /// differences from the baseline require confirmation; declining keeps the page open.
        /// </summary>
        public override async Task GoBack()
        {
            if (Period == null)
            {
                await CleanAndGoBack();
                return;
            }

            if (!_savedPeriod.Equals(Period))
            {
                if (await _popupService.ShowDetailStopProcessPopup())
                {
                    await CleanAndGoBack();
                }
                return;
            }

            await CleanAndGoBack();
        }

        /// <summary>
        /// Navigates first, then clears Period, which unsubscribes its handler, and resets the
        /// toggle so a reused view model starts clean.
        /// </summary>
        private async Task CleanAndGoBack()
        {
            await NavigationService.GoBack(true);
            Period = null;
            IsNewPeriodEnabled = false;
        }

        /// <summary>
        /// Fee counts apply only to entertainment workers on an EMPLOYED period; every other
        /// combination gives false.
        /// </summary>
        private void UpdateCanHaveFeeCount() =>
            CanHaveFeeCount = CurrentUser.IsEntertainmentWorker && Period.ActivityType.Value == MyActivitiesType.EMPLOYED;

        private void UpdateEmployerFieldTitle()
        {
            if (CurrentUser.IsEntertainmentWorker)
            {
                if (Period.ActivityType.Value == MyActivitiesType.SELFEMPLOYED)
                {
                    EmployerFieldTitle = AppResources.EnrichedActualizationMyActivitiesISSelfEmployedPeriodEmployerLabel;
                    return;
                }

                EmployerFieldTitle = AppResources.EnrichedActualizationMyActivitiesISEmployedPeriodEmployerLabel;
                return;
            }

            EmployerFieldTitle = AppResources.EnrichedActualizationMyActivitiesPeriodEmployerLabel;
        }

        private void UpdateSalaryFieldTitle()
        {
            if (CurrentUser.IsEntertainmentWorker)
            {
                if (Period.ActivityType.Value == MyActivitiesType.SELFEMPLOYED)
                {
                    SalaryFieldTitle = AppResources.EnrichedActualizationMyActivitiesISSelfEmployedPeriodSalaryLabel;
                    return;
                }

                SalaryFieldTitle = AppResources.EnrichedActualizationMyActivitiesISEmployedPeriodSalaryLabel;
                return;
            }

            SalaryFieldTitle = AppResources.EnrichedActualizationMyActivitiesPeriodSalaryLabel;
        }

        /// <summary>
        /// Only entertainment workers get a message; for others the previous value stays, which is
        /// null after init. Each fee counts as 12 hours: for example 20 work hours with 3 fees
        /// gives 20 + 12 × 3 = 56 total hours. Each figure is formatted separately and then
        /// combined into one message.
        /// </summary>
        public void UpdateTotalWorkTimeHoursMessage()
        {
            if (CurrentUser.IsEntertainmentWorker)
            {
                var workTimeHours = Period.GetWorkTimeHours();
                var workTimeHoursString = ParameterizedStringFormater.Format(AppResources.EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageHoursFormat, workTimeHours);
                var feeCount = Period.GetFeeCount();
                var feeCountString = ParameterizedStringFormater.Format(AppResources.EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageFeeCountFormat, feeCount);
                var totalWorkTimeHours = workTimeHours + (12 * feeCount);
                var totalWorkTimeHoursString = ParameterizedStringFormater.Format(AppResources.EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageTotalHoursFormat, totalWorkTimeHours);

                TotalWorkTimeHoursMessage = string.Format(
                    AppResources.EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageFormat,
                    workTimeHoursString,
                    feeCountString,
                    totalWorkTimeHoursString
                );
            }
        }

        /// <summary>
        /// Never allowed when editing; otherwise the max must exceed the counted activities plus
        /// one. For example, a max of 5 with 3 counted gives 5 &gt; 4, which is allowed; with 4
        /// counted it gives 5 &gt; 5, which is not.
        /// </summary>
        private void UpdateIsNewPeriodAllowed() => IsNewPeriodAllowed = !IsModification && MyActivitiesUtils.MaxAllowedActivities(CurrentUser) > MyActivitiesUtils.ActivitiesCount(Question) + 1;

        /// <summary>
        /// Refreshes only the values that depend on activity type; the work-time message and the
        /// allowance are left as they are.
        /// </summary>
        private void OnActivityTypeValueChanged()
        {
            UpdateCanHaveFeeCount();
            UpdateEmployerFieldTitle();
            UpdateSalaryFieldTitle();
        }

        /// <summary>
        /// Reads Period rather than sender, which matches because the setter subscribes only to the
        /// current period; it fires only when IsValid is notified and is now false.
        /// </summary>
        private void HandleOnPeriodPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Model.Form.FormModelBase.PROPERTY_NAME_IS_VALID && !Period.IsValid)
            {
                PeriodValidationFailed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
