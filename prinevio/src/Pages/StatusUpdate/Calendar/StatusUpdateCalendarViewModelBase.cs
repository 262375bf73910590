/*
 * Wraps each period of the injected status update model in a StatusUpdateManagedPeriod and exposes
 * them as a bindable collection, along with a flag that is set when periods exist but none is
 * checked. The constructor subscribes to the model's PropertyChanged and to app resume, then
 * builds the collection. When the model's AllPeriod changes, existing wrappers are reused by year
 * and month, new ones are created for the rest, and the list is sorted by start date. OnAppearing
 * and resume re-query each wrapper's checked status one after another, recompute the flag and
 * raise a change notification for AllPeriod.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Pages.StatusUpdate.Calendar.Model;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.StatusUpdate.Calendar;
using NormeZo.Application.LifeCycle;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.Calendar
{
    public class StatusUpdateCalendarViewModelBase : PeViewModelBase
    {
        /// <summary>
        /// Shared with subclasses; its AllPeriod change is what triggers a rebuild or merge of the
        /// wrapper collection.
        /// </summary>
        protected readonly IStatusUpdatePeriod Model;
        private readonly IStatusUpdateCalendarService _calendarService;
        private readonly IModalActionsManager _modalActionsManager;

        /// <summary>
        /// Stays null until the first InitAllManagedPeriod; that null is how InitAllManagedPeriod
        /// chooses between creating and merging.
        /// </summary>
        private ObservableCollection<StatusUpdateManagedPeriod> _allPeriod;
        private bool _hasNoPeriodInPhoneCalendar;

        public StatusUpdateCalendarViewModelBase(ISessionManager session, ILoginNavigationService navigationService, IStatusUpdatePeriod statusUpdatePeriod, IStatusUpdateCalendarService calendarService, IBareApplicationLifeCycle applicationLifeCycle, IModalActionsManager modalActionsManager) : base(session, navigationService)
        {
            Model = statusUpdatePeriod;
            _calendarService = calendarService;
            _modalActionsManager = modalActionsManager;
            // Cleanup removes this handler, so Cleanup must run once the view model is discarded.
            Model.PropertyChanged += OnModelChanged;

            applicationLifeCycle.OnAppResume += (l, args) =>
            {
                VerifyCheckedStatusForEachItem();
                UpdateScreen();
            };

            // Runs after the subscription, so the collection is filled before the first
            // OnAppearing.
            InitAllManagedPeriod();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            VerifyCheckedStatusForEachItem();
            UpdateScreen();
        }

        public override void Cleanup()
        {
            base.Cleanup();
            Model.PropertyChanged -= OnModelChanged;
        }

        protected virtual void UpdateScreen()
        {
            RaisePropertyChanged(() => AllPeriod);
        }

        protected virtual void OnModelChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other model property are ignored.
            if (e.PropertyName.Equals(nameof(IStatusUpdatePeriod.AllPeriod)))
            {
                InitAllManagedPeriod();
            }
        }

        private async Task VerifyCheckedStatusForEachItem()
        {
            // With a null or empty collection no wrapper is queried, but the flag below is still
            // recomputed.
            if (AllPeriod != null && AllPeriod.Count > 0)
            {
                foreach (var period in AllPeriod)
                {
                    await period.UpdateCheckedStatus();
                }
            }
            CheckHasNoPeriodInPhoneCalendar();
        }

        private void InitAllManagedPeriod()
        {
            // Later calls merge instead of rebuilding so existing wrappers and their checked state
            // are kept.
            if (AllPeriod == null)
            {
                AllPeriod = CreatePeriods();
            }
            else
            {
                MergeAllPeriod();
            }
            
            VerifyCheckedStatusForEachItem();
        }

        private ObservableCollection<StatusUpdateManagedPeriod> CreatePeriods()
        {
            var result = new ObservableCollection<StatusUpdateManagedPeriod>();
            if (Model.AllPeriod != null && Model.AllPeriod.Count > 0)
            {
                foreach (var period in Model.AllPeriod)
                {
                    // The callback posts UpdateScreen to the UI thread, whichever thread the
                    // wrapper calls it from.
                    result.Add(new StatusUpdateManagedPeriod(_calendarService, period, () =>
                        Device.BeginInvokeOnMainThread(UpdateScreen)));
                }
            }
            
            return result;
        }

        private void MergeAllPeriod()
        {
            // When the model has no periods, the current collection is left as it is, not cleared.
            if (Model.AllPeriod != null && Model.AllPeriod.Count > 0)
            {
                var tempList = new List<StatusUpdateManagedPeriod>();

                foreach (var itemPeriod in Model.AllPeriod)
                {
                    // Matching is by month and year only, so a period starting on the 15th reuses
                    // the wrapper whose period starts on the 1st of that month, and the reused
                    // wrapper keeps its old Period.
                    var alreadyItem = GetAlreadyLoadedManagedPeriod(itemPeriod);
                    if (alreadyItem != null)
                    {
                        tempList.Add(alreadyItem);
                    }
                    else
                    {
                        tempList.Add(new StatusUpdateManagedPeriod(_calendarService, itemPeriod, () =>
                            Device.BeginInvokeOnMainThread(UpdateScreen)));
                    }
                }

                tempList.Sort((p1, p2) => DateTime.Compare(p1.Period.StartDate, p2.Period.StartDate));

                // Replacing the whole collection through the setter raises one notification rather
                // than one per item.
                AllPeriod = new ObservableCollection<StatusUpdateManagedPeriod>(tempList);
            }
        }
        
        private StatusUpdateManagedPeriod GetAlreadyLoadedManagedPeriod(StatusUpdatePeriodData period)
        {
            foreach (var itemAllPeriod in AllPeriod)
            {
                // Returns the first match, so two model periods in the same month both map to that
                // one wrapper.
                if (itemAllPeriod.Period.StartDate.Month == period.StartDate.Month)
                {
                    if (itemAllPeriod.Period.StartDate.Year == period.StartDate.Year)
                    {
                        return itemAllPeriod;
                    }
                }
            }
            return null;
        }


        public ObservableCollection<StatusUpdateManagedPeriod> AllPeriod
        {
            get => _allPeriod;
            set
            {
                _allPeriod = value;
                // Raised on every assignment, with no check that the value changed.
                UpdateScreen();
            }
        }


        private void CheckHasNoPeriodInPhoneCalendar()
        {
            if (AllPeriod != null)
            {
                foreach (var item in AllPeriod)
                {
                    if (item.Checked)
                    {
                        HasNoPeriodInPhoneCalendar = false;
                        return;
                    }
                }
            }
            
            // Reached only when no item is checked: three unchecked periods give true, while an
            // empty or null collection gives false.
            HasNoPeriodInPhoneCalendar = AllPeriod != null && AllPeriod.Count > 0;
        }

        public bool HasNoPeriodInPhoneCalendar
        {
            get => _hasNoPeriodInPhoneCalendar;

            set
            {
                // Notifies only on a real change.
                if (_hasNoPeriodInPhoneCalendar != value)
                {
                    _hasNoPeriodInPhoneCalendar = value;
                    RaisePropertyChanged(()=> HasNoPeriodInPhoneCalendar);
                }
            }
        }


        public IModalActionsManager ModalActionsManager
        {
            get { return _modalActionsManager; }
        }
    }
}
