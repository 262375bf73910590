/*
 * Holds the status-update periods fetched from the Brasabex service and tracks whether new dates
 * have appeared in the calendar. AsyncUpdate delegates to an UpdatableModelStateManager built over
 * this instance. As that manager's controller, this class exposes two members: GetDriverStatus,
 * which reports OK only while the configuration marks the calendar open, and UpdateData, which
 * reloads the periods. Assigning AllPeriod compares the new count with the count stored in
 * settings. When the count grew, it raises the stored HasNewDateInCalendar flag, then notifies
 * listeners.
 */
using GalaSoft.MvvmLight.Ioc;
using SeldeTo.Core.Model;
using Plugin.Settings.Abstractions;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Internal;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Services.StatusUpdate.Brasabex;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Model.StatusUpdate
{
    public class StatusUpdatePeriod : PeUpdatableModelBase<ModelStatus>, IUpdatableModelController<ModelStatus>, IStatusUpdatePeriod
    {
        /// <summary>
        /// Property names passed to OnPropertyChanged. Bindings must use the same strings.
        /// </summary>
        public const string PROPERTY_NAME_ALL_PERIOD = "AllPeriod";
        public const string PROPERTY_NAME_ALL_PERIOD_REFRESH_PENDING = "AllPeriodRefreshPending";
        public const string PROPERTY_NAME_HAS_NEW_DATE_IN_CALENDAR = "HasNewDateInCalendar";

        /// <summary>
        /// Keys into ISettings, so the period count and the new-date flag persist between runs of
        /// the app.
        /// </summary>
        public const string NB_DATE_IN_CALENDAR_SETTINGS_KEY = "statusUpdateCalendarNbDate";
        public const string NEW_DATE_IN_CALENDAR_SETTINGS_KEY = "statusUpdateCalendarNewDate";

        private readonly ILogger Logger = Log.ForContext<StatusUpdatePeriod>();

        private readonly IBrasabexStatusUpdateService _statusUpdateService;
        private readonly IAppConfigurationManager _configurationManager;
        private readonly UpdatableModelStateManager _stateManager;
        private readonly ISettings _settings;
        private List<StatusUpdatePeriodData> _allPeriod;

        [PreferredConstructor]
        public StatusUpdatePeriod(
            IAppConfigurationManager configurationManager,
            IBrasabexStatusUpdateService statusUpdateService,
            ISettings settings)
        {
            _configurationManager = configurationManager;
            _statusUpdateService = statusUpdateService;
            _settings = settings;
            // Built last and handed this instance as controller. The service, settings and
            // configuration fields are already assigned by then.
            _stateManager = new UpdatableModelStateManager(this, configurationManager);
        }

        internal override async Task AsyncUpdate()
        {
            await _stateManager.Update();
        }

        // -- Redéfinition des méthodes pour le update ---
        private async Task UpdateAllPeriod()
        {
            Logger.Info("StatusUpdatePeriod->UpdateAllPeriod");
            // Only StatusUpdatePeriods is checked for null. A null list leaves liste null, which
            // AllPeriod treats as an unknown count. An empty list gives a count of 0.
            var result = await _statusUpdateService.GetAllPeriods();

            var periods = result.StatusUpdatePeriods;
            List<StatusUpdatePeriodData> liste = null;
            if (periods != null)
            {
                liste = new List<StatusUpdatePeriodData>();
                foreach (var p in periods)
                {
                    liste.Add(new StatusUpdatePeriodData(p.StartDate, p.EndDate, p.PaymentDate));
                }
                //on ordonne les période en fonction de la dateDebut
                liste.Sort(delegate (StatusUpdatePeriodData p1, StatusUpdatePeriodData p2)
                {
                    // Ascending by StartDate, so the earliest-starting period comes first.
                    return DateTime.Compare(p1.StartDate, p2.StartDate);
                });
            }
            // Goes through the setter so the count check and the change notification run.
            AllPeriod = liste;
        }

        public UpdatableModelDriverStatus GetDriverStatus()
        {
            if (_configurationManager.IsStatusUpdateCalendarOpen)
            {
                return UpdatableModelDriverStatus.OK;
            }
            return UpdatableModelDriverStatus.DISABLED;
        }

        public async Task UpdateData(ModelStatus nextStatus)
        {
            await UpdateAllPeriod();
        }
        // ------------------------------------------------
        ModelStatus IUpdatableModelController<ModelStatus>.Status
        {
            // Explicit implementation that exposes the base Status to the controller interface.
            get => Status;
            set => Status = value;
        }

        public List<StatusUpdatePeriodData> AllPeriod
        {
            get { return _allPeriod; }
            set
            {
                // Stored before the check, because SaveAndCheckNbDateInCalendar reads _allPeriod.
                _allPeriod = value;

                SaveAndCheckNbDateInCalendar();
                
                OnPropertyChanged(PROPERTY_NAME_ALL_PERIOD);
            }
        }

        /// <summary>
        /// Permet de récupérer la première période qui maintient une ouverture pour une date données.
        /// </summary>
        /// <param name="date">Date maintenant la période ouverte</param>
        /// <returns>Période trouvée ou null</returns>
        public StatusUpdatePeriodData GetFirstPeriodAvailable(DateTime date)
        {
            // The sort below reorders the shared AllPeriod list in place, without raising a
            // property change.
            if (AllPeriod != null)
            {
                //on ordonne les période en fonction de la dateDebut
                AllPeriod.Sort(delegate (StatusUpdatePeriodData p1, StatusUpdatePeriodData p2)
                {
                    return DateTime.Compare(p1.StartDate, p2.StartDate);
                });

                var verifiedPeriods = new List<StatusUpdatePeriodData>();

                // Keeps periods that start on or after date or end on or after it.
                // DateTime.Compare includes the time of day. Example: date = 10 Mar with periods
                // 1–5 Mar, 8–15 Mar and 1–5 Apr. The first is dropped; the other two are kept.
                foreach (var p in AllPeriod)
                {
                    //si une période valide existe (la date est dans la période ou est après le début)
                    if (DateTime.Compare(p.StartDate, date) >= 0 || DateTime.Compare(p.EndDate, date) >= 0)
                    {
                        verifiedPeriods.Add(p);
                    }
                }

                if(verifiedPeriods.Count > 0)
                {
                    // Because of the sort, this is the earliest-starting kept period. In the
                    // example above that is 8–15 Mar. Null is returned when AllPeriod is null or
                    // nothing qualifies.
                    return verifiedPeriods[0];
                }
            }

            return null;
        }

        public void SaveAndCheckNbDateInCalendar()
        {
            //On accéde pas à la liste AllPeriod car elle peut être null et ce cas correspond à un nombre de date restant non déteminé
            //Exemple: l'utilisateur à ouvert mais la requête n'a pas encore abouti. Ceci ne mérite pas de notifier l'utilisateur de changement de dossier
            if (_allPeriod != null) 
            {
                // Defaults to -1 when nothing is stored yet, so the first successful load records
                // a count without flagging new dates.
                int previousNbDateInCalendar = _settings.GetValueOrDefault(NB_DATE_IN_CALENDAR_SETTINGS_KEY, -1);

                int currentNbOfPeriod = 0;

                if (AllPeriod != null)
                {
                    currentNbOfPeriod = AllPeriod.Count;
                }

                // Only an increase sets the flag. Example: stored 3 and new count 5 sets the flag
                // and stores 5. Stored 5 and new count 4 just stores 4, and a later 5 then flags
                // again. The flag is never cleared here.
                if(previousNbDateInCalendar > -1 && currentNbOfPeriod > previousNbDateInCalendar)
                {
                    HasNewDateInCalendar = true;
                }

                _settings.AddOrUpdateValue(NB_DATE_IN_CALENDAR_SETTINGS_KEY, currentNbOfPeriod);
            }
        }

        /// <summary>
        /// Read from settings on every access, defaulting to false. The setter writes and notifies
        /// only when the value changes, so assigning true twice raises a single event.
        /// </summary>
        public bool HasNewDateInCalendar
        {
            get 
            {
                return _settings.GetValueOrDefault(NEW_DATE_IN_CALENDAR_SETTINGS_KEY, false);
            }
            set
            {
                if(HasNewDateInCalendar != value)
                {
                    _settings.AddOrUpdateValue(NEW_DATE_IN_CALENDAR_SETTINGS_KEY, value);
                    OnPropertyChanged(PROPERTY_NAME_HAS_NEW_DATE_IN_CALENDAR);
                }
            }
        }
    }
}
