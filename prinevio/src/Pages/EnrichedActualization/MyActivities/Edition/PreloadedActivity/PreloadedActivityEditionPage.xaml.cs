/*
 * Code-behind for a page that edits a preloaded activity. The constructor initializes the resolved
 * view model, wires control and view-model events, and sets each field's warning icon. Unfocus and
 * clear events on the date, salary, work-time-hours, fee-count and employer controls validate the
 * matching Activity fields, then refresh the icons, which stay hidden while the activity is
 * contested. Focusing the employer field scrolls to it and saves the prior offset in
 * _savedScrollX/_savedScrollY, and unfocusing restores that offset. _backButtonMode, set by the
 * suggestion handlers, decides whether back closes suggestions or navigates back.
 */
using System;
using System.ComponentModel;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Pages.Behaviors;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.Behaviors;
using prinevio.Sources.Pages.Component;
using SeldeTo.Core.Component;
using System.Threading.Tasks;
using NormeZo.DI;
using NormeZo.CrossDevice;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.PreloadedActivity
{
    public partial class PreloadedActivityEditionPage : PeContentPage, IPageWithNavigationBar
    {
        /// <summary>
        /// Tolerance for comparing the saved scroll doubles against the -1 sentinel, since exact
        /// floating-point equality is not used.
        /// </summary>
        private const double SCROLL_EPSILON = 0.0001;

        public IPreloadedActivityEditionViewModel Vm => Vm<PreloadedActivityEditionViewModel>();
        /// <summary>
        /// Re-read on every access, so it follows whatever PreloadedActivity the view model
        /// currently holds; nearly every handler below dereferences it.
        /// </summary>
        private Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod.IActivityPeriodAnswerDetail Activity => Vm.PreloadedActivity.Activity;
        /// <summary>
        /// -1 means no offset is saved. ManageEmployerField stores the offset on the first employer
        /// focus and resets both fields to -1 after restoring it.
        /// </summary>
        private double _savedScrollX = -1;
        private double _savedScrollY = -1;
        /// <summary>
        /// Set to CloseSuggestion while employer suggestions are visible, and back to Normal 150 ms
        /// after they hide; HandleGoBackButtonPressed branches on it.
        /// </summary>
        private BackButtonMode _backButtonMode;

        public PreloadedActivityEditionPage(PreloadedActivityEditionInitParams initParams)
        : base((PreloadedActivityEditionViewModel)DependencyResolver.Current.Resolve<PreloadedActivityEditionViewModel>())
        {
            // Must run before the calls below, because they all read Vm.PreloadedActivity through
            // Activity.
            Vm.InitWithParams(initParams);
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            // Validator regex patterns come from the activity. This needs InitializeComponent to
            // have created the named validator objects first.
            UpdateValidators();
            UpdateFeeCountVisibility(Vm.CanHaveFeeCount);
            AddListenersOnConstruction();

            // Sets the initial warning icon of each field from the activity's current validity and
            // contested state.
            UpdateAutocompleteEmployerEntryDisplay();
            UpdateStartDatePickerDisplay();
            UpdateEndDatePickerDisplay();
            UpdateSalaryEntryDisplay();
            UpdateWorkTimeHoursEntryDisplay();
            UpdateFeeCountEntryDisplay();
        }

        public NavigationBar GetNavigationBar()
        {
            return MyNavigationBar;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AutocompleteEmployerEntry.OnAppearing();
        }

        /// <summary>
        /// Each subscription here has a matching unsubscription in RemoveListenersOnDispose, so add
        /// or remove handlers in both places. The employer Focused and Unfocused events share one
        /// handler that branches on e.IsFocused.
        /// </summary>
        private void AddListenersOnConstruction()
        {
            SizeChanged += OnSizeChanged;
            NavigationBar.SizeChanged += HandleNavigationBarSizeChanged;

            StartDatePicker.Unfocused += HandleOnUnfocusedStartDate;
            EndDatePicker.Unfocused += HandleUnfocusedEndDate;
            SalaryEntry.Unfocused += HandleUnfocusedSalary;
            SalaryEntry.Cleared += HandleOnSalaryCleared;
            WorkTimeHoursEntry.Unfocused += HandleUnfocusedWorkTimeHours;
            WorkTimeHoursEntry.Cleared += HandleOnWorkTimeHoursCleared;
            FeeCountEntry.Unfocused += HandleUnfocusedFeeCount;
            FeeCountEntry.Cleared += HandleOnFeeCountCleared;

            AutocompleteEmployerEntry.Focused += HandleOnFocusAndUnfocusedEmployer;
            AutocompleteEmployerEntry.Unfocused += HandleOnFocusAndUnfocusedEmployer;
            AutocompleteEmployerEntry.SuggestionsVisibilityChanged += HandleSuggestionsVisibilityChanged;
            AutocompleteEmployerEntry.SearchTextChanged += HandleEmployerEntryTextChanged;
            AutocompleteEmployerEntry.Cleared += HandleEmployerEntryCleared;

            MaxWidthContainer.PropertyChanged += HandleOnMaxWidthContainerPropertyChanged;

            Vm.ActivityValidationFailed += HandleOnActivityValidationFailed;
            Vm.GoBackButtonPressed += HandleGoBackButtonPressed;
            Vm.IsContestedStatusUpdated += HandleIsContestedStatusUpdated;
        }

        /// <summary>
        /// Besides unsubscribing, this calls OnDisappearing and Dispose on the autocomplete entry.
        /// The view-model unsubscriptions are guarded against a null Vm.
        /// </summary>
        public override void RemoveListenersOnDispose()
        {
            SizeChanged -= OnSizeChanged;
            NavigationBar.SizeChanged -= HandleNavigationBarSizeChanged;
            StartDatePicker.Unfocused -= HandleOnUnfocusedStartDate;
            EndDatePicker.Unfocused -= HandleUnfocusedEndDate;
            SalaryEntry.Unfocused -= HandleUnfocusedSalary;
            SalaryEntry.Cleared -= HandleOnSalaryCleared;
            WorkTimeHoursEntry.Unfocused -= HandleUnfocusedWorkTimeHours;
            WorkTimeHoursEntry.Cleared -= HandleOnWorkTimeHoursCleared;
            FeeCountEntry.Unfocused -= HandleUnfocusedFeeCount;
            FeeCountEntry.Cleared -= HandleOnFeeCountCleared;
            AutocompleteEmployerEntry.Unfocused -= HandleOnFocusAndUnfocusedEmployer;
            AutocompleteEmployerEntry.Focused -= HandleOnFocusAndUnfocusedEmployer;
            AutocompleteEmployerEntry.SuggestionsVisibilityChanged -= HandleSuggestionsVisibilityChanged;
            AutocompleteEmployerEntry.SearchTextChanged -= HandleEmployerEntryTextChanged;
            AutocompleteEmployerEntry.Cleared -= HandleEmployerEntryCleared;
            AutocompleteEmployerEntry.OnDisappearing();
            AutocompleteEmployerEntry.Dispose();
            MaxWidthContainer.PropertyChanged -= HandleOnMaxWidthContainerPropertyChanged;

            if (Vm != null)
            {
                Vm.ActivityValidationFailed -= HandleOnActivityValidationFailed;
                Vm.GoBackButtonPressed -= HandleGoBackButtonPressed;
                Vm.IsContestedStatusUpdated -= HandleIsContestedStatusUpdated;
            }

            base.RemoveListenersOnDispose();
        }

        /// <summary>
        /// Flags the view model as small-screen when the page width is at most SMALL_SCREEN_WIDTH.
        /// In that case the contest button loses its padding and icon width.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            Vm.IsSmallScreen = Width <= UIConstants.SMALL_SCREEN_WIDTH;

            if (Vm.IsSmallScreen)
            {
                ContestButton.Padding = new Thickness(0);
                ContestButton.IconWidthRequest = 0;
            }
        }

        private void HandleNavigationBarSizeChanged(object sender, EventArgs e)
        {
            // Pushes the scroll content down by the navigation bar's height, so the top of the
            // content sits below the bar.
            ScrollContent.Margin = new Thickness(0, NavigationBar.Height, 0, 0);
        }

        /// <summary>
        /// The unfocused date gets Validate, while the other date only gets ValidateIfInvalid. Both
        /// icons are refreshed because either date's state may have changed.
        /// </summary>
        private void HandleOnUnfocusedStartDate(object sender, FocusEventArgs e)
        {
            Activity.StartDate.Validate();
            Activity.EndDate.ValidateIfInvalid();
            UpdateStartDatePickerDisplay();
            UpdateEndDatePickerDisplay();
        }

        private void HandleUnfocusedEndDate(object sender, FocusEventArgs e)
        {
            Activity.EndDate.Validate();
            Activity.StartDate.ValidateIfInvalid();
            UpdateStartDatePickerDisplay();
            UpdateEndDatePickerDisplay();
        }

        private void HandleUnfocusedSalary(object sender, FocusEventArgs e)
        {
            Activity.Salary.Validate();
            UpdateSalaryEntryDisplay();
        }

        private void HandleOnSalaryCleared(object sender, EventArgs e)
        {
            Activity.Salary.Validate();
            UpdateSalaryEntryDisplay();
        }

        /// <summary>
        /// Self-employed activities get a full Validate of work hours on unfocus, and other types
        /// only ValidateIfInvalid. Fee count is rechecked and the total-hours message rebuilt
        /// because these values are handled together.
        /// </summary>
        private void HandleUnfocusedWorkTimeHours(object sender, FocusEventArgs e)
        {
            if (Activity.ActivityType.Value == MyActivitiesType.SELFEMPLOYED)
            {
                Activity.WorkTimeHours.Validate();
            }
            else
            {
                Activity.WorkTimeHours.ValidateIfInvalid();
            }

            Activity.FeeCount.ValidateIfInvalid();
            Vm.BuildTotalWorkTimeHoursMessage();
            UpdateWorkTimeHoursEntryDisplay();
        }

        private void HandleOnWorkTimeHoursCleared(object sender, EventArgs args)
        {
            Activity.WorkTimeHours.ValidateIfInvalid();
            Activity.FeeCount.ValidateIfInvalid();
            Vm.BuildTotalWorkTimeHoursMessage();
            UpdateWorkTimeHoursEntryDisplay();
        }

        /// <summary>
        /// Fee count and work hours are rechecked as a pair here too. Only the fee-count icon is
        /// refreshed.
        /// </summary>
        private void HandleUnfocusedFeeCount(object sender, FocusEventArgs e)
        {
            Activity.FeeCount.ValidateIfInvalid();
            Activity.WorkTimeHours.ValidateIfInvalid();
            Vm.BuildTotalWorkTimeHoursMessage();
            UpdateFeeCountEntryDisplay();
        }

        private void HandleOnFeeCountCleared(object sender, EventArgs args)
        {
            Activity.WorkTimeHours.ValidateIfInvalid();
            Activity.FeeCount.ValidateIfInvalid();
            Vm.BuildTotalWorkTimeHoursMessage();
            UpdateFeeCountEntryDisplay();
        }

        /// <summary>
        /// An async void event handler. The icon update waits for ManageEmployerField, which on
        /// unfocus also restores the scroll and validates Employer.
        /// </summary>
        private async void HandleOnFocusAndUnfocusedEmployer(object sender, FocusEventArgs e)
        {
            await ManageEmployerField(e.IsFocused);
            UpdateAutocompleteEmployerEntryDisplay();
        }

        /// <summary>
        /// Scroll is locked while suggestions show. The switch back to Normal is delayed 150 ms on
        /// a thread-pool task, so a back press arriving just after the suggestions close still
        /// takes the CloseSuggestion path.
        /// </summary>
        private void HandleSuggestionsVisibilityChanged(bool isVisible)
        {
            ScrollContent.LockScroll = isVisible;
            if (isVisible)
            {
                _backButtonMode = BackButtonMode.CloseSuggestion;
            }
            else
            {
                Task.Run(async () =>
                         {
                             await Task.Delay(150);
                             _backButtonMode = BackButtonMode.Normal;
                         });
            }
        }

        /// <summary>
        /// Skipped when the employer value is null or empty. Otherwise it re-runs the focus logic
        /// with the entry's current focus state.
        /// </summary>
        private async void HandleEmployerEntryTextChanged()
        {
            if (!string.IsNullOrEmpty(Activity.Employer.Value))
            {
                await ManageEmployerField(AutocompleteEmployerEntry.IsFocused);
                UpdateAutocompleteEmployerEntryDisplay();
            }
        }

        private void HandleEmployerEntryCleared(object sender, EventArgs args)
        {
            Activity.Employer.Validate();
            UpdateAutocompleteEmployerEntryDisplay();
        }

        /// <summary>
        /// When the container width changes while suggestions are visible, the entry is unfocused
        /// and refocused on the main thread. After 500 ms, OnAppearing is called on it again.
        /// </summary>
        private void HandleOnMaxWidthContainerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(Width)) && AutocompleteEmployerEntry.SuggestionIsVisible)
            {
                MainThread.Invoke(async () =>
                {
                    AutocompleteEmployerEntry.FieldUnfocus();
                    AutocompleteEmployerEntry.FieldFocus();
                    await Task.Delay(500);
                    AutocompleteEmployerEntry.OnAppearing();
                });
            }
        }

        /// <summary>
        /// Scrolls so the first erroneous field sits mid-viewport. For example, with an error at
        /// Y=900 and a viewport height of 600, the target is 900-300=600; at ScrollY=0,
        /// 600&gt;0+300 holds, so it scrolls to 600. If only ActivityType has an error, the
        /// position is -1, which clamps to 0, and the second test in IsErrorOutOfScreen then makes
        /// it scroll to the top.
        /// </summary>
        private void HandleOnActivityValidationFailed(object sender, EventArgs args)
        {
            if (IsAnyErrorLabelVisible())
            {
                var errorYPosition = GetFirstErrorLabelYPosition();
                errorYPosition -= ScrollContent.Height / 2;
                errorYPosition = Math.Max(0, errorYPosition);

                if (IsErrorOutOfScreen(errorYPosition))
                {
                    ScrollContent.ScrollToAsync(0, errorYPosition, true);
                }
            }
        }

        /// <summary>
        /// In CloseSuggestion mode, back only dismisses the suggestions and resets the mode.
        /// Otherwise it navigates back through the view model.
        /// </summary>
        private async void HandleGoBackButtonPressed(object sender, EventArgs args)
        {
            switch (_backButtonMode)
            {
                case BackButtonMode.CloseSuggestion:
                    AutocompleteEmployerEntry.FieldUnfocus();
                    AutocompleteEmployerEntry.ClearSuggestions();
                    _backButtonMode = BackButtonMode.Normal;
                    break;
                default:
                    if (Vm != null)
                    {
                        await Vm.GoBack();
                    }
                    break;
            }
        }

        /// <summary>
        /// A change in contested state can hide or show every warning icon, so all six are
        /// recomputed.
        /// </summary>
        private void HandleIsContestedStatusUpdated(object sender, EventArgs args)
        {
            UpdateAutocompleteEmployerEntryDisplay();
            UpdateStartDatePickerDisplay();
            UpdateEndDatePickerDisplay();
            UpdateSalaryEntryDisplay();
            UpdateWorkTimeHoursEntryDisplay();
            UpdateFeeCountEntryDisplay();
        }

        /// <summary>
        /// Checks fields in this priority order and returns the page-relative Y of the first one
        /// with an error, or -1 when none matches.
        /// </summary>
        private double GetFirstErrorLabelYPosition()
        {
            VisualElement errorView;
            if (IsInvalid(Activity.Employer))
            {
                errorView = AutocompleteEmployerEntry;
            }
            else if (HasError(Activity.StartDate))
            {
                errorView = StartDatePicker;
            }
            else if (HasError(Activity.EndDate))
            {
                errorView = EndDatePicker;
            }
            else if (IsInvalid(Activity.WorkTimeHours))
            {
                errorView = WorkTimeHoursEntry;
            }
            else if (IsInvalid(Activity.FeeCount))
            {
                errorView = FeeCountEntry;
            }
            else if (IsInvalid(Activity.Salary))
            {
                errorView = SalaryEntry;
            }
            else
            {
                errorView = null;
            }

            return errorView != null ? YPositionRelativeToRootView(errorView) : -1;
        }

        /// <summary>
        /// A field counts as having an error whenever its ErrorMessage is non-blank, regardless of
        /// IsValid.
        /// </summary>
        private bool HasError<T>(Sources.Model.Form.Fields.IValidableField<T> validableField) => !string.IsNullOrWhiteSpace(validableField.ErrorMessage);

        /// <summary>
        /// ActivityType and the dates use only HasError, while the other fields also require
        /// IsValid to be false.
        /// </summary>
        private bool IsAnyErrorLabelVisible() => HasError(Activity.ActivityType)
                                                 || IsInvalid(Activity.Employer)
                                                 || HasError(Activity.StartDate)
                                                 || HasError(Activity.EndDate)
                                                 || IsInvalid(Activity.WorkTimeHours)
                                                 || IsInvalid(Activity.FeeCount)
                                                 || IsInvalid(Activity.Salary);

        /// <summary>
        /// The error position has already been shifted up by half the viewport. With ScrollY=1000
        /// and Height=600, it is out of screen when above 1300 or at most 700. That corresponds to
        /// an unshifted Y outside roughly 1000 to 1600.
        /// </summary>
        private bool IsErrorOutOfScreen(double errorYPosition) =>
            errorYPosition > ScrollContent.ScrollY + ScrollContent.Height / 2 ||
            errorYPosition <= Math.Max(ScrollContent.ScrollY - ScrollContent.Height / 2, 0);

        /// <summary>
        /// Requires both a non-blank error message and a false IsValid.
        /// </summary>
        private bool IsInvalid<T>(Sources.Model.Form.Fields.IValidableField<T> validableField) => HasError(validableField) && !validableField.IsValid;

        /// <summary>
        /// On focus, this saves the scroll offset, jumps to the employer entry without animation,
        /// and shows suggestions only if the entry is still focused and the question has answer
        /// details. On unfocus, it restores any saved offset and validates Employer.
        /// </summary>
        private async Task ManageEmployerField(bool isFocused)
        {
            if (isFocused)
            {
                await MainThread.InvokeAsync(async () =>
                {
                    // Only saves when nothing is saved yet, so repeated focus events keep the
                    // offset from before the first focus.
                    if (Math.Abs(_savedScrollX - -1) < SCROLL_EPSILON && Math.Abs(_savedScrollY - -1) < SCROLL_EPSILON)
                    {
                        _savedScrollX = ScrollContent.ScrollX;
                        _savedScrollY = ScrollContent.ScrollY;
                    }

                    await ScrollContent.ScrollToAsync(0, YPositionRelativeToRootView(AutocompleteEmployerEntry), false);

                    AutocompleteEmployerEntry.SuggestionIsVisible = AutocompleteEmployerEntry.IsFocused && (Vm.Question?.AnswerDetail?.Count ?? 0) > 0;
                });
            }
            else if (Activity != null)
            {
                // Restores only when both coordinates hold a saved value, then returns them to the
                // -1 sentinel.
                if (Math.Abs(_savedScrollX - -1) > SCROLL_EPSILON && Math.Abs(_savedScrollY - -1) > SCROLL_EPSILON)
                {
                    await ScrollContent.ScrollToAsync(_savedScrollX, _savedScrollY, false);
                    _savedScrollX = -1;
                    _savedScrollY = -1;
                }
                Activity.Employer.Validate();
            }
        }

        /// <summary>
        /// When fee count is shown, the work-hours container gets the page background colour, 10
        /// units of vertical padding and, on tablets, a horizontal margin of 15. Otherwise it is
        /// transparent with no vertical padding.
        /// </summary>
        private void UpdateFeeCountVisibility(bool isVisible)
        {
            if (isVisible)
            {
                WorkTimeHoursContainer.BackgroundColor = UIConstants.ENRICHED_ACTUALIZATION_PAGE_BACKGROUND_COLOR;
                WorkTimeHoursContainer.Padding = new Thickness(15, 10);
                WorkTimeHoursContainer.Margin = Device.Idiom == TargetIdiom.Tablet ? new Thickness(15, 0) : new Thickness(0);
            }
            else
            {
                WorkTimeHoursContainer.BackgroundColor = Color.Transparent;
                WorkTimeHoursContainer.Padding = new Thickness(15, 0);
                WorkTimeHoursContainer.Margin = new Thickness(0);
            }

            FeeCountContainer.IsVisible = isVisible;
        }

        /// <summary>
        /// Skipped when there is no activity, leaving the patterns set by the XAML.
        /// </summary>
        private void UpdateValidators()
        {
            if (Activity != null)
            {
                WorkTimeHoursValidator.RegexPattern = Activity.WorkTimeHoursRegexPattern;
                FeeCountValidator.RegexPattern = Activity.FeeCountRegexPattern;
                SalaryValidator.RegexPattern = Activity.SalaryRegexPattern;
                EmployerNameValidator.RegexPattern = Activity.EmployerNameRegexPattern;
            }
        }

        /// <summary>
        /// Sums the Y of the element and of each VisualElement ancestor, then subtracts a fixed
        /// margin of 15 and the navigation bar height. For example, an element at Y=20 in a parent
        /// at Y=300, with a 60-high bar, gives 320-15-60=245.
        /// </summary>
        private double YPositionRelativeToRootView(VisualElement element)
        {
            const double dependencyRootViewMargin = 15;
            var yPositionRelativeToRootView = element.Y;
            VisualElement itemParent = element.Parent as VisualElement;
            while (itemParent != null)
            {
                yPositionRelativeToRootView += itemParent.Y;
                itemParent = itemParent.Parent as VisualElement ?? null as VisualElement;
            }

            return yPositionRelativeToRootView - dependencyRootViewMargin - NavigationBar.Height;
        }

        /// <summary>
        /// Each warning icon is shown only when the activity is not contested and the field's
        /// IsValid is false.
        /// </summary>
        private void UpdateAutocompleteEmployerEntryDisplay() =>
            AutocompleteEmployerEntry.WarningIconIsVisible = !Vm.PreloadedActivity.IsContested && !Activity.Employer.IsValid;

        private void UpdateStartDatePickerDisplay() =>
            StartDatePicker.WarningIconIsVisible = !Vm.PreloadedActivity.IsContested && !Activity.StartDate.IsValid;

        private void UpdateEndDatePickerDisplay() => EndDatePicker.WarningIconIsVisible = !Vm.PreloadedActivity.IsContested && !Activity.EndDate.IsValid;

        private void UpdateSalaryEntryDisplay() => SalaryEntry.WarningIconIsVisible = !Vm.PreloadedActivity.IsContested && !Activity.Salary.IsValid;

        private void UpdateWorkTimeHoursEntryDisplay() => WorkTimeHoursEntry.WarningIconIsVisible = !Vm.PreloadedActivity.IsContested && !Activity.WorkTimeHours.IsValid;

        private void UpdateFeeCountEntryDisplay() => FeeCountEntry.WarningIconIsVisible = !Vm.PreloadedActivity.IsContested && !Activity.FeeCount.IsValid;
    }
}
