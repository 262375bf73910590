// ReSharper disable CA1052
// ReSharper disable UnusedAutoPropertyAccessor.Global

using System;
using JetBrains.Annotations;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.Date
{
    /// <summary>
    /// Reports user actions on a status update date detail screen to analytics and holds the date
    /// field that screen edits. Each overridden view model hook calls one tracker method and passes
    /// the view model itself. Submit, cancel and back then return the base task, so the base
    /// behaviour still runs after the report. The StartDate setter attaches
    /// HandleStartDateValidation to each new field. That handler relays the field's IsValid and
    /// ErrorMessage changes as StartDateValid and StartDateErrorMessage notifications. ClearEvents,
    /// which Cleanup calls, detaches the handler from the current field.
    /// </summary>
    public class StatusUpdateDateDetailPageTracker
    {
        /// <summary>
        /// Each key uses the class name as a prefix. PageLaunchedKey is sent through Screen, and
        /// the other four keys through Event.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateDateDetailPageTracker.pageLaunched";
        public const string HelpButtonClickedKey = "StatusUpdateDateDetailPageTracker.helpButtonClicked";
        public const string CancelClickedKey = "StatusUpdateDateDetailPageTracker.cancelClicked";
        public const string GoBackKey = "StatusUpdateDateDetailPageTracker.goBack";
        public const string GoToNextPageKey = "StatusUpdateDateDetailPageTracker.goToNextPage";
        private readonly SeldeTo.Analytics.IAnalyticsProxy _proxy;

        public StatusUpdateDateDetailPageTracker(SeldeTo.Analytics.IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// These methods are virtual, so a subclass or test double can override them to intercept
        /// or suppress reporting.
        /// </summary>
        public virtual void PageLaunched(StatusUpdateDateDetailViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void HelpButtonClicked(StatusUpdateDateDetailViewModel vm)
        {
            _proxy.Event(HelpButtonClickedKey, vm);
        }

        public virtual void CancelClicked(StatusUpdateDateDetailViewModel vm)
        {
            _proxy.Event(CancelClickedKey, vm);
        }

        public virtual void GoBackClicked(StatusUpdateDateDetailViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public virtual void GoToNextPage(StatusUpdateDateDetailViewModel vm)
        {
            _proxy.Event(GoToNextPageKey, vm);
        }
    }

    public class
        StatusUpdateDateDetailViewModel : StatusUpdateDetailViewModelBase<DateDeclarationEvent>
    {
        /// <summary>
        /// This tracker only sends this page's keys. The baseTracker passed to the constructor goes
        /// to the base class instead.
        /// </summary>
        private readonly StatusUpdateDateDetailPageTracker _tracker;

        [UsedImplicitly]
        public StatusUpdateDateDetailViewModel(
            [NotNull]
            Sources.Model.Session.ISessionManager session,
            [NotNull]
            Sources.Services.Authenticated.ILoginNavigationService navigationService,
            [NotNull]
            NormeZo.Dialogs.IDialogManager dialogManager,
            [NotNull]
            Sources.Model.StatusUpdate.IUserStatusDeclarationModel userStatusDeclarationManager,
            StatusUpdateDateDetailPageTracker tracker,
            [NotNull]
            SeldeTo.Core.ActionsManager.IModalActionsManager modalActionsManager,
            [NotNull]
            Sources.Services.Popups.IPopupService popupService,
            StatusUpdateBasePageTracker baseTracker)
            : base(session,
                navigationService,
                dialogManager,
                userStatusDeclarationManager,
                baseTracker,
                modalActionsManager,
                popupService)
        {
            _tracker = tracker;
        }

        public override void SendQuestionSourceChanged()
        {
            // A question-source change is reported as the page launch, through Screen rather than
            // Event.
            _tracker.PageLaunched(this);
        }

        public override void SendHelpButtonClicked()
        {
            _tracker.HelpButtonClicked(this);
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // ClearEvents is overridden below, so this call also runs base.ClearEvents before
            // detaching the StartDate handler.
            ClearEvents();
        }

        public override void InitField()
        {
            // Assigning through the setter subscribes the validation handler and raises StartDate
            // and StartDateValid.
            StartDate = Declaration.Date;
        }

        public override void ClearField()
        {
            // A new field built from null replaces the current one, and the setter subscribes to
            // it like any other value.
            StartDate = new ValidableField<DateTime>(null);
        }

        public override System.Threading.Tasks.Task SubmitWhenValid()
        {
            // The event is logged on every call, before the base runs, whatever the base then does
            // with the input.
            _tracker.GoToNextPage(this);

            return base.SubmitWhenValid();
        }

        public override System.Threading.Tasks.Task Cancel()
        {
            _tracker.CancelClicked(this);
            return base.Cancel();
        }

        public override System.Threading.Tasks.Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        public override string Title => Sources.Res.AppResources.StatusUpdateDateDetailTitle;

        #region Events

        public override void ClearEvents()
        {
            base.ClearEvents();

            // This check covers a view model that is cleaned up before InitField or ClearField has
            // assigned a field.
            if (StartDate != null)
                StartDate.PropertyChanged -= HandleStartDateValidation;
        }

        #endregion

        #region Start Date Field

        /// <summary>
        ///     Champ date sous la forme d'un champ d'entrée utilisateur de type date, avec validation d'entrée
        ///     <example>25/12/2016</example>
        /// </summary>
        public ValidableField<DateTime> StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                // The handler is attached after the value is stored, so assigning null attaches
                // nothing. StartDateValid is raised as well because it is computed from the new
                // field.
                if (StartDate != null)
                    StartDate.PropertyChanged += HandleStartDateValidation;
                RaisePropertyChanged(() => StartDate);
                RaisePropertyChanged(() => StartDateValid);
            }
        }

        private ValidableField<DateTime> _startDate;

        public void HandleStartDateValidation(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names are matched as literal strings, so renaming IsValid or ErrorMessage
            // on ValidableField would stop these notifications without error. Because of the early
            // return, each change raises at most one derived notification.
            if (e.PropertyName == "IsValid")
            {
                RaisePropertyChanged(() => StartDateValid);
                return;
            }

            if (e.PropertyName == "ErrorMessage")
                RaisePropertyChanged(() => StartDateErrorMessage);
        }

        /// <summary>
        ///     Validité du champ date
        /// </summary>
        public bool StartDateValid => StartDate == null || StartDate.IsValid;

        /// <summary>
        ///     Message d'erreur du champ date
        /// </summary>
        public string StartDateErrorMessage
        {
            // With no field this returns an empty message rather than null, consistent with
            // StartDateValid, which treats a missing field as valid.
            get { return StartDate == null ? string.Empty : StartDate.ErrorMessage; }
        }

        #endregion
    }
}
