/*
 * Backs the return-to-work declaration detail page. InitField loads four validable fields (start
 * date, end date, contract type and work time) from the current declaration event, and their
 * setters subscribe to each field's change notifications. The contract type and work time enums
 * are turned into localized picker labels and back through the object-typed ...Value properties.
 * Each field's ErrorMessage change is relayed as a page-level error property. Page launch,
 * continue and back actions are reported to the injected tracker.
 */
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.ReturnToWork
{
    public class StatusChangeReturnToWorkDeclarationViewModel : StatusChangeDeclarationDetailViewModelBase
    {

        // Field
        private ValidableField<DateTime> _startDate;
        private ValidableField<DateTime> _endDate;
        private ValidableField<StatusChangeContractType> _contractType;
        private ValidableField<StatusChangeWorkTime> _workTime;

        // Pickers
        public IList<string> ContractTypeList { get; set; }
        public IList<string> WorkTimeList { get; set; }

        // Tracking
        readonly StatusChangeReturnToWorkDeclarationPageTracker _tracker;

        // Constructor
        public StatusChangeReturnToWorkDeclarationViewModel(ISessionManager session, ILoginNavigationService navigationService,
            StatusChangeReturnToWorkDeclarationPageTracker tracker) : base(session, navigationService)
        {

            // These exact resource strings are what ContractTypeValue returns and compares
            // against, so a label picked from this list maps back to an enum value.
            ContractTypeList = new List<string>()
            {
                AppResources.StatusChangeReturnToWorkCDDContractTypeLabel,
                AppResources.StatusChangeReturnToWorkCDIContractTypeLabel
            };
            WorkTimeList = new List<string>()
            {
                AppResources.StatusChangeReturnToWorkFullWorkTimeLabel,
                AppResources.StatusChangeReturnToWorkPartialWorkTimeLabel
            };

            // Kept for the launch, continue and back tracking calls further down.
            _tracker = tracker;
        }

        /// <summary>
        /// The cast assumes the declaration is a ReturnToWorkStatusChangeEvent; any other event
        /// type throws InvalidCastException. Assigning through the properties rather than the
        /// backing fields is what attaches the validation listeners and raises change
        /// notifications.
        /// </summary>
        protected override void InitField()
        {
            base.InitField();

            StartDate = ((ReturnToWorkStatusChangeEvent)StatusChange.Declaration).StartDate;
            EndDate = ((ReturnToWorkStatusChangeEvent)StatusChange.Declaration).EndDate;
            ContractType = ((ReturnToWorkStatusChangeEvent)StatusChange.Declaration).ContractType;
            WorkTime = ((ReturnToWorkStatusChangeEvent)StatusChange.Declaration).WorkTime;
        }

        /// <summary>
        /// Only the start and end date listeners are detached here. The null checks cover the case
        /// where those properties were never assigned.
        /// </summary>
        protected override void ClearEvents()
        {
            base.ClearEvents();

            if (StartDate != null)
            {
                StartDate.PropertyChanged -= HandleStartDateValidation;
            }
            if (EndDate != null)
            {
                EndDate.PropertyChanged -= HandleEndDateValidation;
            }
        }

        public override void OnChildAppearing()
        {
            base.OnChildAppearing();
            // The launch is tracked after the base appearing logic has run.
            _tracker.PageLaunched();
        }


        // Properties
        // Start Date 
        public ValidableField<DateTime> StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                // Assigning null is allowed: it stores null, skips the subscription and still
                // notifies bindings.
                if(StartDate != null)
                {
                    StartDate.PropertyChanged += HandleStartDateValidation;
                }
                // The property name is taken from the lambda, so bindings on StartDate re-read the
                // new field object.
                RaisePropertyChanged(() => StartDate);
            }
        }

        // End Date 
        public ValidableField<DateTime> EndDate
        {
            get { return _endDate; }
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

        // Contract type
        public ValidableField<StatusChangeContractType> ContractType
        {
            get { return _contractType; }
            set
            {
                _contractType = value;
                if (ContractType != null)
                {
                    ContractType.PropertyChanged += HandleContractTypeValidation;
                }
                RaisePropertyChanged(() => ContractType);
                // ContractTypeValue and HasEndDate both depend on ContractType, so replacing the
                // field object must refresh them too.
                RaisePropertyChanged(() => ContractTypeValue);
                RaisePropertyChanged(() => HasEndDate);
            }
        }

        /// <summary>
        /// True only when a contract type field exists and holds CDD. CDI, or a null field, gives
        /// false.
        /// </summary>
        public bool HasEndDate
        {
            get { return ContractType != null && ContractType.Value == StatusChangeContractType.CDD; }
        }

        /// <summary>
        /// Typed as object so a picker's selected item can bind to it. The getter maps CDD or CDI
        /// to its label. A null field, or any other enum value, yields an empty string.
        /// </summary>
        public object ContractTypeValue
        {
            get
            {
                if (ContractType != null)
                {
                    switch (ContractType.Value)
                    {
                        case StatusChangeContractType.CDD:
                            {
                                return AppResources.StatusChangeReturnToWorkCDDContractTypeLabel;
                            }
                        case StatusChangeContractType.CDI:
                            {
                                return AppResources.StatusChangeReturnToWorkCDIContractTypeLabel;
                            }
                    }
                }
                return String.Empty;
            }
            set
            {
                // The value is cast to string, so a non-string value throws. A null or unknown
                // label matches neither branch and leaves the enum unchanged.
                if (ContractType != null)
                {
                    if ((string)value == AppResources.StatusChangeReturnToWorkCDDContractTypeLabel)
                    {
                        ContractType.Value = StatusChangeContractType.CDD;
                    }
                    else if ((string)value == AppResources.StatusChangeReturnToWorkCDIContractTypeLabel)
                    {
                        ContractType.Value = StatusChangeContractType.CDI;
                    }
                }

                // Raised even when nothing matched, so the picker re-reads the current label.
                // Changing ContractType.Value does not go through the ContractType setter, so
                // HasEndDate must be raised here as well.
                RaisePropertyChanged(() => ContractTypeValue);
                RaisePropertyChanged(() => HasEndDate);
            }
        }

        // WorkTime
        public ValidableField<StatusChangeWorkTime> WorkTime
        {
            get { return _workTime; }
            set {
                _workTime = value;
                if(WorkTime != null)
                {
                    WorkTime.PropertyChanged += HandleWorkTimeValidation;
                }
                RaisePropertyChanged(() => WorkTime);
                RaisePropertyChanged(() => WorkTimeValue);
            }
        }

        /// <summary>
        /// Same label-to-enum mapping as ContractTypeValue, for FULL and PARTIAL. Work time affects
        /// no other property, so only WorkTimeValue is re-raised.
        /// </summary>
        public object WorkTimeValue
        {
            get
            {
                if (WorkTime != null)
                {
                    switch (WorkTime.Value)
                    {
                        case StatusChangeWorkTime.FULL:
                            {
                                return AppResources.StatusChangeReturnToWorkFullWorkTimeLabel;
                            }
                        case StatusChangeWorkTime.PARTIAL:
                            {
                                return AppResources.StatusChangeReturnToWorkPartialWorkTimeLabel;
                            }
                    }
                }
                return String.Empty;
            }
            set
            {
                if (WorkTime != null)
                {
                    // An unknown or null label leaves WorkTime.Value as it was. A non-string value
                    // throws on the cast.
                    if ((string)value == AppResources.StatusChangeReturnToWorkFullWorkTimeLabel)
                    {
                        WorkTime.Value = StatusChangeWorkTime.FULL;
                    }
                    else if ((string)value == AppResources.StatusChangeReturnToWorkPartialWorkTimeLabel)
                    {
                        WorkTime.Value = StatusChangeWorkTime.PARTIAL;
                    }
                }
                RaisePropertyChanged(() => WorkTimeValue);
            }
        }

        // Listener
        public void HandleStartDateValidation(object sender, PropertyChangedEventArgs e)
        {
            // Only ErrorMessage changes are relayed. Other property changes on the field, such as
            // its value, are ignored here.
            if (e.PropertyName == "ErrorMessage")
            {
                RaisePropertyChanged(() => StartDateErrorMessage);
            }
        }

        // Listener
        public void HandleEndDateValidation(object sender, PropertyChangedEventArgs e)
        {
            // Relays the end date field's error change to bindings on EndDateErrorMessage.
            if (e.PropertyName == "ErrorMessage")
            {
                RaisePropertyChanged(() => EndDateErrorMessage);
            }
        }

        // Listener
        public void HandleContractTypeValidation(object sender, PropertyChangedEventArgs e)
        {
            // Relays the contract type field's error change to bindings on
            // ContractTypeErrorMessage.
            if (e.PropertyName == "ErrorMessage")
            {
                RaisePropertyChanged(() => ContractTypeErrorMessage);
            }
        }

        // Listener
        public void HandleWorkTimeValidation(object sender, PropertyChangedEventArgs e)
        {
            // Relays the work time field's error change to bindings on WorkTimeErrorMessage.
            if (e.PropertyName == "ErrorMessage")
            {
                RaisePropertyChanged(() => WorkTimeErrorMessage);
            }
        }

        // Error message
        public string StartDateErrorMessage
        {
            get {
                // A missing field reads as no error, so the error label binds to an empty string
                // instead of failing.
                if (StartDate == null)
                {
                    return String.Empty;
                }
                return StartDate.ErrorMessage;
            }
        }

        public string EndDateErrorMessage
        {
            get
            {
                // Same null-to-empty rule as StartDateErrorMessage.
                if (EndDate == null)
                {
                    return String.Empty;
                }
                return EndDate.ErrorMessage;
            }
        }


        public string ContractTypeErrorMessage
        {
            get
            {
                // Same null-to-empty rule as StartDateErrorMessage.
                if (ContractType == null)
                {
                    return String.Empty;
                }
                return ContractType.ErrorMessage;
            }
        }


        public string WorkTimeErrorMessage
        {
            get
            {
                // Same null-to-empty rule as StartDateErrorMessage.
                if (WorkTime == null)
                {
                    return String.Empty;
                }
                return WorkTime.ErrorMessage;
            }
        }

        /// <summary>
        /// This page is fixed at step 1 of the declaration flow.
        /// </summary>
        public override int CurrentStep
        {
            get { return 1; }
        }

        public override string Title
        {
            // The title is the page title of the current status change, not a resource string.
            get { return StatusChange.PageTitle; }
        }

        protected override void TrackGoToSummary()
        {
            // The whole view model is handed to the tracker's continue event.
            _tracker.ContinueClicked(this);
        }

        public override Task GoBack()
        {
            // The back click is tracked before the base navigation starts. The base task is
            // returned so callers can await the navigation.
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }
    }
}
