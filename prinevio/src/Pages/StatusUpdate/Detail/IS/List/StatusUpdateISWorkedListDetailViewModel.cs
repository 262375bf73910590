/*
 * Manages the list of work periods in a status declaration. Users add, edit and delete periods,
 * and the list stays sorted by start date and then by when each entry was added. `InitField` binds
 * `DeclarationEvents` to the base class's `Declaration` collection and subscribes to its change
 * notifications, so it must run before the list is used. `ClearEvents` removes that subscription.
 * Adding and editing both navigate to a separate manage page and hand it a delegate that writes
 * the result back into the sorted list. Deleting asks for confirmation in a dialog first. `Commit`
 * copies the edited collection back into `QuestionSource.DeclarationEvent`. Every user action is
 * reported to the page tracker before it is carried out.
 */
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using prinevio.Sources.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Popups;
using prinevio.Sources.Utils.Accessibility;
using NormeZo.Dialogs;
using NormeZo.Time.NodaTime;
using NormeZo.Utils.Commands;
using SeldeTo.Core.ActionsManager;
using GalaSoft.MvvmLight;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.List
{
    public class StatusUpdateISWorkedListDetailViewModel : StatusUpdateDetailViewModelBase<ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent>>
    {
        #region ViewModel Attributes

        /// <summary>
        /// After `InitField` runs, this field holds the same instance as `Declaration`, not a copy.
        /// </summary>
        private ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent> _declarationEvents;
        private readonly StatusUpdateISWorkedListDetailPageTracker _tracker;
        private ExclusiveCommand _addPeriodFromBottomCommand;
        private ExclusiveCommand _addPeriodFromTopCommand;
        private ExclusiveCommand<object> _itemDeleteCommand;

        #endregion

        /// <summary>
        /// The event starts with an empty handler, so `OnChildAppearing` can invoke it even when
        /// nothing has subscribed.
        /// </summary>
        public event Action OnChildAppear = () => { };

        public StatusUpdateISWorkedListDetailViewModel(ISessionManager session,
            ILoginNavigationService navigationService,
            IDialogManager dialogManager,
            IUserStatusDeclarationModel userStatusDeclarationManager,
            StatusUpdateISWorkedListDetailPageTracker tracker,
            IModalActionsManager modalActionsManager,
            IPopupService popupService,
            StatusUpdateBasePageTracker baseTracker)
            : base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager, popupService)
        {
            _tracker = tracker;
        }

        #region Public methods

        public override void SendPageLaunched()
        {
            _tracker.PageLaunched(this);
        }

        private void InitializeDeclarationEvents()
        {
            // This assigns the `Declaration` reference itself, so every add, remove or reorder on
            // `DeclarationEvents` changes `Declaration`, which `Commit` later reads.
            DeclarationEvents = Declaration;

            // If `InitField` runs again without `ClearEvents` in between, the handler is attached
            // twice and each change refreshes the screen twice.
            DeclarationEvents.CollectionChanged += HandleCollectionChanged;
        }

        public override void OnChildAppearing()
        {
            // The base class handles the appearance first, and only then are subscribers notified.
            base.OnChildAppearing();
            OnChildAppear();
        }
        
        #endregion

        #region Properties
        public ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent> DeclarationEvents
        {
            get => _declarationEvents;
	        // The setter raises `PropertyChanged` even when the same collection is assigned again.
	        set
	        {
		        _declarationEvents = value;
		        RaisePropertyChanged(() => DeclarationEvents);
	        }
        }

        /// <summary>
        /// The command is created on first access and then cached. The top and bottom commands
        /// differ only in which tracker event they record before calling `AddPeriod`.
        /// </summary>
        public ExclusiveCommand AddPeriodFromTopCommand => _addPeriodFromTopCommand ?? (
                                                               _addPeriodFromTopCommand = new ExclusiveCommand(async () =>
                                                               {
                                                                   _tracker.AddPeriodFromTop(this);
                                                                   await AddPeriod();
                                                               }));

        public ExclusiveCommand AddPeriodFromBottomCommand => _addPeriodFromBottomCommand ?? (
                                                               _addPeriodFromBottomCommand = new ExclusiveCommand(async () =>
                                                               {
                                                                   _tracker.AddPeriodFromBottom(this);
                                                                   await AddPeriod();
                                                               }));

        private async Task AddPeriod()
        {
            // The list is capped: at 30 or more periods, a message dialog is shown instead of the
            // manage page.
            if (DeclarationEvents.Count < 30)
            {
                // A fresh period with default values is passed to the manage page. The submit
                // delegate below inserts the result into the list and returns the new count.
                await NavigationService.NavigateTo("StatusUpdateManageISWorkedPeriodPage",
                    true, false,
                    new StatusUpdateManageISWorkedPeriodPageInitParams
                    {
                        DeclarationEvent = NewPeriod(),
                        DeclarationEvents = DeclarationEvents,
                        Declaration = QuestionSource.Declaration,
                        SubmitDelegate = o =>
                        {
                            // `AddTime` is the tie-breaker in `SortedPredicate`, so a period added
                            // later sorts after existing periods with the same start date.
                            o.AddTime = CurrentClock.Now;
                            DeclarationEvents.AddSorted(o, SortedPredicate);
                            return NbItems;
                        },
                        Help = HelpText,
                        HelpTitle = HelpTitle,
                        IsModification = false,
                        PeriodCount = NbItems
                    });
            }
            else
            {
                await DialogManager.ShowMessageAsync(AppResources.PopupStatusUpdateISMaxPeriodMessage, AppResources.PopupStatusUpdateISMaxPeriodTitle, AppResources.PopupStatusUpdateISMaxPeriodButtonOk, 1000);
            }
            
            // This runs in both branches, after the navigation or dialog has been awaited.
            UpdateScreen();
        }

        /// <summary>
        /// Periods sort by start date, and equal start dates fall back to `AddTime`. For example,
        /// two periods starting on the same day with `AddTime` values of 10:00 and 10:05 come out
        /// in that order. The method returns 0 only when both values are equal.
        /// </summary>
        public int SortedPredicate(WorkPeriodDeclarationEvent a, WorkPeriodDeclarationEvent b)
        {
            if (a.StartDate.Value.CompareTo(b.StartDate.Value) < 0)
            {
                return -1;
            }
            if (a.StartDate.Value.CompareTo(b.StartDate.Value) == 0)
            {
                return a.AddTime.CompareTo(b.AddTime);
            }
            return 1;
        }

        public ExclusiveCommand<object> ItemDeleteCommand => _itemDeleteCommand ?? (
                                                                 _itemDeleteCommand = new ExclusiveCommand<object>(async o =>
                                                                 {
                                                                     // The command parameter comes from the view as an
                                                                     // `object`, and `as` turns any other type into null.
                                                                     var declarationEvent = o as WorkPeriodDeclarationEvent;

                                                                     await DeletePeriod(declarationEvent);
                                                                 }));

        public override string Title => AppResources.StatusUpdateISPageTitle;

        public async Task DeletePeriod(WorkPeriodDeclarationEvent declarationEvent)
        {
            // The confirmation text shows the period's employer, start date and end date. The
            // period is removed only if the user confirms.
            var message = string.Format(AppResources.PopupStatusUpdateISDeleteConfirmationMessage, declarationEvent.Employer.Value,
                declarationEvent.StartDate.Value, declarationEvent.EndDate.Value);
            var goBack =
                await DialogManager.ShowMessageAsync(message,
                    AppResources.PopupStatusUpdateISDeleteConfirmationTitle,
                    AppResources.PopupStatusUpdateISDeleteConfirmationButtonOk,
                    AppResources.PopupStatusUpdateISDeleteConfirmationButtonCancel,
                    1000);
            if (goBack)
            {
                // `Remove` raises `CollectionChanged`, whose handler already calls `UpdateScreen`,
                // so the call below refreshes the screen a second time.
                DeclarationEvents.Remove(declarationEvent);
                UpdateScreen();
            }
        }
        public object CurrentSelectedItem { get; set; }

        /// <summary>
        /// With a model, the new period is a copy of it, so edits on the manage page leave the
        /// original untouched until submit. Without one, it takes the current declaration's period
        /// bounds and then loads its default values.
        /// </summary>
        private WorkPeriodDeclarationEvent NewPeriod(IFormModel o = null)
        {
            var declarationEvent = new WorkPeriodDeclarationEvent();
            if (o != null)
            {
                declarationEvent.CopyFrom(o);
            }
            else
            {
                declarationEvent.DeclarationPeriodStartDate = UserStatusDeclarationManager.CurrentDeclaration.DeclarationPeriodStartDate;
                declarationEvent.DeclarationPeriodEndDate = UserStatusDeclarationManager.CurrentDeclaration.DeclarationPeriodEndDate;
                declarationEvent.LoadDefaultValues();
            }
            return declarationEvent;
        }

        /// <summary>
        /// The submit delegate refreshes `AddTime` only when the start date changed. A moved period
        /// therefore sorts last among periods with the same start date, while an unchanged one
        /// keeps its place. The edited copy is written into the original object, which is then
        /// removed and re-inserted to restore the sort order.
        /// </summary>
        public async Task ModifyPeriod(WorkPeriodDeclarationEvent selectedPeriod)
        {
            _tracker.EditPeriod(this);
            await NavigationService.NavigateTo("StatusUpdateManageISWorkedPeriodPage",
                true, false,
                new StatusUpdateManageISWorkedPeriodPageInitParams
                {
                    DeclarationEvent = NewPeriod(selectedPeriod),
                    DeclarationEvents = DeclarationEvents,
                    Declaration = QuestionSource.Declaration,
                    SubmitDelegate = o =>
                    {
                        if ( selectedPeriod.StartDate.Value != o.StartDate.Value)
                        {
                            o.AddTime = CurrentClock.Now;
                        }
                        selectedPeriod.CopyFrom(o);
                        DeclarationEvents.Remove(selectedPeriod);
                        DeclarationEvents.AddSorted(selectedPeriod, SortedPredicate);
                        return NbItems;
                    },
                    Help = HelpText,
                    HelpTitle = HelpTitle,
                    IsModification = true,
                    PeriodCount = NbItems
                });
        }
        #endregion

        #region Protected and private methods

        /// <summary>
        /// The list also counts as valid when the question had periods before and the user has
        /// removed all of them.
        /// </summary>
        protected override bool IsDeclarationValid()
        {
	        return (QuestionSource.DeclarationEvent.Count > 0 && Declaration.Count == 0) 
	               || base.IsDeclarationValid();
        }

        protected override void Commit()
        {
            // When a previously non-empty list has been emptied, the declaration is marked
            // unmodified and the question is reset to `NOT_ANSWERED`. Any other state is marked
            // modified.
            if (QuestionSource.DeclarationEvent.Count > 0 && Declaration.Count == 0)
            {
                Declaration.IsModified = false;
                QuestionSource.Answer = AnswerState.NOT_ANSWERED;
            }
            else
            {
	            Declaration.IsModified = true;
            }
            QuestionSource.DeclarationEvent.CopyFrom(Declaration);
        }

        private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The only case is `default`, so every kind of collection change gets the same
            // refresh.
            switch (e.Action)
            {
                default:
	                RaisePropertyChanged(() => DeclarationEvents);
	                UpdateScreen();
	                break;
            }
        }

        #endregion

        #region Overriding methods

        public override void InitField()
        {
            InitializeDeclarationEvents();
        }

        /// <summary>
        /// The method is empty, so clearing leaves the period list as it is.
        /// </summary>
        public override void ClearField()
        {
        }

        /// <summary>
        /// This undoes the subscription made in `InitField`.
        /// </summary>
        public override void ClearEvents()
        {
            DeclarationEvents.CollectionChanged -= HandleCollectionChanged;
        }

        #region TrackingMethods

        /// <summary>
        /// Each of these overrides records its tracker event first and then hands off to the base
        /// implementation.
        /// </summary>
        public override Task Cancel()
        {
            _tracker.CancelClicked(this);
            return base.Cancel();
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        public override Task SubmitWhenValid()
        {
            _tracker.GoToNextPage(this);
            return base.SubmitWhenValid();
        }

        #endregion

        /// <summary>
        /// The header's add button reuses the top add command, so it is also tracked as an
        /// add-from-top.
        /// </summary>
        public override ExclusiveCommand RightButtonCommand => AddPeriodFromTopCommand;

        public override string RightButtonNormalIconSource => "status_update_work_period_add_in_navbar.png";

        public override string RightButtonAccessibilityName => AppResources.AccessibilityAddPeriod;

        public override bool RightButtonIsVisible => true;

        public override double HeaderRightButtonWidth => 25;

        public override double HeaderRightButtonHeight => 25;

        public override string HeaderRightButtonAccessibilityText => AppResources.StatusUpdateISAddPeriod;
        #endregion

        #region Refresh Methods
        /// <summary>
        /// Besides the base refresh, this re-notifies the count and the header and add-command
        /// bindings. `NbItems` is derived from the list and raises no notification of its own.
        /// </summary>
        public override void UpdateScreen()
        {
            base.UpdateScreen();
            RaisePropertyChanged(() => NbItems);
            RaisePropertyChanged(() => RightButtonIsVisible);
            RaisePropertyChanged(() => AddPeriodFromTopCommand);
            RaisePropertyChanged(() => AddPeriodFromBottomCommand);
            RaisePropertyChanged(() => RightButtonCommand);
        }

        /// <summary>
        /// The count is 0 while `DeclarationEvents` is still null, before `InitField` has run.
        /// </summary>
        public int NbItems => DeclarationEvents?.Count ?? 0;

        /// <summary>
        /// The information text is passed through the `FormatAccessible` extension for
        /// accessibility output.
        /// </summary>
        public string StatusUpdateISInformationsAccessible => AppResources.StatusUpdateISInformations.FormatAccessible();

        #endregion
    }
}
