/*
 * Code-behind for a form page that edits a worked period, driving a view model resolved at
 * construction. The constructor subscribes to focus events, view-model events and layout/scroll
 * events, and RemoveListenersOnDispose removes them. Leaving a field validates the matching
 * property of Vm.Declaration. The employer autocomplete field gets extra handling: the page
 * scrolls to it on focus and restores the earlier scroll position on unfocus, and while its
 * suggestions are shown the back button closes them instead of navigating. On a validation failure
 * the page scrolls to the first field showing an error, and adding a period plays a slide
 * animation.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using NormeZo.DI;
using NormeZo.UIComponents.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateManageISWorkedPeriodPage : SeldeTo.Core.Component.Navigation.Page.PeContentPage {

        /// <summary>
        /// Set to CloseSuggestion while employer suggestions are visible so that
        /// HandleGoBackButtonPressed closes them rather than calling Vm.GoBack.
        /// </summary>
        private BackButtonMode _backButtonMode;
        /// <summary>
        /// -1 in both coordinates means no position is saved. ManageEmployerField stores the scroll
        /// position on the first employer focus and restores and resets it on unfocus.
        /// </summary>
        private double _savedScrollX = -1;
        private double _savedScrollY = -1;

        public StatusUpdateManageISWorkedPeriodPage(StatusUpdateManageISWorkedPeriodPageInitParams initParams) : base(DependencyResolver.Current.Resolve<StatusUpdateManageISWorkedPeriodViewModel>()) {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            // The view model is given its parameters before any handler is attached, so no handler
            // fires during initialisation.
            Vm.InitWithParams(initParams);

            StartDatePicker.Unfocused += HandleOnUnfocusedStartDate;
            EndDatePicker.Unfocused += HandleOnUnfocusedEndDate;
            SalaryEntry.Unfocused += HandleOnUnfocusedSalary;
            WorkTimeHoursEntry.Unfocused += HandleOnUnfocusedWorkTimeHours;
            CachetCountEntry.Unfocused += HandleOnUnfocusedCachetCount;
            Vm.PeriodAdded += HandleOnPeriodAdded;
            Vm.GoBackButtonPressed += HandleGoBackButtonPressed;
            Vm.DeclarationValidationFailed += HandleOnDeclarationValidationFailed;
            // One handler serves both events; it reads e.IsFocused to tell focus from unfocus.
            AutocompleteEmployerEntry.Focused += HandleOnFocusAndUnfocusedEmployer;
            AutocompleteEmployerEntry.Unfocused += HandleOnFocusAndUnfocusedEmployer;

            AutocompleteEmployerEntry.SuggestionsVisibilityChanged += HandleSuggestionsVisibilityChanged;
            AutocompleteEmployerEntry.SearchTextChanged += HandleEmployerEntryTextChanged;

            FormContainer.PropertyChanged += HandleOnFormContainerPropertyChanged;

            ScrollContent.Scrolled += OffsetScrollEventHandler;
        }

        protected override void OnAppearing() {
            base.OnAppearing();
            AutocompleteEmployerEntry.OnAppearing();
        }

        /// <summary>
        /// Runs only when the form's Width changes while suggestions are showing. On the main
        /// thread it unfocuses and refocuses the employer field, then calls OnAppearing again after
        /// 500 ms.
        /// </summary>
        private void HandleOnFormContainerPropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals("Width")) {
                if (AutocompleteEmployerEntry.SuggestionIsVisible) {
                    Device.BeginInvokeOnMainThread(async () => {
                        AutocompleteEmployerEntry.FieldUnfocus();
                        AutocompleteEmployerEntry.FieldFocus();
                        await Task.Delay(500);
                        AutocompleteEmployerEntry.OnAppearing();
                    });
                }
            }
        }

        /// <summary>
        /// Mirrors the constructor's subscriptions. The autocomplete field is told it is
        /// disappearing before being disposed, and the Vm handlers are removed only when Vm is not
        /// null.
        /// </summary>
        public override void RemoveListenersOnDispose() {
            StartDatePicker.Unfocused -= HandleOnUnfocusedStartDate;
            EndDatePicker.Unfocused -= HandleOnUnfocusedEndDate;
            SalaryEntry.Unfocused -= HandleOnUnfocusedSalary;
            WorkTimeHoursEntry.Unfocused -= HandleOnUnfocusedWorkTimeHours;
            CachetCountEntry.Unfocused -= HandleOnUnfocusedCachetCount;
            AutocompleteEmployerEntry.Unfocused -= HandleOnFocusAndUnfocusedEmployer;
            AutocompleteEmployerEntry.Focused -= HandleOnFocusAndUnfocusedEmployer;
            AutocompleteEmployerEntry.SuggestionsVisibilityChanged -= HandleSuggestionsVisibilityChanged;
            AutocompleteEmployerEntry.SearchTextChanged -= HandleEmployerEntryTextChanged;
            AutocompleteEmployerEntry.OnDisappearing();
            AutocompleteEmployerEntry.Dispose();
            FormContainer.PropertyChanged -= HandleOnFormContainerPropertyChanged;
            if (Vm != null) {
                Vm.PeriodAdded -= HandleOnPeriodAdded;
                Vm.GoBackButtonPressed -= HandleGoBackButtonPressed;
                Vm.DeclarationValidationFailed -= HandleOnDeclarationValidationFailed;
            }
            ScrollContent.Scrolled -= OffsetScrollEventHandler;
            base.RemoveListenersOnDispose();
        }

        /// <summary>
        /// Scroll handler supplied by the snackbar offset helper for the Footer view.
        /// </summary>
        private EventHandler<ScrolledEventArgs> OffsetScrollEventHandler => Services.Snackbars.SnackbarOffsetHelper.GetOffsetScrollEventHandlerForFooter(Footer);

        public StatusUpdateManageISWorkedPeriodViewModel Vm => Vm<StatusUpdateManageISWorkedPeriodViewModel>();

        /// <summary>
        /// async void adapter, because the view-model event takes a parameterless void handler.
        /// </summary>
        private async void HandleOnPeriodAdded() {
            await HandleOnPeriodAddedAsync();
        }

        /// <summary>
        /// Runs only when a new period is both allowed and enabled. The content slides out left by
        /// the page width over 150 ms, jumps to the right edge with no animation, scrolls to the
        /// top, then slides back to 0 over 150 ms. For a width of 400, TranslationX goes 0 → -400 →
        /// 400 → 0.
        /// </summary>
        private async Task HandleOnPeriodAddedAsync() {
            if (Vm.IsNewPeriodAllowed && Vm.IsNewPeriodEnabled) {
                await ContentLayout.Animator().TranslateTo(-Width, 0, 150);
                await ContentLayout.Animator().TranslateTo(Width, 0, 0);
                await ScrollContent.ScrollToAsync(0, 0, false);
                await ContentLayout.Animator().TranslateTo(0, 0, 150);
            }
        }

        private async void HandleEmployerEntryTextChanged() {
            await HandleEmployerEntryTextChangedAsync();
        }

        /// <summary>
        /// Acts only when a declaration exists and its employer value is non-empty, and reuses the
        /// focus/unfocus logic with the field's current focus state.
        /// </summary>
        private async Task HandleEmployerEntryTextChangedAsync() {
            if (DeclarationIsNotNull && !string.IsNullOrEmpty(Vm.Declaration.Employer.Value)) {
                await ManageEmployerField(AutocompleteEmployerEntry.IsFocused);
            }
        }

        private void HandleGoBackButtonPressed() {
            // The first back press while suggestions are open only unfocuses the field and clears
            // the suggestions, then returns to Normal so the next press navigates back.
            switch (_backButtonMode) {
                case BackButtonMode.CloseSuggestion:
                    AutocompleteEmployerEntry.FieldUnfocus();
                    AutocompleteEmployerEntry.ClearSuggestions();
                    _backButtonMode = BackButtonMode.Normal;
                    break;
                default:
                    Vm?.GoBack();
                    break;
            }
        }

        /// <summary>
        /// Scrolling is locked while suggestions are visible. On hide, the mode returns to Normal
        /// only after 150 ms on a background task, so for that window a back press still takes the
        /// CloseSuggestion path.
        /// </summary>
        private void HandleSuggestionsVisibilityChanged(bool isVisible) {
            ScrollContent.LockScroll = isVisible;
            if (isVisible) {
                _backButtonMode = BackButtonMode.CloseSuggestion;
            } else {
                Task.Run(async () => {
                    await Task.Delay(150);
                    _backButtonMode = BackButtonMode.Normal;
                });
            }
        }

        /// <summary>
        /// Each unfocus handler validates only its own field, and does nothing while Vm or its
        /// Declaration is null.
        /// </summary>
        private void HandleOnUnfocusedStartDate(object sender, FocusEventArgs e) {
            if (DeclarationIsNotNull) {
                Vm.Declaration.StartDate.Validate();
            }
        }

        private void HandleOnUnfocusedEndDate(object sender, FocusEventArgs e) {
            if (DeclarationIsNotNull) {
                Vm.Declaration.EndDate.Validate();
            }
        }

        private void HandleOnUnfocusedSalary(object sender, FocusEventArgs e) {
            if (DeclarationIsNotNull) {
                Vm.Declaration.Salary.Validate();
            }
        }

        private void HandleOnUnfocusedWorkTimeHours(object sender, FocusEventArgs e) {
            if (DeclarationIsNotNull) {
                Vm.Declaration.WorkTimeHours.Validate();
            }
        }

        private async void HandleOnFocusAndUnfocusedEmployer(object sender, FocusEventArgs e) {
            await ManageEmployerField(e.IsFocused);
        }

        /// <summary>
        /// On focus, the work runs on the main thread. The scroll position is saved only if none is
        /// saved yet, so repeated focus events keep the first one. The view then scrolls the entry
        /// to near the top, and suggestions are shown only if the field is still focused and
        /// Vm.NbItems &gt; 0. On unfocus with a declaration, the saved position is restored and
        /// cleared before the employer value is validated.
        /// </summary>
        private async Task ManageEmployerField(bool isFocused) {
            if (isFocused) {
                await MainThread.InvokeAsync(async () => {
                    if (_savedScrollX == -1 && _savedScrollY == -1) {
                        _savedScrollX = ScrollContent.ScrollX;
                        _savedScrollY = ScrollContent.ScrollY;
                    }

                    await ScrollContent.ScrollToAsync(0, YPositionRelativeToRootView(AutocompleteEmployerEntry), false);
                    AutocompleteEmployerEntry.SuggestionIsVisible = AutocompleteEmployerEntry.IsFocused && Vm.NbItems > 0;
                });
            } else {
                if (DeclarationIsNotNull) {
                    if (_savedScrollX != -1 && _savedScrollY != -1) {
                        await ScrollContent.ScrollToAsync(_savedScrollX, _savedScrollY, false);
                        _savedScrollX = -1;
                        _savedScrollY = -1;
                    }

                    Vm.Declaration.Employer.Validate();
                }
            }
        }

        private void HandleOnUnfocusedCachetCount(object sender, FocusEventArgs e) {
            if (DeclarationIsNotNull) {
                Vm.Declaration.CachetCount.Validate();
            }
        }

        /// <summary>
        /// Guards every handler that touches Vm.Declaration.
        /// </summary>
        private bool DeclarationIsNotNull => Vm?.Declaration != null;

        /// <summary>
        /// Aims to centre the first error by subtracting half the viewport height, clamped at 0.
        /// With Height 600 and the error at Y 1000 the target is 700; from ScrollY 0, 700 &gt; 300,
        /// so the view scrolls to 700 with animation. The scroll is not awaited.
        /// </summary>
        private void HandleOnDeclarationValidationFailed() {
            if (IsAnyErrorLabelVisible()) {
                double errorYPosition = GetFirstErrorLabelYPosition();
                errorYPosition -= ScrollContent.Height / 2;
                errorYPosition = Math.Max(0, errorYPosition);
                if (IsErrorOutOfScreen(errorYPosition)) {
                    ScrollContent.ScrollToAsync(0, errorYPosition, true);
                }
            }
        }

        /// <summary>
        /// True when the target lies more than half a viewport below the current ScrollY, or at or
        /// above ScrollY minus half a viewport (floored at 0). When ScrollY is 0, a target of 0
        /// counts as out of screen.
        /// </summary>
        private bool IsErrorOutOfScreen(double errorYPosition) {
            return errorYPosition > ScrollContent.ScrollY + ScrollContent.Height / 2 ||
                   errorYPosition <= Math.Max(ScrollContent.ScrollY - ScrollContent.Height / 2, 0);
        }

        /// <summary>
        /// Sums the element's Y with the Y of each ancestor while the ancestor is a View, stopping
        /// at the first non-View parent, then subtracts a 15-unit margin. An entry at Y 40 inside a
        /// layout at Y 200 inside a scroll content at Y 0 yields 225.
        /// </summary>
        private double YPositionRelativeToRootView(VisualElement element) {
            double extra = 15;
            double yPosition = element.Y;
            var parentElement = (View)element.Parent;
            while (parentElement != null) {
                yPosition += parentElement.Y;
                if (parentElement.Parent is View view) {
                    parentElement = view;
                    continue;
                }
                parentElement = null;
            }
            return yPosition - extra;
        }

        /// <summary>
        /// Checks fields in a fixed priority order and returns the position of the first match.
        /// Start and end dates qualify on a non-empty message alone; the other fields also need
        /// IsValid to be false. Returns -1 when none match, but the caller first checks
        /// IsAnyErrorLabelVisible, which uses the same conditions.
        /// </summary>
        private double GetFirstErrorLabelYPosition() {
            View uiElement = null;
            if (!string.IsNullOrEmpty(Vm.CurrentDeclaration.Employer.ErrorMessage)
                && !Vm.CurrentDeclaration.Employer.IsValid) {
                uiElement = AutocompleteEmployerEntry;
            }

            else if (!string.IsNullOrEmpty(Vm.CurrentDeclaration.StartDate.ErrorMessage)) {
                uiElement = StartDatePicker;
            }

            else if (!string.IsNullOrEmpty(Vm.CurrentDeclaration.EndDate.ErrorMessage)) {
                uiElement = EndDatePicker;
            }

            else if (!string.IsNullOrEmpty(Vm.CurrentDeclaration.WorkTimeHours.ErrorMessage)
                     && !Vm.CurrentDeclaration.WorkTimeHours.IsValid) {
                uiElement = WorkTimeHoursEntry;
            }

            else if (!string.IsNullOrEmpty(Vm.CurrentDeclaration.CachetCount.ErrorMessage)
                     && !Vm.CurrentDeclaration.CachetCount.IsValid) {
                uiElement = CachetCountEntry;
            }

            else if (!string.IsNullOrEmpty(Vm.CurrentDeclaration.Salary.ErrorMessage)
                     && !Vm.CurrentDeclaration.Salary.IsValid) {
                uiElement = SalaryEntry;
            } else {
                return -1;
            }

            return YPositionRelativeToRootView(uiElement);
        }

        /// <summary>
        /// Same per-field conditions as GetFirstErrorLabelYPosition. Since &amp;&amp; binds tighter
        /// than ||, each field's message and IsValid checks form one group.
        /// </summary>
        private bool IsAnyErrorLabelVisible() {
            return !string.IsNullOrEmpty(Vm.CurrentDeclaration.Employer.ErrorMessage)
                   && !Vm.CurrentDeclaration.Employer.IsValid
                   || !string.IsNullOrEmpty(Vm.CurrentDeclaration.StartDate.ErrorMessage)
                   || !string.IsNullOrEmpty(Vm.CurrentDeclaration.EndDate.ErrorMessage)
                   || !string.IsNullOrEmpty(Vm.CurrentDeclaration.WorkTimeHours.ErrorMessage)
                   && !Vm.CurrentDeclaration.WorkTimeHours.IsValid
                   || !string.IsNullOrEmpty(Vm.CurrentDeclaration.CachetCount.ErrorMessage)
                   && !Vm.CurrentDeclaration.CachetCount.IsValid
                   || !string.IsNullOrEmpty(Vm.CurrentDeclaration.Salary.ErrorMessage)
                   && !Vm.CurrentDeclaration.Salary.IsValid;
        }
    }
}
