/*
 * Code-behind for a Xamarin.Forms page that edits one activity period held by a view model
 * resolved from the dependency resolver. The constructor sets up the view model first, then loads
 * the XAML, applies the period's regex patterns and the fee-count layout, and subscribes to
 * control and view model events. Leaving or clearing a field validates it and re-checks the
 * related fields through ValidateIfInvalid. Focusing the employer autocomplete saves the scroll
 * position and scrolls the entry to the top; unfocusing restores that position. The back button
 * closes employer suggestions while they are shown, and a failed validation scrolls to the first
 * field with an error.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using NormeZo.DI;
using NormeZo.UIComponents.Extensions;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.EnrichedActualization.Behaviors;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Activity
{
    public partial class DacMyActivitiesPeriodPage : PeContentPage, IPageWithNavigationBar
    {
        /// <summary>
        /// Tolerance for comparing the saved scroll coordinates with the -1 sentinel value.
        /// </summary>
        const double SCROLL_EPSILON = 0.0001;

        /// <summary>
        /// Chooses what the back button does: Normal lets the view model go back, and
        /// CloseSuggestion only closes the employer suggestions.
        /// </summary>
        enum BackButtonMode
        {
            Normal,
            CloseSuggestion
        }

        /// <summary>
        /// Set to CloseSuggestion when suggestions appear, and reset when they hide or when a back
        /// press closes them.
        /// </summary>
        BackButtonMode _backButtonMode = BackButtonMode.Normal;

        /// <summary>
        /// A value of -1 on both axes means no position is saved. The employer focus stores a
        /// position here, and the employer unfocus restores it and resets both values to -1.
        /// </summary>
        double _savedScrollX = -1d, _savedScrollY = -1d;

        public DacMyActivitiesPeriodPage(DacMyActivitiesPeriodPageInitParams initParams)
            : base(DependencyResolver.Current.Resolve<DacMyActivitiesPeriodViewModel>())
        {
            // The view model is initialised before the XAML loads, so UpdateValidators and
            // UpdateFeeCountVisibility below can read Period.
            Vm.InitWithParams(initParams);

            InitializeComponent();

            // Hides the platform bar; the page exposes its own bar through GetNavigationBar
            // instead.
            NavigationPage.SetHasNavigationBar(this, false);

            // Reads the regex patterns from the current Period. They are read again whenever the
            // view model raises a change for Period.
            UpdateValidators();
            UpdateFeeCountVisibility(Vm.CanHaveFeeCount);
            AddListenersOnConstruction();
        }

        public DacMyActivitiesPeriodViewModel Vm => Vm<DacMyActivitiesPeriodViewModel>();

        bool PeriodIsNotNull => Vm?.Period != null;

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
        /// Each subscription here has a matching removal in RemoveListenersOnDispose, and the two
        /// lists must stay in step. Otherwise the controls and the view model keep references to
        /// this page's handlers.
        /// </summary>
        void AddListenersOnConstruction()
        {
            ActivityTypeSelector.OnSelectedItemChanged += HandleOnSelectedItemChangedActivityType;
            StartDatePicker.Unfocused += HandleOnUnfocusedStartDate;
            EndDatePicker.Unfocused += HandleUnfocusedEndDate;
            SalaryEntry.Unfocused += HandleUnfocusedSalary;
            WorkTimeHoursEntry.Unfocused += HandleUnfocusedWorkTimeHours;
            WorkTimeHoursEntry.Cleared += HandleOnWorkTimeHoursCleared;
            FeeCountEntry.Unfocused += HandleUnfocusedFeeCount;
            FeeCountEntry.Cleared += HandleOnFeeCountCleared;

            NavigationBar.SizeChanged += HandleNavigationBarSizeChanged;

            // One handler serves both focus and unfocus, and it branches on
            // FocusEventArgs.IsFocused.
            AutocompleteEmployerEntry.Focused += HandleOnFocusAndUnfocusedEmployer;
            AutocompleteEmployerEntry.Unfocused += HandleOnFocusAndUnfocusedEmployer;
            AutocompleteEmployerEntry.SuggestionsVisibilityChanged += HandleSuggestionsVisibilityChanged;
            AutocompleteEmployerEntry.SearchTextChanged += HandleEmployerEntryTextChanged;

            MaxWidthContainer.PropertyChanged += HandleOnMaxWidthContainerPropertyChanged;

            Vm.PropertyChanged += HandleOnViewModelPropertyChanged;
            Vm.PeriodAdded += HandleOnPeriodAdded;
            Vm.GoBackButtonPressed += HandleGoBackButtonPressed;
            Vm.PeriodValidationFailed += HandleOnDeclarationValidationFailed;
        }

        public override void RemoveListenersOnDispose()
        {
            ActivityTypeSelector.OnSelectedItemChanged -= HandleOnSelectedItemChangedActivityType;
            StartDatePicker.Unfocused -= HandleOnUnfocusedStartDate;
            EndDatePicker.Unfocused -= HandleUnfocusedEndDate;
            SalaryEntry.Unfocused -= HandleUnfocusedSalary;
            WorkTimeHoursEntry.Unfocused -= HandleUnfocusedWorkTimeHours;
            WorkTimeHoursEntry.Cleared -= HandleOnWorkTimeHoursCleared;
            FeeCountEntry.Unfocused -= HandleUnfocusedFeeCount;
            FeeCountEntry.Cleared -= HandleOnFeeCountCleared;

            NavigationBar.SizeChanged -= HandleNavigationBarSizeChanged;

            AutocompleteEmployerEntry.Unfocused -= HandleOnFocusAndUnfocusedEmployer;
            AutocompleteEmployerEntry.Focused -= HandleOnFocusAndUnfocusedEmployer;
            AutocompleteEmployerEntry.SuggestionsVisibilityChanged -= HandleSuggestionsVisibilityChanged;
            AutocompleteEmployerEntry.SearchTextChanged -= HandleEmployerEntryTextChanged;
            // The autocomplete entry gets OnDisappearing and Dispose only after its handlers are
            // detached.
            AutocompleteEmployerEntry.OnDisappearing();
            AutocompleteEmployerEntry.Dispose();

            MaxWidthContainer.PropertyChanged -= HandleOnMaxWidthContainerPropertyChanged;

            if (Vm != null)
            {
                Vm.PropertyChanged -= HandleOnViewModelPropertyChanged;
                Vm.PeriodAdded -= HandleOnPeriodAdded;
                Vm.GoBackButtonPressed -= HandleGoBackButtonPressed;
                Vm.PeriodValidationFailed -= HandleOnDeclarationValidationFailed;
            }

            base.RemoveListenersOnDispose();
        }

        /// <summary>
        /// Only the activity type gets a full Validate here. Every other field goes through
        /// ValidateIfInvalid, so fields that depend on the type can refresh their state after the
        /// change.
        /// </summary>
        void HandleOnSelectedItemChangedActivityType(object sender, object e)
        {
            if (PeriodIsNotNull)
            {
                Vm.Period.ActivityType.Validate();

                Vm.Period.Employer.ValidateIfInvalid();
                Vm.Period.StartDate.ValidateIfInvalid();
                Vm.Period.EndDate.ValidateIfInvalid();
                Vm.Period.WorkTimeHours.ValidateIfInvalid();
                Vm.Period.FeeCount.ValidateIfInvalid();
                Vm.Period.Salary.ValidateIfInvalid();
            }
        }

        /// <summary>
        /// Start and end dates are checked as a pair: leaving one runs Validate on it and
        /// ValidateIfInvalid on the other. HandleUnfocusedEndDate does the same the other way
        /// round.
        /// </summary>
        void HandleOnUnfocusedStartDate(object sender, FocusEventArgs e)
        {
            if (PeriodIsNotNull)
            {
                Vm.Period.StartDate.Validate();
                Vm.Period.EndDate.ValidateIfInvalid();
            }
        }

        void HandleUnfocusedEndDate(object sender, FocusEventArgs e)
        {
            if (PeriodIsNotNull)
            {
                Vm.Period.EndDate.Validate();
                Vm.Period.StartDate.ValidateIfInvalid();
            }
        }

        void HandleUnfocusedSalary(object sender, FocusEventArgs e)
        {
            if (PeriodIsNotNull)
            {
                Vm.Period.Salary.Validate();
            }
        }

        void HandleUnfocusedWorkTimeHours(object sender, FocusEventArgs e)
        {
            if (PeriodIsNotNull)
            {
                // For SELFEMPLOYED, work time hours get a full Validate on unfocus; other types
                // only go through ValidateIfInvalid. In both cases the fee count is re-checked and
                // the total-hours message is refreshed afterwards.
                if (Vm.Period.ActivityType.Value == MyActivitiesType.SELFEMPLOYED)
                {
                    Vm.Period.WorkTimeHours.Validate();
                }
                else
                {
                    Vm.Period.WorkTimeHours.ValidateIfInvalid();
                }
                Vm.Period.FeeCount.ValidateIfInvalid();
                Vm.UpdateTotalWorkTimeHoursMessage();
            }
        }

        /// <summary>
        /// Clearing either the hours or the fee count runs the same three steps. Unfocusing the fee
        /// count differs only in checking the fee count before the hours.
        /// </summary>
        void HandleOnWorkTimeHoursCleared(object sender, EventArgs args)
        {
            if (PeriodIsNotNull)
            {
                Vm.Period.WorkTimeHours.ValidateIfInvalid();
                Vm.Period.FeeCount.ValidateIfInvalid();
                Vm.UpdateTotalWorkTimeHoursMessage();
            }
        }

        void HandleUnfocusedFeeCount(object sender, FocusEventArgs e)
        {
            if (PeriodIsNotNull)
            {
                Vm.Period.FeeCount.ValidateIfInvalid();
                Vm.Period.WorkTimeHours.ValidateIfInvalid();
                Vm.UpdateTotalWorkTimeHoursMessage();
            }
        }

        void HandleOnFeeCountCleared(object sender, EventArgs args)
        {
            if (PeriodIsNotNull)
            {
                Vm.Period.WorkTimeHours.ValidateIfInvalid();
                Vm.Period.FeeCount.ValidateIfInvalid();
                Vm.UpdateTotalWorkTimeHoursMessage();
            }
        }

        void HandleNavigationBarSizeChanged(object sender, EventArgs e)
        {
            // Pushes the scroll content down by the navigation bar's current height each time that
            // height changes.
            ScrollContent.Margin = new Thickness(0, NavigationBar.Height, 0, 0);
        }

        async void HandleOnFocusAndUnfocusedEmployer(object sender, FocusEventArgs e)
        {
            await ManageEmployerField(e.IsFocused);
        }

        /// <summary>
        /// Scrolling is locked while suggestions are shown.
        /// </summary>
        void HandleSuggestionsVisibilityChanged(bool isVisible)
        {
            ScrollContent.LockScroll = isVisible;

            if (isVisible)
            {
                _backButtonMode = BackButtonMode.CloseSuggestion;
            }
            else
            {
                // The return to Normal runs on a background task after 150 ms. A back press in
                // that window is still handled as CloseSuggestion.
                Task.Run(async () =>
                {
                    await Task.Delay(150);
                    _backButtonMode = BackButtonMode.Normal;
                });
            }
        }

        async void HandleEmployerEntryTextChanged()
        {
            // Reacts only when the employer value is non-empty, then reruns the focus or unfocus
            // handling according to the entry's current focus.
            if (PeriodIsNotNull && !string.IsNullOrEmpty(Vm.Period.Employer.Value))
            {
                await ManageEmployerField(AutocompleteEmployerEntry.IsFocused);
            }
        }

        async Task ManageEmployerField(bool isFocused)
        {
            if (isFocused)
            {
                // Runs on the main thread because it reads and moves the scroll view and changes
                // the entry's suggestion visibility.
                await MainThread.InvokeAsync(async () =>
                {
                    // A position is stored only when none is saved yet. Text changes that re-enter
                    // this branch while focused keep the first position instead of overwriting it
                    // with the scrolled one.
                    var isScrollPositionNotSaved = Math.Abs(_savedScrollX - -1d) < SCROLL_EPSILON && Math.Abs(_savedScrollY - -1d) < SCROLL_EPSILON;
                    if (isScrollPositionNotSaved)
                    {
                        _savedScrollX = ScrollContent.ScrollX;
                        _savedScrollY = ScrollContent.ScrollY;
                    }

                    // Scrolls so the entry sits near the top of the visible area, using the offset
                    // computed by YPositionRelativeToRootView.
                    await ScrollContent.ScrollToAsync(0, YPositionRelativeToRootView(AutocompleteEmployerEntry), animated: false);
                    // Suggestions are shown only if the entry is still focused and
                    // Vm.Question.AnswerDetail has at least one item.
                    AutocompleteEmployerEntry.SuggestionIsVisible = AutocompleteEmployerEntry.IsFocused
                           && Vm.Question?.AnswerDetail != null && Vm.Question.AnswerDetail.Count > 0;
                });
            }
            else if (PeriodIsNotNull)
            {
                // Restores only when both coordinates differ from -1, then resets them so the next
                // focus saves a fresh position. The employer is validated on every unfocus,
                // whether or not a position was restored.
                if (Math.Abs(_savedScrollX - -1d) > SCROLL_EPSILON && Math.Abs(_savedScrollY - -1d) > SCROLL_EPSILON)
                {
                    await ScrollContent.ScrollToAsync(_savedScrollX, _savedScrollY, animated: false);
                    _savedScrollX = -1d;
                    _savedScrollY = -1d;
                }
                Vm.Period.Employer.Validate();
            }
        }

        void HandleOnMaxWidthContainerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // When the container width changes while suggestions are visible, the entry is
            // unfocused and refocused on the main thread. OnAppearing is called again after 500
            // ms.
            if (e.PropertyName.Equals(nameof(MaxWidthContainer.Width)) && AutocompleteEmployerEntry.SuggestionIsVisible)
            {
                MainThread.Invoke(async () =>
                {
                    AutocompleteEmployerEntry.FieldUnfocus();
#pragma warning disable RCS1046 // Asynchronous method name should end with 'Async'.
                    AutocompleteEmployerEntry.FieldFocus();
#pragma warning restore RCS1046 // Asynchronous method name should end with 'Async'.
                    await Task.Delay(500);
#pragma warning disable RCS1046 // Asynchronous method name should end with 'Async'.
                    AutocompleteEmployerEntry.OnAppearing();
#pragma warning restore RCS1046 // Asynchronous method name should end with 'Async'.
                });
            }
        }

        void HandleOnViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // A change of CanHaveFeeCount switches the layout, and a change of Period reloads the
            // validator patterns from the new period.
            if (args.PropertyName == nameof(Vm.CanHaveFeeCount))
            {
                UpdateFeeCountVisibility(Vm.CanHaveFeeCount);
            }
            else if (args.PropertyName == nameof(Vm.Period))
            {
                UpdateValidators();
            }
        }

        async void HandleOnPeriodAdded(object sender, EventArgs args)
        {
            await DisplayNewPeriod();
        }

        async void HandleGoBackButtonPressed(object sender, EventArgs args)
        {
            switch (_backButtonMode)
            {
                case BackButtonMode.CloseSuggestion:
                    AutocompleteEmployerEntry.FieldUnfocus();
                    AutocompleteEmployerEntry.ClearSuggestions();
                    _backButtonMode = BackButtonMode.Normal;
                    break;
                default:
                    // Vm is null-checked here, unlike in the other handlers.
                    if (Vm != null)
                    {
                        await Vm.GoBack();
                    }
                    break;
            }
        }

        /// <summary>
        /// Aims to put the first error near mid-screen. For example, with the first error at 900
        /// and a scroll height of 600, the target is 900 - 300 = 600. With the error at 100 the
        /// target is clamped to 0.
        /// </summary>
        void HandleOnDeclarationValidationFailed(object sender, EventArgs args)
        {
            if (IsAnyErrorLabelVisible())
            {
                // GetFirstErrorLabelYPosition checks the same fields as IsAnyErrorLabelVisible, so
                // it finds a view here and does not return -1.
                var yPositionError = GetFirstErrorLabelYPosition();
                yPositionError -= ScrollContent.Height / 2;
                yPositionError = Math.Max(0, yPositionError);

                if (IsErrorOutOfScreen(yPositionError))
                {
#pragma warning disable RCS1046 // Asynchronous method name should end with 'Async'.
                    // The scroll is started without being awaited, so the handler returns before
                    // the animation ends.
                    ScrollContent.ScrollToAsync(0, yPositionError, animated: true);
#pragma warning restore RCS1046 // Asynchronous method name should end with 'Async'.
                }
            }
        }

        void UpdateValidators()
        {
            if (PeriodIsNotNull)
            {
                WorkTimeHoursValidator.RegexPattern = Vm.Period.WorkTimeHoursRegexPattern;
                FeeCountValidator.RegexPattern = Vm.Period.FeeCountRegexPattern;
                SalaryValidator.RegexPattern = Vm.Period.SalaryRegexPattern;
                EmployerNameValidator.RegexPattern = Vm.Period.EmployerNameRegexPattern;
            }
        }

        /// <summary>
        /// With a fee count, the hours container takes the page background and the WITH_FEE_COUNT
        /// padding and margin. Without it, the container is transparent and uses the plain values.
        /// </summary>
        void UpdateFeeCountVisibility(bool isVisible)
        {
            if (isVisible)
            {
                WorkTimeHoursContainer.BackgroundColor = UIConstants.ENRICHED_ACTUALIZATION_PAGE_BACKGROUND_COLOR;
                WorkTimeHoursContainer.Padding = WORK_TIME_HOURS_WITH_FEE_COUNT_CONTAINER_PADDING;
                WorkTimeHoursContainer.Margin = WORK_TIME_HOURS_WITH_FEE_COUNT_CONTAINER_MARGIN;
            }
            else
            {
                WorkTimeHoursContainer.BackgroundColor = Color.Transparent;
                WorkTimeHoursContainer.Padding = WORK_TIME_HOURS_CONTAINER_PADDING;
                WorkTimeHoursContainer.Margin = WORK_TIME_HOURS_CONTAINER_MARGIN;
            }

            FeeCountContainer.IsVisible = isVisible;
        }

        async Task DisplayNewPeriod()
        {
            // Does nothing unless a new period is both allowed and enabled.
            if (Vm.IsNewPeriodAllowed && Vm.IsNewPeriodEnabled)
            {
                // Slides the form off to the left by the page width in 150 ms and jumps it to the
                // right edge. It scrolls back to the top while the form is off screen, then slides
                // it back to 0 in 150 ms.
                await MaxWidthContainer.Animator().TranslateTo(-Width, 0d, 150);
                await MaxWidthContainer.Animator().TranslateTo(Width, 0d, 0);
                await ScrollContent.ScrollToAsync(0, 0, animated: false);
                await MaxWidthContainer.Animator().TranslateTo(0d, 0d, 150);
            }
        }

        /// <summary>
        /// The input already has half the height subtracted. For example, with ScrollY 1000 and
        /// Height 600, the error counts as off screen if it is above 1300 or at or below 700.
        /// </summary>
        bool IsErrorOutOfScreen(double errorYPosition)
        {
            return errorYPosition > ScrollContent.ScrollY + ScrollContent.Height / 2 ||
                   errorYPosition <= Math.Max(ScrollContent.ScrollY - ScrollContent.Height / 2, 0);
        }

        /// <summary>
        /// Adds the element's Y to the Y of every VisualElement ancestor, giving its offset from
        /// the top visual ancestor. It then subtracts a 15-unit page margin and the navigation bar
        /// height. For example, Y 40 inside a parent at 200 with a bar of 60 gives 240 - 15 - 60 =
        /// 165.
        /// </summary>
        double YPositionRelativeToRootView(VisualElement element)
        {
            const double pageMargin = 15;

            var result = element.Y;
            if (element.Parent is VisualElement parentElement)
            {
                result += parentElement.Y;

                while (parentElement.Parent is VisualElement superElement)
                {
                    result += superElement.Y;
                    parentElement = superElement;
                }
            }

            return result - pageMargin - MyNavigationBar.Height;
        }

        /// <summary>
        /// Checks the fields in a fixed order and returns the offset of the first one with an
        /// error, or -1 if none has one.
        /// </summary>
        double GetFirstErrorLabelYPosition()
        {
            View viewError;
            if (HasError(Vm.Period.ActivityType))
            {
                viewError = ActivityTypeSelector;
            }
            else if (IsInvalid(Vm.Period.Employer))
            {
                viewError = AutocompleteEmployerEntry;
            }
            else if (HasError(Vm.Period.StartDate))
            {
                viewError = StartDatePicker;
            }
            else if (HasError(Vm.Period.EndDate))
            {
                viewError = EndDatePicker;
            }
            else if (IsInvalid(Vm.Period.WorkTimeHours))
            {
                viewError = WorkTimeHoursEntry;
            }
            else if (IsInvalid(Vm.Period.FeeCount))
            {
                viewError = FeeCountEntry;
            }
            else if (IsInvalid(Vm.Period.Salary))
            {
                viewError = SalaryEntry;
            }
            else
            {
                viewError = default;
            }
            return viewError != default ? YPositionRelativeToRootView(viewError) : -1;
        }

        bool IsAnyErrorLabelVisible()
        {
            // The activity type and the dates use HasError alone, while the other fields also
            // require IsValid to be false.
            return HasError(Vm.Period.ActivityType) ||
                   IsInvalid(Vm.Period.Employer) ||
                   HasError(Vm.Period.StartDate) ||
                   HasError(Vm.Period.EndDate) ||
                   IsInvalid(Vm.Period.WorkTimeHours) ||
                   IsInvalid(Vm.Period.FeeCount) ||
                   IsInvalid(Vm.Period.Salary);
        }

        /// <summary>
        /// Requires both a non-blank error message and a false IsValid. A field still carrying an
        /// old message while valid does not count.
        /// </summary>
        bool IsInvalid<T>(IValidableField<T> validableField)
        {
            return HasError(validableField) && !validableField.IsValid;
        }

        /// <summary>
        /// A field counts as showing an error when its ErrorMessage is non-null and not only
        /// whitespace.
        /// </summary>
        bool HasError<T>(IValidableField<T> validableField)
        {
            return !string.IsNullOrWhiteSpace(validableField.ErrorMessage);
        }
    }
}
