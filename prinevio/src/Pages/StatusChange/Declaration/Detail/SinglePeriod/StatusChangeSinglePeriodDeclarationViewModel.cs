/*
 * Backs the first step of a status change declaration whose event covers one period, with a start
 * date and an optional end date. InitField loads the date fields from the session's declaration
 * after casting it to SinglePeriodStatusChangeEvent, and HasEndDate reads and writes that same
 * event directly. Each date field's PropertyChanged is relayed so the view sees
 * StartDateErrorMessage and EndDateErrorMessage change, and ClearEvents detaches those handlers.
 * Appearing, going back and continuing to the summary are each reported through the tracker.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

using NormeZo.Utils.Commands;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusChange;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.Authenticated;

using JetBrains.Annotations;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.SinglePeriod
{
    public class StatusChangeSinglePeriodDeclarationViewModel : StatusChangeDeclarationDetailViewModelBase
    {
        [CanBeNull] private ValidableField<DateTime> _startDate;
        [CanBeNull] private ValidableField<DateTime> _endDate;

        [CanBeNull] private ExclusiveCommand _addOrRemoveEndDateCommand;
        [NotNull] private readonly StatusChangeSinglePeriodDeclarationPageTracker _tracker;

        #region constructor

        public StatusChangeSinglePeriodDeclarationViewModel([NotNull] ISessionManager session,
                                                            [NotNull] ILoginNavigationService navigationService,
                                                            [NotNull] StatusChangeSinglePeriodDeclarationPageTracker tracker)
            : base(session, navigationService)
        {
            _tracker = tracker;
        }

        #endregion

        public override void OnChildAppearing()
        {
            base.OnChildAppearing();

            SendEvent();
        }

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        protected override void InitField()
        {
            base.InitField();
            // Both casts throw InvalidCastException if the declaration is not a
            // SinglePeriodStatusChangeEvent. Assigning through the properties rather than the
            // fields is what attaches the validation handlers.
            StartDate = ((SinglePeriodStatusChangeEvent) StatusChange.Declaration).StartDate;
            EndDate = ((SinglePeriodStatusChangeEvent) StatusChange.Declaration).EndDate;
        }

        protected override void ClearEvents()
        {
            base.ClearEvents();
            // The fields are null before InitField runs, or if the declaration held none, so each
            // unsubscribe is guarded.
            if(StartDate != null)
            {
                StartDate.PropertyChanged -= HandleStartDateValidation;
            }

            if(EndDate != null)
            {
                EndDate.PropertyChanged -= HandleEndDateValidation;
            }
        }

        #region properties

        [CanBeNull]
        public ValidableField<DateTime> StartDate
        {
            get => _startDate;
            set
            {
                _startDate = value;
                // Subscribes the new field so its ErrorMessage changes reach
                // StartDateErrorMessage; a null value leaves nothing attached.
                if(StartDate != null)
                {
                    StartDate.PropertyChanged += HandleStartDateValidation;
                }
                RaisePropertyChanged(() => StartDate);
            }
        }

        [CanBeNull]
        public ValidableField<DateTime> EndDate
        {
            get => _endDate;
            set
            {
                _endDate = value;
                if(EndDate != null)
                {
                    EndDate.PropertyChanged += HandleEndDateValidation;
                }
                RaisePropertyChanged(() => EndDate);
            }
        }

        public virtual void HandleStartDateValidation(object sender, PropertyChangedEventArgs e)
        {
            // nameof yields just "ErrorMessage", so this matches that property name on the sender
            // and re-raises it as the view model's own StartDateErrorMessage change.
            if(e.PropertyName == nameof(StartDate.ErrorMessage))
            {
                RaisePropertyChanged(() => StartDateErrorMessage);
            }
        }

        public virtual void HandleEndDateValidation(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(EndDate.ErrorMessage))
            {
                RaisePropertyChanged(() => EndDateErrorMessage);
            }
        }

        /// <summary>
        /// Falls back to an empty string while no start date field is set, so bindings do not read
        /// through null.
        /// </summary>
        public string StartDateErrorMessage => StartDate != null ? StartDate.ErrorMessage : string.Empty;

        public string EndDateErrorMessage => EndDate != null ? EndDate.ErrorMessage : string.Empty;

        public override int CurrentStep => 1;

        public override string Title => StatusChange.PageTitle;

        public bool HasEndDate
        {
            get => ((SinglePeriodStatusChangeEvent) StatusChange.Declaration).HasEndDate;
            set
            {
                // Writes and raises only on an actual change, so setting the current value sends
                // no notification.
                if(HasEndDate != value)
                {
                    ((SinglePeriodStatusChangeEvent) StatusChange.Declaration).HasEndDate = value;
                    RaisePropertyChanged(() => HasEndDate);
                }
            }
        }

        [NotNull]
        public ExclusiveCommand AddOrRemoveEndDateCommand =>
                _addOrRemoveEndDateCommand ?? (_addOrRemoveEndDateCommand = new ExclusiveCommand(() =>
                                                                                                 {
                                                                                                     HasEndDate = !HasEndDate;
                                                                                                 }, "default"));

        #endregion

        protected override void TrackGoToSummary()
        {
            // Records the continue click with this view model as the payload.
            _tracker.ContinueClicked(this);
        }

        public override Task GoBack()
        {
            // Tracks the click before delegating, so it is logged even if the base navigation
            // throws.
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }
    }
}
