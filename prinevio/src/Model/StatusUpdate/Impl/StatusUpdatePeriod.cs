/*
 * Keeps the list of status update calendar periods fetched from the status update service, sorted
 * by start date, and tracks in settings whether that list has grown. An update goes through
 * AsyncUpdate to the state manager, which is built with this instance as its controller;
 * UpdateData then fetches the periods and assigns AllPeriod. Each assignment compares the new
 * count with the count saved in settings, may raise HasNewDateInCalendar, saves the new count and
 * notifies listeners. GetDriverStatus reports the model as disabled whenever the app configuration
 * says the calendar is closed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using prinevio.Sources.Model.Config;
using prinevio.Sources.Model.Internal;
using prinevio.Sources.Services.StatusUpdate;
using prinevio.Sources.Services.StatusUpdate.Dto;
using Serilog;
using Plugin.Settings.Abstractions;

namespace prinevio.Sources.Model.StatusUpdate.Impl
{
    public class StatusUpdatePeriod : PeUpdatableModelBase<ModelStatus>, IUpdatableModelController<ModelStatus>, IStatusUpdatePeriod
    {
        /// <summary>
        /// Property names passed to OnPropertyChanged so listeners can tell which value changed.
        /// </summary>
        public const string PROPERTY_NAME_ALL_PERIOD                = "AllPeriod";
        public const string PROPERTY_NAME_ALL_PERIOD_REFRESH_PENDING = "AllPeriodRefreshPending";
        public const string PROPERTY_NAME_HAS_NEW_DATE_IN_CALENDAR = "HasNewDateInCalendar";

        /// <summary>
        /// Settings keys, so the saved period count and the new-date flag outlast this instance.
        /// </summary>
        public const string NB_DATE_IN_CALENDAR_SETTINGS_KEY = "statusUpdateCalendarNbDate";
        public const string NEW_DATE_IN_CALENDAR_SETTINGS_KEY = "statusUpdateCalendarNewDate";


        private readonly IStatusUpdateService _statusUpdateService;
        private readonly IAppConfigManager        _configManager;
        private readonly UpdatableModelStateManager _stateManager;
        private readonly ISettings _settings;

        private readonly ILogger Logger = Log.ForContext<StatusUpdatePeriod>();
        private List<StatusUpdatePeriodDto>    _allPeriod;

        [PreferredConstructor]
        public StatusUpdatePeriod(IAppConfigManager  configManager, IStatusUpdateService statusUpdateService, ISettings settings)
        {
            _statusUpdateService        = statusUpdateService;
            _configManager              = configManager;
            _settings = settings;

            // The state manager receives this instance through its controller interface, which
            // exposes the explicit Status, IsUpdatePending and IsDirty members below.
            _stateManager = new UpdatableModelStateManager(this, configManager);
        }

        protected override async System.Threading.Tasks.Task AsyncUpdate()
        {
            await _stateManager.Update();
        }

        async Task UpdateAllPeriod()
        {
            Logger.Information("StatusUpdatePeriod->UpdateAllPeriod");
            // If the service returns a null period list, it is assigned as is and AllPeriod
            // becomes null.
            StatusUpdatePeriodListDto updatePeriodListDto = await _statusUpdateService.GetAllPeriods();
            List<StatusUpdatePeriodDto> Periods = updatePeriodListDto.StatusUpdatePeriods;
            if (Periods != null)
            {
                // Sorted here so that AllPeriod is already in start date order when listeners get
                // the change notification.
                Periods.Sort((p1, p2) => DateTime.Compare(p1.StartDate, p2.StartDate)); 
            }
            AllPeriod = Periods;
        }

        ModelStatus IUpdatableModelController<ModelStatus>.Status
        {
            get { return Status; }
            set { Status = value; }
        }

        public UpdatableModelDriverStatus GetDriverStatus()
        {
            // Reads the calendar flag through the IConfigProvider view of the configuration
            // manager.
            return ((IConfigProvider)_configManager).IsStatusUpdateCalendarOpen
                       ? UpdatableModelDriverStatus.OK
                       : UpdatableModelDriverStatus.DISABLED;
        }

        public async System.Threading.Tasks.Task UpdateData(ModelStatus nextStatus)
        {
            await UpdateAllPeriod();
        }

        public List<StatusUpdatePeriodDto> AllPeriod
        {
            get { return _allPeriod; }

            set
            {
                _allPeriod = value;
                // The count check runs before the AllPeriod notification, so any
                // HasNewDateInCalendar notification arrives first.
                SaveAndCheckNbDateInCalendar();
                OnPropertyChanged(PROPERTY_NAME_ALL_PERIOD);
            }
        }

        /// <summary>
        /// Indicate that a new date is available in the status update calendar
        /// </summary>
        public bool HasNewDateInCalendar
        {
            get { return _settings.GetValueOrDefault(NEW_DATE_IN_CALENDAR_SETTINGS_KEY, false); }
            set
            {
                // Settings are written and a notification raised only on a real change, so setting
                // true twice notifies once.
                if (HasNewDateInCalendar != value)
                {
                    _settings.AddOrUpdateValue(NEW_DATE_IN_CALENDAR_SETTINGS_KEY , value);
                    OnPropertyChanged(PROPERTY_NAME_HAS_NEW_DATE_IN_CALENDAR);
                }
            }
        }

        public StatusUpdatePeriodDto GetFirstPeriodAvailable(DateTime date)
        {
            if(AllPeriod != null)
            {
                // Sorts the stored list in place without raising a property change.
                AllPeriod.Sort((p1, p2) => DateTime.Compare(p1.StartDate, p2.StartDate));
                var goodDate = new List<StatusUpdatePeriodDto>();

                foreach (var period in AllPeriod)
                {
                    // Keeps a period that starts on or after the date or ends on or after it; with
                    // periods 1 to 10 January and 1 to 10 February and the date 5 January, the
                    // January period matches because it ends after that date.
                    if(DateTime.Compare(period.StartDate, date) >= 0 || DateTime.Compare(period.EndDate, date) >= 0)
                        goodDate.Add(period);
                }

                if (goodDate.Count > 0)
                {
                    return goodDate[0];
                }
            }

            return null;
        }

        public void SaveAndCheckNbDateInCalendar()
        {
            if (AllPeriod != null)
            {
                // -1 means no count has been saved yet, so the first list loaded never sets the
                // flag.
                var nbDateInCalendar = _settings.GetValueOrDefault(NB_DATE_IN_CALENDAR_SETTINGS_KEY, -1);

                int currentNbDate = 0;
                if (AllPeriod != null)
                {
                    currentNbDate = AllPeriod.Count;
                }

                // With 3 saved and 5 loaded the flag is set; with 5 saved and 3 loaded it is left
                // as it is, and this method never clears it.
                if (nbDateInCalendar > -1 && currentNbDate > nbDateInCalendar)
                {
                    // on affiche le picto d'avertissement
                    HasNewDateInCalendar = true;
                }

                // The current count is saved every time, so only growth since the last load is
                // flagged.
                _settings.AddOrUpdateValue(NB_DATE_IN_CALENDAR_SETTINGS_KEY, currentNbDate);
            }
        }

        bool IUpdatableModelController<ModelStatus>.IsUpdatePending { set { IsUpdatePending = value; } }

        bool IUpdatableModelController<ModelStatus>.IsDirty { get { return this.IsDirty; } set { this.IsDirty = value; } }
    }
}
