/*
 * Backs the date-selection step of an absence declaration. It loads start and end dates from the
 * AbsenceStatusChangeEvent held by the shared status change and exposes them as validable fields.
 * It also counts the days the chosen range uses against an allowance of 35 days minus the days
 * already taken. Error-message changes on the fields are relayed as view-model property changes,
 * and UpdateAbsenceDaysLeft refreshes the counts and the warning. If the range overdraws the
 * allowance, validating first asks for confirmation, unless the advice popup was already shown
 * since the page last appeared.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Res;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusChange.Declaration;
using prinevio.Sources.Services.Navigation;
using NormeZo.Dialogs;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;
using Plugin.Media.Abstractions;
using SeldeTo.GED.Abstractions;
using NormeZo.Utils.Extensions;
using Xamarin.Forms;
using prinevio.Sources.Model.StatusChange;
using NormeZo.Commons.Services;
using prinevio.Sources.Utils;
using NormeZo.Time;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Declaration
{
    /// <summary>
    /// View Model for date selection when declaring an absence
    /// </summary>
    public class StatusChangeAbsenceDeclarationViewModel : StatusChangeDeclarationDetailViewModelBase
    {

        #region local data
        private ExclusiveCommand _showNoMoreAbsenceDaysLeftAdviceCommand;
        private ExclusiveCommand _validateDeclarationCommand;

        private readonly IDialogManager _dialogManager;

        private ValidableField<DateTime> _startDate;
        private ValidableField<DateTime> _endDate;

        private readonly StatusChangeAbsenceDeclarationPageTracker _tracker;

        /// <summary>
        /// Set when the advice popup is opened and cleared in OnDisappearing; while set, validation
        /// skips the confirmation dialog.
        /// </summary>
        private bool _isWarningPopupShowed;

        #endregion local data

        #region extanded-constructor

        public StatusChangeAbsenceDeclarationViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IDialogManager dialogManager,
            StatusChangeAbsenceDeclarationPageTracker tracker) : base(session: session, navigationService: navigationService)
        {
            _dialogManager = dialogManager;
            _tracker = tracker;
        }

        #endregion extanded-constructor

        #region Helpers
        protected override void InitField()
        {
            base.InitField();
            // Precondition: StatusChange.Declaration must be an AbsenceStatusChangeEvent,
            // otherwise this cast throws InvalidCastException.
            StartDate = ((AbsenceStatusChangeEvent)StatusChange.Declaration).StartDate;
            EndDate = ((AbsenceStatusChangeEvent)StatusChange.Declaration).EndDate;
        }

        public override void OnChildAppearing()
        {
            base.OnChildAppearing();
            _tracker.PageLaunched(this);
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            _isWarningPopupShowed = false;
        }

        protected override void ClearEvents()
        {
            base.ClearEvents();

            // Null checks are needed because the fields may not have been assigned yet when events
            // are cleared.
            if (StartDate != null)
            {
                StartDate.PropertyChanged -= HandleStartDateValidation;
            }
            if (EndDate != null)
            {
                EndDate.PropertyChanged -= HandleEndDateValidation;
            }
        }
        #endregion Helpers

        #region ACCESSORS

        #region Properties
        public ValidableField<DateTime> StartDate
        {
            get => _startDate;
            set
            {
                // The handler is attached to the new field so that its ErrorMessage changes reach
                // the bound error-message properties.
                _startDate = value;
                if (StartDate != null)
                {
                    StartDate.PropertyChanged += HandleStartDateValidation;
                }
                RaisePropertyChanged(() => StartDate);
            }
        }

        public ValidableField<DateTime> EndDate
        {
            get => _endDate;
            set
            {
                _endDate = value;
                if (EndDate != null)
                {
                    EndDate.PropertyChanged += HandleEndDateValidation;
                }
                RaisePropertyChanged(() => EndDate);
            }
        }
        public ExclusiveCommand ValidateDeclarationCommand => _validateDeclarationCommand
                ?? (_validateDeclarationCommand = new ExclusiveCommand(async () =>
                {
                    // With the days overdrawn and no advice seen yet, the user must confirm in a
                    // dialog. Otherwise the continue click is tracked and validation runs
                    // directly.
                    if (!_isWarningPopupShowed && IsNoMoreDaysLeftWarwingVisible)
                    {
                        await ShowWarningPopupBeforeValidate();
                    }
                    else
                    {
                        _tracker.ContinueClicked(this);
                        await ValidateAndGoToSummary();
                    }
                }));

        private async Task ShowWarningPopupBeforeValidate()
        {
            var confirmed = await _dialogManager.ShowMessageAsync(
                       AppResources.StatusChangeAbsenceNoMoreDaysLeftWarningPopupMessage,
                       AppResources.StatusChangeAbsenceNoMoreDaysLeftWarningPopupTitle,
                       AppResources.StatusChangeAbsenceNoMoreDaysLeftWarningPopupOkButton,
                       AppResources.StatusChangeAbsenceNoMoreDaysLeftWarningPopupCancelButton);
            // Cancelling the dialog leaves the user on this page and does not set
            // _isWarningPopupShowed, so the next tap asks again.
            if (confirmed)
            {
                await ValidateAndGoToSummary();
            }
        }
        #endregion Properties

        #region Events
        public virtual void HandleStartDateValidation(object sender, PropertyChangedEventArgs e)
        {
            // Only ErrorMessage changes are forwarded; other field property changes are ignored
            // here.
            if (e.PropertyName == nameof(ValidableField<DateTime>.ErrorMessage))
            {
                this.RaisePropertyChanged(() => StartDateErrorMessage);
            }
        }

        public virtual void HandleEndDateValidation(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ValidableField<DateTime>.ErrorMessage))
            {
                this.RaisePropertyChanged(() => EndDateErrorMessage);
            }
        }
        #endregion Events

        #region accesors
        /// <summary>
        /// A null field yields an empty message so bindings never receive null.
        /// </summary>
        public string StartDateErrorMessage => StartDate == null ? string.Empty : StartDate.ErrorMessage;

        public string EndDateErrorMessage => EndDate == null ? string.Empty : EndDate.ErrorMessage;

        #endregion accesors

        #endregion ACCESSORS

        #region PUBLIC HELPERS
        #region OVERRIDES
        /// <summary>
        /// This screen is step 2 of the flow shown in the header progress bar.
        /// </summary>
        public override int CurrentStep => 2;

        public override string Title => StatusChange.PageTitle;
        #endregion OVERRIDES

        #region Absence Display
        public string AbsenceDaysLeftText => ParameterizedStringFormater.Format(AppResources.StatusChangeAbsenceDaysAutorizedLabel, AbsenceDaysAuthorized.ToString()); 
        
        public string AbsenceDaysLeftImpactText
        {
            get
            {
                var absenceDaysLeft = AbsenceDaysLeft;
                // Zero, positive and negative balances each get their own label; a negative
                // balance is shown as its absolute value, so -2 reads as 2 days over.
                if (absenceDaysLeft == 0)
                {
                    return AppResources.StatusChangeAbsenceDaysLeftEqualZeroLabel;
                }

                if (absenceDaysLeft > 0)
                {
                    return ParameterizedStringFormater.Format(AppResources.StatusChangeAbsenceDaysLeftGreaterThanZeroLabel, absenceDaysLeft.ToString());
                }

                return ParameterizedStringFormater.Format(AppResources.StatusChangeAbsenceDaysLeffThanZeroLabel, Math.Abs(absenceDaysLeft).ToString());
            }
        }

        public int AbsenceDaysLeft => AbsenceDaysAuthorized - AbsenceDaysTaken;

        /// <summary>
        /// The cast truncates toward zero: with 33.5 days already taken, 35 - 33.5 = 1.5 gives 1
        /// authorized day.
        /// </summary>
        public int AbsenceDaysAuthorized => (int)(35d - StatusChange.NbDayAbsenceAlreadyTaken);

        /// <summary>
        /// The range counts both ends: from the 1st to the 3rd the delta is 2, so 3 days are taken.
        /// With 1 authorized day, AbsenceDaysLeft is -2 and the warning shows.
        /// </summary>
        public int AbsenceDaysTaken => DeltaBetweenStartAndEndDate + 1;

        /// <summary>
        /// Returns null when the days are not overdrawn, so there is no command to bind. Otherwise
        /// the command is created lazily once and reused.
        /// </summary>
        public ExclusiveCommand ShowNoMoreAbsenceDaysLeftAdviceCommand => IsNoMoreDaysLeftWarwingVisible
                                       ? _showNoMoreAbsenceDaysLeftAdviceCommand ?? 
                                       (_showNoMoreAbsenceDaysLeftAdviceCommand = new ExclusiveCommand(async () =>
                                       {
                                           _tracker.ImpactButtonClicked(this);
                                           _isWarningPopupShowed = true;
                                           await _dialogManager.ShowMessageAsync(
                                               AppResources.StatusChangeAbsenceNoMoreDaysLeftWarningPopupMessage,
                                               AppResources.StatusChangeAbsenceNoMoreDaysLeftWarningPopupTitle);
                                       }))
                                       : null;

        /// <summary>
        /// TimeSpan.Days gives only whole days, and this line throws if either field is null.
        /// </summary>
        private int DeltaBetweenStartAndEndDate => (EndDate.Value - StartDate.Value).Days;
        #endregion Absence Display

        #region UPDATE AFFICHAGE
        public void UpdateAbsenceDaysLeft()
        {
            // Notifications are raised only for two valid dates with the end not before the start;
            // otherwise the displayed counts keep their previous values.
            if (StartDate.IsValid && EndDate.IsValid && DeltaBetweenStartAndEndDate >= 0)
            {
                this.RaisePropertyChanged(() => AbsenceDaysLeftText);
                this.RaisePropertyChanged(() => AbsenceDaysLeftImpactText);
                this.RaisePropertyChanged(() => IsNoMoreDaysLeftWarwingVisible);
                this.RaisePropertyChanged(() => ShowNoMoreAbsenceDaysLeftAdviceCommand);
            }
        }

        /// <summary>
        /// True only when the chosen range uses more days than are authorized.
        /// </summary>
        public bool IsNoMoreDaysLeftWarwingVisible => AbsenceDaysLeft < 0;
        #endregion UPDATE AFFICHAGE

        #region overrides methods

        public override Task GoBack()
        {
            // The back click is tracked before the base class navigates.
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        #endregion
        #endregion PUBLIC HELPERS
    }
}
