/*
 * Drives the edit screen for one preloaded activity. InitWithParams takes the question and the
 * activity, edits a clone, and keeps the given instance as a snapshot for detecting changes.
 * Fields that already hold a value in the original activity are locked, and the user can contest
 * the activity, which resets it to its original values. The contest state decides the status text,
 * the button label and icon, the locked fields and the submit visibility, and
 * UpdateIsContestedStatus recomputes them together. Submitting or toggling the contest writes an
 * activity back into the question's secondary answer list at the item's old position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Statements;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.Autocomplete;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.EnrichedActualization.Popups;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Commons.Components.FieldAutocompletion;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;
using prinevio.Sources.Model.EnrichedActualization;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.PreloadedActivity
{
    /// <summary>
    /// Implements the ViewModel for Preloaded Activity Edition page
    /// </summary>
    public class PreloadedActivityEditionViewModel : PeViewModelBase, IPreloadedActivityEditionViewModel
    {
        /// <summary>
        /// Raised from HandleOnActivityPropertyChanged when the activity reports a change of
        /// validity and is invalid afterwards.
        /// </summary>
        public event EventHandler ActivityValidationFailed;
        /// <summary>
        /// Raised by GoBackCommand instead of navigating; the handler decides whether to call
        /// GoBack.
        /// </summary>
        public event EventHandler GoBackButtonPressed;
        /// <summary>
        /// Raised at the end of UpdateIsContestedStatus, after the derived state has been
        /// recomputed, so handlers read consistent values.
        /// </summary>
        public event EventHandler IsContestedStatusUpdated;

        private readonly IEnrichedActualizationPopupService _popupService;
        private readonly IPreloadedActivityEditionPageTracker _tracker;

        private readonly IActivityPeriodAutocompleteStrategy _autocompleteStrategy;

        /// <summary>
        /// Read once in the constructor from the current declaration's user. It selects the
        /// entertainment-worker labels and enables the fee count and total-hours message.
        /// </summary>
        private readonly bool _isEntertainmentWorker;
        /// <summary>
        /// Snapshot that the working copy is compared with to detect edits. It is replaced after a
        /// contest toggle, so the toggle itself does not count as an unsaved change.
        /// </summary>
        private IPreloadedActivity _savedPreloadedActivity;

        private ICommand _goBackCommand;
        private ICommand _submitCommand;
        private ICommand _updateIsContestedCommand;
        private IPreloadedActivity _preloadedActivity;
        private string _preloadedText;
        private string _contestButtonLabel;
        private string _contestButtonIconSource;
        private bool _isAutocompleteEmployerEntryDisabled;
        private bool _isStartDatePickerDisabled;
        private bool _isEndDatePickerDisabled;
        private bool _isWorkTimeHoursEntryDisabled;
        private bool _isFeeCountEntryDisabled;
        private bool _isSalaryEntryDisabled;
        private bool _isSubmitButtonVisible;
        /// <summary>
        /// BuildContestButtonIconSource returns early while this is true, so no contest icon is set
        /// until the view sets it to false.
        /// </summary>
        private bool _isSmallScreen;

        public PreloadedActivityEditionViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IEnrichedActualizationPopupService popupService,
            IPreloadedActivityEditionPageTracker tracker,
            IActivityPeriodAutocompleteStrategy autocompleteStrategy,
            IEnrichedActualizationModel model)
            : base(
                session,
                navigationService)
        {
            _popupService = popupService;
            _tracker = tracker;
            _autocompleteStrategy = autocompleteStrategy;
            // model.CurrentDeclaration.User must already be set when the view model is built, and
            // the flag is not refreshed afterwards.
            _isEntertainmentWorker = model.CurrentDeclaration.User.IsEntertainmentWorker;
        }

        /// <summary>
        /// Must run before the page binds, because most properties dereference PreloadedActivity or
        /// Question.
        /// </summary>
        public void InitWithParams(PreloadedActivityEditionInitParams initParams)
        {
            Question = initParams.Question;

            // Question is assigned first because the employer list for autocompletion is built
            // from it.
            _autocompleteStrategy.InitializeEmployerList(Question);

            _savedPreloadedActivity = initParams.PreloadedActivity;
            // Edits go to a clone, so the caller's instance stays unchanged until a submit or
            // contest toggle places a new instance in the question. Assigning through the property
            // also hooks the validation handler.
            PreloadedActivity = _savedPreloadedActivity.Clone() as IPreloadedActivity;
            // Computed only once, here, because it needs Activity, which exists only after the
            // line above. It is true only for an entertainment worker on an employed activity.
            CanHaveFeeCount = _isEntertainmentWorker && Activity.ActivityType.Value == MyActivitiesType.EMPLOYED;

            // Set on the field, not the property, so the setter's icon rebuild is not triggered,
            // and the call below leaves the icon unset.
            _isSmallScreen = true;

            // Fills the status text, button label, field locks and submit visibility from the
            // initial contest state.
            UpdateIsContestedStatus();
        }

        //~~~~~~~~~~~~~~~~~~~~
        // Override
        //~~~~~~~~~~~~~~~~~~~~
        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        public override async Task GoBack()
        {
            // Leaves at once when the working copy still equals the snapshot. Otherwise the
            // stop-process popup asks the user, and a false answer keeps them on the page.
            if (_savedPreloadedActivity.Equals(PreloadedActivity) || await _popupService.ShowDetailStopProcessPopup())
            {
                await NavigationService.GoBack(true);
            }
        }

        //~~~~~~~~~~~~~~~~~~~~
        // Private
        //~~~~~~~~~~~~~~~~~~~~

        private string BuildEmployerFieldTitle()
        {
            // Other workers get one generic label. Entertainment workers get a label per activity
            // type, and any type other than self-employed gets the employed label.
            if (!_isEntertainmentWorker)
                return AppResources.EnrichedActualizationMyActivitiesPeriodEmployerLabel;
            else
            {
                if (Activity.ActivityType.Value == MyActivitiesType.SELFEMPLOYED)
                    return AppResources.EnrichedActualizationMyActivitiesISSelfEmployedPeriodEmployerLabel;
                else
                    return AppResources.EnrichedActualizationMyActivitiesISEmployedPeriodEmployerLabel;
            }
        }

        /// <summary>
        /// Same selection as BuildEmployerFieldTitle, applied to the salary field labels.
        /// </summary>
        private string BuildSalaryFieldTitle()
        {
            if (!_isEntertainmentWorker)
                return AppResources.EnrichedActualizationMyActivitiesPeriodSalaryLabel;
            else
            {
                if (Activity.ActivityType.Value == MyActivitiesType.SELFEMPLOYED)
                    return AppResources.EnrichedActualizationMyActivitiesISSelfEmployedPeriodSalaryLabel;
                else
                    return AppResources.EnrichedActualizationMyActivitiesISEmployedPeriodSalaryLabel;
            }
        }

        /// <summary>
        /// Empty for workers who are not entertainment workers; otherwise a message combining work
        /// hours, fee count and their total.
        /// </summary>
        public string BuildTotalWorkTimeHoursMessage()
        {
            if (!_isEntertainmentWorker)
                return string.Empty;
            else
            {
                var workTimeHours = Activity.GetWorkTimeHours();
                var feeCount = Activity.GetFeeCount();
                // Each fee adds 12 hours to the total: 20 work hours with 3 fees give 20 + 3 × 12
                // = 56.
                var totalHours = workTimeHours + (feeCount * 12);

                var workTimeHoursFormatted = ParameterizedStringFormater.Format(
                    AppResources.EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageHoursFormat, workTimeHours);
                var feeCountFormatted = ParameterizedStringFormater.Format(
                    AppResources.EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageFeeCountFormat, feeCount);
                var totalHoursFormatted = ParameterizedStringFormater.Format(
                    AppResources.EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageTotalHoursFormat, totalHours);

                // Each part is formatted with its own resource first; the three pieces then fill
                // the outer format in the order hours, fee count, total.
                return string.Format(
                    AppResources.EnrichedActualizationMyActivitiesISPeriodTotalWorkTimeHoursMessageFormat, workTimeHoursFormatted, feeCountFormatted, totalHoursFormatted);
            }
        }

        private string BuildPreloadedText()
        {
            // A contested activity shows only the contested status and skips the origin and
            // completeness parts below.
            if (IsContested)
                return AppResources.DacPreloadedActivityContestedStatusLabel;

            // IsDeclarationPriorToHiring is nullable, and null is treated like false, selecting
            // the known-by label.
            var text = PreloadedActivity.IsDeclarationPriorToHiring == true
                ? AppResources.DacPreloadedActivityDeclarationPriorToHiringStatusLabel
                : AppResources.DacPreloadedActivityKnownByPEStatusLabel;

            if (!Activity.HasAnyEmptyField())
                text += AppResources.DacPreloadedActivityIncompleteEndLabel;

            return text;
        }

        private string BuildContestButtonLabel()
        {
            // The label names the action the button will perform: uncontest while contested,
            // contest otherwise.
            return IsContested
                ? AppResources.DacPreloadedActivityUncontestButtonLabel
                : AppResources.DacPreloadedActivityContestButtonLabel;
        }

        private void BuildContestButtonIconSource()
        {
            // On small screens the icon keeps whatever value it already had.
            if (IsSmallScreen)
                return;

            ContestButtonIconSource = IsContested
                ? "dac_preloaded_uncontest_icon"
                : "dac_preloaded_contest_icon";
        }

        private void DisabledFields()
        {
            // A contested activity locks every field, because its values have just been reset to
            // the original ones.
            if (IsContested)
            {
                IsAutocompleteEmployerEntryDisabled = IsStartDatePickerDisabled = IsEndDatePickerDisabled = 
                    IsWorkTimeHoursEntryDisabled = IsFeeCountEntryDisabled = IsSalaryEntryDisabled = true;
            }
            else
            {
                // Otherwise a field is locked only when the original activity already has a value
                // for it, with whitespace counting as empty. The user can therefore fill missing
                // fields but cannot change preloaded ones.
                IsAutocompleteEmployerEntryDisabled = !string.IsNullOrWhiteSpace(OriginalActivity.Employer.Value);
                IsStartDatePickerDisabled = OriginalActivity.IsStartDateDefined;
                IsEndDatePickerDisabled = OriginalActivity.IsEndDateDefined;
                IsWorkTimeHoursEntryDisabled = !string.IsNullOrWhiteSpace(OriginalActivity.WorkTimeHours.Value);
                IsFeeCountEntryDisabled = !string.IsNullOrWhiteSpace(OriginalActivity.FeeCount.Value);
                IsSalaryEntryDisabled = !string.IsNullOrWhiteSpace(OriginalActivity.Salary.Value);
            }
        }

        //~~~~~~~~~~~~~~~~~~~~
        // Private
        //~~~~~~~~~~~~~~~~~~~~
        private void HandleOnActivityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of IsValid is considered, and the event fires only when the activity
            // is invalid afterwards, not on every field edit.
            if (e.PropertyName == FormModelBase.PROPERTY_NAME_IS_VALID && !Activity.IsValid)
            {
                ActivityValidationFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void UpdateIsContestedPreloadedActivity()
        {
            // Flips the flag without asking; the confirmation happens earlier, in
            // UpdateIsContestedCommand.
            IsContested = !IsContested;
            if (IsContested)
            {
                // Contesting discards the user's edits by copying the original values back into
                // the working activity.
                Activity.CopyFrom(OriginalActivity);
            }

            // The clone becomes both the new snapshot and the instance stored in the question.
            // Later edits to the working copy therefore stay out of the question, and GoBack sees
            // no pending change.
            var newPreloadedActivity = (IPreloadedActivity)PreloadedActivity.Clone();
            _savedPreloadedActivity = newPreloadedActivity;
            // Update preloaded activity in model
            var itemIndex = Question.SecondaryAnswerDetail.FindIndex(item => item.Id == PreloadedActivity.Id);
            if (itemIndex >= 0)
            {
                Question.SecondaryAnswerDetail.RemoveAt(itemIndex);
                Question.SecondaryAnswerDetail.Insert(itemIndex, newPreloadedActivity);
            }
        }
        private void UpdateIsContestedStatus()
        {
            PreloadedText = BuildPreloadedText();
            ContestButtonLabel = BuildContestButtonLabel();

            // Submit appears only for an activity that is neither contested nor complete.
            IsSubmitButtonVisible = (!IsContested && !IsComplete);

            // The icon and field locks are updated after the text and label, and the event is
            // raised last so handlers see the updated values.
            BuildContestButtonIconSource();
            DisabledFields();
            IsContestedStatusUpdated?.Invoke(this, EventArgs.Empty);
        }

        #region Properties

        #region Data

        /// <summary>
        /// Both the original and the working activity are read from the current PreloadedActivity,
        /// so they follow any replacement of it.
        /// </summary>
        public IActivityPeriodAnswerDetail OriginalActivity => PreloadedActivity.OriginalActivity;

        public IActivityPeriodAnswerDetail Activity => PreloadedActivity.Activity;

        public bool IsComplete => PreloadedActivity.IsComplete;

        public bool CanHaveFeeCount { get; private set; }

        public IMyActivitiesStatement Question { get; private set; }

        public string EmployerFieldTitle => BuildEmployerFieldTitle();

        public string SalaryFieldTitle => BuildSalaryFieldTitle();

        public string TotalWorkTimeHoursMessage => BuildTotalWorkTimeHoursMessage();

        /// <summary>
        /// Each search text is passed straight to the autocomplete strategy, which uses the
        /// employer list built in InitWithParams.
        /// </summary>
        public SuggestionProviderDelegate FindSuggestions => (searchText) => _autocompleteStrategy.GetEmployerSuggestions(searchText);

        /// <summary>
        /// Any type value other than EMPLOYED gets the self-employed label.
        /// </summary>
        public string ActivityTypeLabel => 
            PreloadedActivity.Activity.ActivityType.Value == MyActivitiesType.EMPLOYED
            ? AppResources.DacPreloadedActivityEditionEmployedLabel
            : AppResources.DacPreloadedActivityEditionSelfEmployedLabel;

        /// <summary>
        /// default(DateTime) marks a missing contract start date and gives an empty string.
        /// </summary>
        public string StartingDateContractLabel =>
            PreloadedActivity.StartingDateContract == default(DateTime)
            ? string.Empty
            : string.Format(AppResources.DacPreloadedActivityStartingDateContractLabel, PreloadedActivity.StartingDateContract);

        /// <summary>
        /// Same date handling, but the format string is first passed through
        /// FormatKeyForAccessible.
        /// </summary>
        public string StartingDateContractAccessibilityLabel =>
            PreloadedActivity.StartingDateContract == default(DateTime)
            ? string.Empty
            : string.Format(AppResources.DacPreloadedActivityStartingDateContractLabel.FormatKeyForAccessible(),
            PreloadedActivity.StartingDateContract);

        public string SalaryFieldPlaceholder => 
            _isEntertainmentWorker 
            ? AppResources.EnrichedActualizationMyActivitiesISPeriodSalaryHintText
            : AppResources.EnrichedActualizationMyActivitiesPeriodSalaryHintText;

        public string SalaryFieldAccessiblePlaceholder =>
            _isEntertainmentWorker
            ? AppResources.EnrichedActualizationMyActivitiesISPeriodSalaryHintTextAccessible
            : AppResources.EnrichedActualizationMyActivitiesPeriodSalaryHintTextAccessible;

        /// <summary>
        /// Replacing the activity moves the PropertyChanged subscription from the old instance to
        /// the new one. The validation handler is therefore never attached twice or left on a
        /// discarded copy.
        /// </summary>
        public IPreloadedActivity PreloadedActivity
        {
            get => _preloadedActivity;
            private set
            {
                if (_preloadedActivity != value)
                {
                    if (_preloadedActivity != null)
                    {
                        // Remove PropertyChanged Event Handlers at the end of the Question that include field with validation needed
                        _preloadedActivity.PropertyChanged -= HandleOnActivityPropertyChanged;
                    }

                    _preloadedActivity = value;

                    if (_preloadedActivity != null)
                    {
                        // Add PropertyChanged Event Handlers at the end of the Question that include field with validation needed
                        _preloadedActivity.PropertyChanged += HandleOnActivityPropertyChanged;
                    }
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// There is no backing field because the flag lives on PreloadedActivity, so the clones
        /// written into the question carry it too.
        /// </summary>
        public bool IsContested
        {
            get => PreloadedActivity.IsContested;
            set
            {
                // Setting the same value raises no notification.
                if (value != PreloadedActivity.IsContested)
                {
                    PreloadedActivity.IsContested = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// These setters raise PropertyChanged only when the value differs, so repeated
        /// UpdateIsContestedStatus calls do not notify bindings whose values are unchanged.
        /// </summary>
        public string PreloadedText
        {
            get
            {
                return _preloadedText;
            }
            private set
            {
                if (_preloadedText != value)
                {
                    _preloadedText = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string ContestButtonLabel
        {
            get
            {
                return _contestButtonLabel;
            }
            private set
            {
                if (_contestButtonLabel != value)
                {
                    _contestButtonLabel = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string ContestButtonIconSource
        {
            get
            {
                return _contestButtonIconSource;
            }
            private set
            {
                if (_contestButtonIconSource != value)
                {
                    _contestButtonIconSource = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsAutocompleteEmployerEntryDisabled
        {
            get
            {
                return _isAutocompleteEmployerEntryDisabled;
            }
            private set
            {
                if (_isAutocompleteEmployerEntryDisabled != value)
                {
                    _isAutocompleteEmployerEntryDisabled = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsStartDatePickerDisabled
        {
            get
            {
                return _isStartDatePickerDisabled;
            }
            private set
            {
                if (_isStartDatePickerDisabled != value)
                {
                    _isStartDatePickerDisabled = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsEndDatePickerDisabled
        {
            get
            {
                return _isEndDatePickerDisabled;
            }
            private set
            {
                if (_isEndDatePickerDisabled != value)
                {
                    _isEndDatePickerDisabled = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsWorkTimeHoursEntryDisabled
        {
            get
            {
                return _isWorkTimeHoursEntryDisabled;
            }
            private set
            {
                if (_isWorkTimeHoursEntryDisabled != value)
                {
                    _isWorkTimeHoursEntryDisabled = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsFeeCountEntryDisabled
        {
            get
            {
                return _isFeeCountEntryDisabled;
            }
            private set
            {
                if (_isFeeCountEntryDisabled != value)
                {
                    _isFeeCountEntryDisabled = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsSalaryEntryDisabled
        {
            get
            {
                return _isSalaryEntryDisabled;
            }
            private set
            {
                if (_isSalaryEntryDisabled != value)
                {
                    _isSalaryEntryDisabled = value;
                    RaisePropertyChanged();
                }
            }
        }

        public bool IsSubmitButtonVisible
        {
            get => _isSubmitButtonVisible;
            private set
            {
                if (_isSubmitButtonVisible != value)
                {
                    _isSubmitButtonVisible = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Set by the view; a change rebuilds the contest icon, but this property raises no change
        /// notification of its own.
        /// </summary>
        public bool IsSmallScreen
        {
            get
            {
                return _isSmallScreen;
            }
            set
            {
                if (_isSmallScreen != value)
                {
                    _isSmallScreen = value;
                    BuildContestButtonIconSource();
                }
            }
        }

        #endregion


        #region Commands

        public override ICommand GoBackCommand
        {
            get
            {
                if (_goBackCommand == null)
                {
                    // Only raises GoBackButtonPressed; navigation, including the unsaved-change
                    // check in GoBack, is left to the handler.
                    _goBackCommand = new ExclusiveCommand(() => {
                        GoBackButtonPressed?.Invoke(this, EventArgs.Empty);
                    }, "default");
                }
                return _goBackCommand;
            }
        }

        public ICommand SubmitCommand
        {
            get
            {
                if (_submitCommand == null)
                {
                    _submitCommand = new ExclusiveCommand(async () => {
                        // Validation runs first so IsValid reflects the current values. An invalid
                        // activity keeps the user on the page, and the IsValid change can raise
                        // ActivityValidationFailed.
                        Activity.Validate();

                        if (Activity.IsValid)
                        {
                            // An unchanged activity skips tracking and write-back but still
                            // navigates away.
                            if (!_savedPreloadedActivity.Equals(PreloadedActivity))
                            {
                                _tracker.CompleteClicked(this);
                                // The item is found by Equals against the snapshot, which after a
                                // contest toggle is the same clone stored in the question. The
                                // edited instance takes its place at the same index, and nothing
                                // is written when no item matches.
                                var itemIndex = Question.SecondaryAnswerDetail.FindIndex(item => item.Equals(_savedPreloadedActivity));
                                if (itemIndex >= 0)
                                {
                                    Question.SecondaryAnswerDetail.RemoveAt(itemIndex);
                                    Question.SecondaryAnswerDetail.Insert(itemIndex, PreloadedActivity);
                                }
                            }
                            await NavigationService.GoBack(true);
                        }
                    }, "default");
                }
                return _submitCommand;
            }
        }

        public ICommand UpdateIsContestedCommand
        {
            get
            {
                if (_updateIsContestedCommand == null)
                {
                    _updateIsContestedCommand = new ExclusiveCommand(async () => {

                        // Leaving the contested state needs no confirmation. Entering it shows the
                        // contestation popup, with a null prior-to-hiring flag passed as false.
                        var shouldContinue = IsContested;

                        if (!shouldContinue)
                        {
                            shouldContinue = await _popupService.ShowPreloadedActivityContestationPopup(PreloadedActivity.IsDeclarationPriorToHiring.GetValueOrDefault());
                        }

                        if (shouldContinue)
                        {
                            // The toggle and write-back run before tracking, so the tracker sees
                            // the new state.
                            UpdateIsContestedPreloadedActivity();
                            _tracker.ContestButtonClicked(this);
                            // A contested or complete activity closes the page. Otherwise the page
                            // stays open, and its status text, button, locks and submit visibility
                            // are recomputed for the uncontested state.
                            if (IsContested || IsComplete)
                            {
                                await NavigationService.GoBack(true);
                            }
                            else
                            {
                                UpdateIsContestedStatus();
                            }
                        }
                    }, "default");
                }
                return _updateIsContestedCommand;
            }
        }

        #endregion

        #endregion
    }
}
