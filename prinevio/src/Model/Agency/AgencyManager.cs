/*
 * Holds the state of agency searching: place suggestions for a typed text, and a cached agency
 * search result. StartGetPlaces queues GetPlaces on the task scheduler, which replaces Places and
 * raises PlacesChanged. The Configure methods install a search agent, and setting it raises
 * NeedRefreshAgencies. SearchAgencies then runs that agent against the agency service once and
 * returns the stored result on later calls until another configuration is set. Init and Dispose
 * both cancel the scheduler's tasks, and Init also resets the places and the refresh flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Agency.Search;
using prinevio.Sources.Services.Agency;
using NormeZo.LoggerFacade;
using NormeZo.Tasks.Schedulers;
using Xamarin.Essentials;

namespace prinevio.Sources.Model.Agency
{
    /// <summary>
    /// Manages the Search data
    /// </summary>
    public class AgencyManager : IAgencyManager
    {
        private readonly ILogger Logger = Log.ForContext<AgencyManager>();

        private readonly ITaskScheduler _taskScheduler;
        private readonly IAgencyService _agencyService;

        private bool _disposed;
        private IAgenciesSearchResult _agenciesSearchResult;
        private List<Place> _places;
        private IAgenciesSearchAgent _agenciesSearchAgent;

        /// <inheritdoc />
        public AgencyManager(ITaskScheduler taskScheduler, IAgencyService agencyService)
        {
            _taskScheduler = taskScheduler;
            _agencyService = agencyService;
        }

        /// <inheritdoc />
        public void Init()
        {
            _taskScheduler.CancelAllTasks();

            // The new list is never the current reference, so PlacesChanged always fires here.
            Places = new List<Place>();
            NeedRefreshAgencies = false;
        }

        #region IDisposable

        /// <summary>
        /// Disposes the manager
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag turns repeated Dispose calls into no-ops, and tasks are cancelled only on the
        /// disposing path.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _taskScheduler.CancelAllTasks();
                }

                _disposed = true;
            }
        }

        #endregion

        #region Places

        /// <summary>
        /// Fires whenever the places are updated
        /// </summary>
        public event EventHandler PlacesChanged;

        /// <inheritdoc />
        public List<Place> Places
        {
            get => _places;
            internal set
            {
                // This compares references, so reassigning the same list raises nothing, while a
                // new list with equal contents still fires PlacesChanged.
                if (value != _places)
                {
                    _places = value;
                    PlacesChanged?.Invoke(this, null);
                }
            }
        }

        /// <inheritdoc />
        public void StartGetPlaces(string searchedPlace)
        {
            // Each lookup gets its own token source, handed to the scheduler along with the task.
            var cts = new CancellationTokenSource();
            _taskScheduler.QueueTask(() => GetPlaces(searchedPlace, cts.Token), cts);
        }

        internal async Task GetPlaces(string searchedPlace, CancellationToken cancellationToken)
        {
            try
            {
                // Blank or whitespace text clears the suggestions without calling the service.
                if (string.IsNullOrWhiteSpace(searchedPlace))
                {
                    Places = new List<Place>();
                    return;
                }

                List<Place> places = await _agencyService.GetPlaces(searchedPlace, cancellationToken);
                // An empty answer keeps the previous suggestions and raises no event. For example,
                // "Par" yields 3 places and then "Parx" yields none, so the 3 stay.
                if (places.Any())
                {
                    Places = places;
                }
            }
            catch (TaskCanceledException ex)
            {
                // The task is fire-and-forget, so failures are only logged here. Cancellation is
                // logged at debug level, and any other error at error level.
                Logger.Debug("GetPlaces: DEBUG {0}.", ex.Message, ex);
            }
            catch (Exception ex)
            {
                Logger.Error("GetPlaces: ERROR {0}.", ex.Message, ex);
            }
        }

        #endregion

        /// <inheritdoc />
        public void ConfigureAgenciesSearchNearPlace(Place place)
        {
            AgenciesSearchAgent = new AgenciesNearPlaceSearchAgent(place);
        }

        /// <inheritdoc />
        public void ConfigureAgenciesSearchNearLocation(Location position)
        {
            AgenciesSearchAgent = new AgenciesNearPositionSearchAgent(position);
        }

        /// <inheritdoc />
        public async Task<IAgenciesSearchResult> SearchAgencies()
        {
            if (AgenciesSearchAgent == null)
            {
                Logger.Error("You should set a search configuration before calling SearchAgencies");
                throw new InvalidOperationException("missing agencies search configuration");
            }

            // The flag is cleared before awaiting, so if PerformSearch throws, later calls return
            // the previous result, which is null before any successful search.
            if (NeedRefreshAgencies)
            {
                NeedRefreshAgencies = false;
                _agenciesSearchResult = await AgenciesSearchAgent.PerformSearch(_agencyService);
            }

            return _agenciesSearchResult;
        }

        #region Search agent

        /// <inheritdoc />
        public bool NeedRefreshAgencies { get; private set; }

        internal IAgenciesSearchAgent AgenciesSearchAgent
        {
            get => _agenciesSearchAgent;
            set
            {
                // Any assignment, even of the same agent, forces the next SearchAgencies to query
                // again.
                _agenciesSearchAgent = value;
                NeedRefreshAgencies = true;
            }
        }

        /// <inheritdoc />
        public bool IsAgenciesSearchNearPosition => AgenciesSearchAgent is AgenciesNearPositionSearchAgent;

        #endregion
    }
}
