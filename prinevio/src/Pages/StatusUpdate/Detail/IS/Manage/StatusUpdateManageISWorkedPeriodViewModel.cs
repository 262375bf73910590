/*
 * Drives a page where the user fills in one worked period at a time on a working copy of a
 * declaration event. InitWithParams copies the caller's event into CurrentDeclaration and takes
 * the period count; Commit copies the edits back and hands them to the caller's SubmitDelegate,
 * whose return value becomes NbItems. SubmitCommand switches between NewPeriodCommand, which
 * stores the period and resets the page for another one, and the base submit, depending on the
 * period cap and the user's toggle. Employer suggestions come from the events in the init params,
 * and lifecycle actions are reported to the tracker before the base behaviour runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using SeldeTo.Analytics;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.StatusUpdate.Declaration.Statements;
using prinevio.Sources.Pages.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Component;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Popups;
using NormeZo.Commons.Components.Date;
using NormeZo.Commons.Components.FieldAutocompletion;
using NormeZo.Commons.Components.FieldAutocompletion.AutocompletionWithIcon.ViewModels;
using NormeZo.Commons.Components.TimeEntry.LimitedTime;
using NormeZo.Commons.Components.TimeEntry.SimpleTime;
using NormeZo.Dialogs;
using NormeZo.Normalization;
using NormeZo.UIComponents.Views.Snackbars;
using NormeZo.UIComponents.Views.Snackbars.Services;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage
{
    public class StatusUpdateManageISWorkedPeriodViewModel
        : StatusUpdateDetailViewModelBase<WorkPeriodDeclarationEvent>
    {
        readonly StatusUpdateManageISWorkedPeriodPageTracker _tracker;
        readonly ISimpleSnackbarService _snackbarService;
        /// <summary>
        /// Set by InitWithParams and reused by NewPeriodCommand, which overwrites DeclarationEvent
        /// and PeriodCount before initialising again; Commit, Suggestions, HelpText and HelpTitle
        /// dereference it, so InitWithParams must run first.
        /// </summary>
        StatusUpdateManageISWorkedPeriodPageInitParams _initParams;

        ExclusiveCommand _goBackCommand;

        /// <summary>
        /// Both events start with empty handlers, so raising them without subscribers does not
        /// throw.
        /// </summary>
        public event Action PeriodAdded = () => { };

        public event Action GoBackButtonPressed = () => { };
        ExclusiveCommand _newPeriodCommand;
        ExclusiveCommand _enabledDisabledNewPeriodCommand;

        int _nbItems;
        bool _isNewPeriodEnabled;
        WorkPeriodDeclarationEvent _currentDeclaration;

        public StatusUpdateManageISWorkedPeriodViewModel(
            ISessionManager session, ILoginNavigationService navigationService, IDialogManager dialogManager,
            IUserStatusDeclarationModel userStatusDeclarationManager, StatusUpdateManageISWorkedPeriodPageTracker tracker,
            IModalActionsManager modalActionsManager, IPopupService popupService,
            ISimpleSnackbarService snackbarService, StatusUpdateBasePageTracker baseTracker)
            : base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager, popupService)
        {
            _tracker = tracker;
            // This assigns the field directly, so the CurrentDeclaration setter and its
            // PropertyChanged subscription are not used here.
            _currentDeclaration = new WorkPeriodDeclarationEvent();
            _snackbarService = snackbarService;
        }

        public override void SendPageLaunched()
        {
            _tracker.PageLaunched(this);
        }

        public override void SendHelpButtonClicked()
        {
            _tracker.HelpButtonClicked(this);
        }

        public void InitWithParams(StatusUpdateManageISWorkedPeriodPageInitParams initParams)
        {
            _initParams = initParams;
            // QuestionSource keeps the caller's original event, while CurrentDeclaration receives
            // a copy of it, so edits do not reach the caller's event until Commit copies them
            // back.
            QuestionSource = new StatusStatement<WorkPeriodDeclarationEvent>(null, null, null, null, _initParams.Declaration) { DeclarationEvent = initParams.DeclarationEvent };
            CurrentDeclaration.CopyFrom(initParams.DeclarationEvent);

            RaisePropertyChanged(() => CurrentDeclaration);
            // The base Declaration points at the same working copy, so Declaration.Validate in
            // NewPeriodCommand checks what the user edited.
            Declaration = CurrentDeclaration;
            NbItems = initParams.PeriodCount;
        }

        void OnCurrentDeclarationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsValid changes are forwarded, and they surface as a DeclarationValid change.
            if (e.PropertyName == FormModelBase.PROPERTY_NAME_IS_VALID)
            {
                RaisePropertyChanged(() => DeclarationValid);
            }
        }

        protected override void Commit()
        {
            CurrentDeclaration.IsModified = true;

            // Without a SubmitDelegate, Commit only flags the working copy: nothing is stored,
            // counted or tracked.
            if (_initParams.SubmitDelegate != null)
            {
                _initParams.DeclarationEvent.CopyFrom(CurrentDeclaration);
                // The delegate receives the caller's event, now holding the edits, and returns the
                // new period count.
                NbItems = _initParams.SubmitDelegate.Invoke(_initParams.DeclarationEvent);
                _tracker.PeriodCommited(this);

                // For example, a count of 28 that becomes 29 makes IsNewPeriodAllowed false, so
                // the toggle is switched off and SubmitCommand falls back to the base submit.
                if (!IsNewPeriodAllowed)
                {
                    IsNewPeriodEnabled = false;
                }
            }
        }

        /// <summary>
        /// Does nothing; the caller's event stays unchanged until Commit copies into it.
        /// </summary>
        protected override void Rollback()
        {
        }

        public override void InitField()
        {
        }

        public override void ClearField()
        {
        }

        public override void ClearEvents()
        {
            // NewPeriodCommand calls this before Commit, which detaches the validity handler from
            // the working copy.
            base.ClearEvents();
            if (_currentDeclaration != null)
            {
                _currentDeclaration.PropertyChanged -= OnCurrentDeclarationPropertyChanged;
            }
        }

        public override Task Cancel()
        {
            // Tracking runs before the base call, so the click is recorded whatever the base task
            // does.
            _tracker.CancelClicked(this);
            return base.Cancel();
        }

        public override Task SubmitWhenValid()
        {
            _tracker.GoToNextPage(this);
            return base.SubmitWhenValid();
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        /// <summary>
        /// Re-raises every flag derived from NbItems and _initParams, including SubmitCommand, so
        /// bindings read it again after the base refresh.
        /// </summary>
        public override void UpdateScreen()
        {
            base.UpdateScreen();

            RaisePropertyChanged(() => IsModification);
            RaisePropertyChanged(() => IsNewPeriodAllowed);
            RaisePropertyChanged(() => IsNewPeriodEnabled);
            RaisePropertyChanged(() => NbItems);
            RaisePropertyChanged(() => NbItemsAddedSummaryIsVisible);
            RaisePropertyChanged(() => SubmitCommand);
        }

        /// <summary>
        /// Lists employers from the init params' events whose normalised name starts with the
        /// normalised search text, with later duplicates skipped. For example, "Acme", "acme " and
        /// "Beta" searched with "AC" yield one "Acme": "acme " trims to a duplicate and "Beta" does
        /// not match. An empty search text bypasses both checks, so every employer is added,
        /// duplicates included.
        /// </summary>
        Task<IList<ISuggestion>> Suggestions(string searchText)
        {
            var resultSuggestions = new List<ISuggestion>();

            foreach (var declarationEvent in _initParams.DeclarationEvents)
            {
                var normalizeSearchText = NormalizeSuggestion(declarationEvent.Employer.Value);
                if ((normalizeSearchText.StartsWith(NormalizeSuggestion(searchText), StringComparison.CurrentCulture)
                    && !resultSuggestions.Exists((obj) => NormalizeSuggestion(obj.Text).Equals(normalizeSearchText)))
                    || String.IsNullOrEmpty(searchText))
                {
                    // The icon is named by stripping ".png" from the file name.
                    resultSuggestions.Add(new AutocompletionWithIconDataItem(declarationEvent.Employer.Value, "status_update_is_detail_employer_suggestions_item.png".Replace(".png", "")));
                }
            }

            return Task.FromResult<IList<ISuggestion>>(resultSuggestions);
        }

        string NormalizeSuggestion(string suggestion)
        {
            return suggestion.NormalizeWithoutDiacritics().ToLower().Trim();
        }

        /// <summary>
        /// The command only raises GoBackButtonPressed, so GoBack and its tracking run only if a
        /// subscriber calls them.
        /// </summary>
        public override ICommand GoBackCommand => _goBackCommand ?? (_goBackCommand = new ExclusiveCommand(() => { GoBackButtonPressed(); }));

        public override ExclusiveCommand SubmitCommand
        {
            get
            {
                // For example, with 3 periods, no modification and the toggle on, submitting
                // stores the period and stays on the page; with the toggle off, the base submit
                // runs.
                if (IsNewPeriodAllowed && IsNewPeriodEnabled)
                {
                    return NewPeriodCommand;
                }
                else
                {
                    return base.SubmitCommand;
                }
            }
        }

        public virtual ExclusiveCommand NewPeriodCommand
        {
            get
            {
                return _newPeriodCommand ?? (_newPeriodCommand = new ExclusiveCommand(() =>
                {
                    // If the declaration is invalid after validation, nothing is committed or
                    // reset.
                    Declaration.Validate();
                    if (IsDeclarationValid())
                    {
                        // ClearEvents runs first, so the working copy's validity handler is
                        // detached before Commit and the reset.
                        ClearEvents();
                        Commit();
                        ClearPage();
                        var declarationNewPeriod = new WorkPeriodDeclarationEvent();
                        // The fresh period gets the current declaration's period bounds before
                        // LoadDefaultValues fills its other fields.
                        declarationNewPeriod.DeclarationPeriodStartDate = UserStatusDeclarationManager.CurrentDeclaration.DeclarationPeriodStartDate;
                        declarationNewPeriod.DeclarationPeriodEndDate = UserStatusDeclarationManager.CurrentDeclaration.DeclarationPeriodEndDate;
                        declarationNewPeriod.LoadDefaultValues();

                        _initParams.DeclarationEvent = declarationNewPeriod;
                        // PeriodCount carries the count returned by the submit delegate into the
                        // next InitWithParams; the same working-copy object receives the fresh
                        // event's values.
                        _initParams.PeriodCount = NbItems;

                        InitWithParams(_initParams);
                        _snackbarService.DisplaySnackbar(AppResources.StatusUpdateISWorkedPeriodNewPeriodAddedToast,
                                                         SnackbarViewAnimation.Translate);

                        // PeriodAdded is raised after the page has been reset and the snackbar
                        // shown.
                        PeriodAdded();
                    }
                }));
            }
        }

        public virtual ExclusiveCommand EnabledDisabledNewPeriodCommand
        {
            get
            {
                return _enabledDisabledNewPeriodCommand ?? (_enabledDisabledNewPeriodCommand = new ExclusiveCommand(async () =>
                {
                    // Once the cap is reached or the page is in modification mode, a message is
                    // shown instead of toggling.
                    if (IsNewPeriodAllowed)
                    {
                        IsNewPeriodEnabled = !IsNewPeriodEnabled;
                    }
                    else
                    {
                        await DialogManager.ShowMessageAsync(AppResources.PopupStatusUpdateISMaxPeriodMessage,
                                                             AppResources.PopupStatusUpdateISMaxPeriodTitle,
                                                             AppResources.PopupStatusUpdateISMaxPeriodButtonOk);
                    }
                }));
            }
        }

        public int NbItems
        {
            get
            {
                return _nbItems;
            }

            set
            {
                // The equality guard skips notifications when the value is unchanged; otherwise
                // every property that depends on the count is re-raised.
                if (NbItems != value)
                {
                    _nbItems = value;

                    RaisePropertyChanged(() => NbItems);
                    RaisePropertyChanged(() => IsNewPeriodAllowed);
                    RaisePropertyChanged(() => SubmitCommand);
                    RaisePropertyChanged(() => NbPeriodRegistered);
                    RaisePropertyChanged(() => NbItemsAddedSummaryIsVisible);
                }
            }
        }

        public bool IsNewPeriodEnabled
        {
            get
            {
                return _isNewPeriodEnabled;
            }

            set
            {
                if (IsNewPeriodEnabled != value)
                {
                    _isNewPeriodEnabled = value;
                    RaisePropertyChanged(() => IsNewPeriodEnabled);
                    RaisePropertyChanged(() => SubmitCommand);
                }
            }
        }

        /// <summary>
        /// Returns true for 28 stored periods and false from 29 upward, and it is false in
        /// modification mode regardless of the count.
        /// </summary>
        public bool IsNewPeriodAllowed => NbItems < 29 && !IsModification;

        public override string Title
        {
            get
            {
                if (IsModification)
                {
                    // Shows Index plus one; for example, Index 2 and NbItems 5 pass 3 and 5 to the
                    // format.
                    return string.Format(AppResources.StatusUpdateISWorkedPeriodModifyPeriodTitle, CurrentDeclaration.Index + 1, NbItems);
                }
                else
                {
                    return AppResources.StatusUpdateDateAndReasonDetailTitle;
                }
            }
        }

        public string NbPeriodRegistered => ParameterizedStringFormater.Format(AppResources.StatusUpdateISWorkedPeriodNbPeriodRegisteredLabel, NbItems);

        public WorkPeriodDeclarationEvent CurrentDeclaration
        {
            get
            {
                return _currentDeclaration;
            }
            set
            {
                // Attaches OnCurrentDeclarationPropertyChanged to any non-null new value;
                // ClearEvents detaches it from the current value.
                _currentDeclaration = value;
                if (_currentDeclaration != null)
                {
                    _currentDeclaration.PropertyChanged += OnCurrentDeclarationPropertyChanged;
                }
            }
        }

        public override string HelpText => _initParams.Help;

        public override string HelpTitle => _initParams.HelpTitle;

        /// <summary>
        /// Shown once at least one period is stored, and never in modification mode.
        /// </summary>
        public bool NbItemsAddedSummaryIsVisible => NbItems > 0 && !IsModification;

        /// <summary>
        /// This is null-tolerant, so it is false before InitWithParams runs.
        /// </summary>
        public bool IsModification => _initParams != null && _initParams.IsModification;
        /// <summary>
        /// Exposes Suggestions as a delegate for the autocompletion field.
        /// </summary>
        public SuggestionProviderDelegate FindSuggestions => Suggestions;

        public override bool ProgressBarIsVisible => false;
    }
}
