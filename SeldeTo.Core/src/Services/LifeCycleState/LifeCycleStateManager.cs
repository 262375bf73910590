/*
 * Runs a state machine of registered lifecycle states, moving between them and forwarding app
 * start, resume and sleep to whichever state is current. States are registered once per concrete
 * type; then Start enters the default state, and Next asks the current state for its successor.
 * Entering goes through GoToState, which holds _semaphore while it skips states that decline
 * OnEnter. Next and the app event handlers briefly take and release that semaphore, so they wait
 * for any running transition. An app start that arrives before any state exists is stored and
 * replayed by Start.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Application.LifeCycle;
using NormeZo.LoggerFacade;

namespace SeldeTo.Core.Services.LifeCycleState
{
    public class LifeCycleStateManager : ILifeCycleStateManager, IDisposable
    {
        private static readonly ILogger Logger = Log.ForContext<LifeCycleStateManager>();

        public const string ALREADY_REGISTERED_ERROR_MESSAGE = "Class {0} is already registered for LifeCycleStateManager.Register.";
        public const string CANNOT_BE_NULL_ERROR_MESSAGE = "Class cannot be null for LifeCycleStateManager.Register";
        public const string CANNOT_GO_TO_UNREGISTER_STATE_ERROR_MESSAGE = "Cannot go to an unregister ApplicationLifeCycle State";
        /// <summary>
        /// Set to true in the parameters passed to Next of a state whose OnEnter returned false; it
        /// is added once and never overwritten.
        /// </summary>
        public const string PREVISOUS_STATE_IGNORED_KEY = "previousStateIgnoredKey";

        private readonly IApplicationLifeCycle _applicationLifeCycle;
        /// <summary>
        /// GoToState holds this for the whole transition; the other members wait on it only as a
        /// barrier.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// One slot held for the whole of Next, so two Next calls never read and exit the same state.
        /// </summary>
        private readonly SemaphoreSlim _nextSemaphore = new SemaphoreSlim(1, 1);
        private bool _isAppStartAsked;
        /// <summary>
        /// Holds the start event received while CurrentState was null, until Start replays it.
        /// </summary>
        private EventArgs _appStartEvt;
        private bool _disposed = false;

        public LifeCycleStateManager(IApplicationLifeCycle applicationLifeCycle)
        {
            _applicationLifeCycle = applicationLifeCycle;
            // The manager subscribes itself here; Dispose removes these handlers, and _disposed
            // makes a second Dispose do nothing.
            _applicationLifeCycle.OnAppStart += OnAppStart;
            _applicationLifeCycle.OnAppResume += OnAppResume;
            _applicationLifeCycle.OnAppSleep += OnAppSleep;
        }

        /// <summary>
        /// Null until the first GoToState that ends on a state. The public setter lets outside code
        /// replace it without OnEnter or OnExit running.
        /// </summary>
        public ILifeCycleState CurrentState { get; set; }
        public readonly Dictionary<Type, ILifeCycleState> States = new Dictionary<Type, ILifeCycleState>();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                if (disposing)
                {
                    _applicationLifeCycle.OnAppStart -= OnAppStart;
                    _applicationLifeCycle.OnAppResume -= OnAppResume;
                    _applicationLifeCycle.OnAppSleep -= OnAppSleep;
                }
            }
        }

        /// <summary>
        /// Keys by runtime type, so two instances of the same class cannot both be registered; null
        /// or a repeat is logged and throws InvalidOperationException.
        /// </summary>
        public void Register(ILifeCycleState state)
        {
            if (state != null)
            {
                var key = state.GetType();
                if (States.ContainsKey(key))
                {
                    Logger.Error("{0}", string.Format(ALREADY_REGISTERED_ERROR_MESSAGE, key));
                    throw new InvalidOperationException(string.Format(ALREADY_REGISTERED_ERROR_MESSAGE, key));
                }

                States.Add(key, state);
                Logger.Verbose("Register LifeCycleState : {0}", key);
            }
            else
            {
                Logger.Error(CANNOT_BE_NULL_ERROR_MESSAGE);
                throw new InvalidOperationException(CANNOT_BE_NULL_ERROR_MESSAGE);
            }
        }

        /// <summary>
        /// set the defaultState and enter on it
        /// </summary>
        /// <param name="defaultState"></param>
        /// <returns></returns>
        public virtual async Task Start(Type defaultState)
        {
            if (defaultState == null)
            {
                throw new ArgumentNullException(nameof(defaultState), "Start state should be defined and registered on manager.");
            }

            Logger.Debug("LifeCycleStateManager.Start : StartState={0}", defaultState);
            await GoToState(defaultState);

            // Replays a start event that OnAppStartAsync recorded while no state was current, then
            // clears it so it is delivered only once.
            if (_isAppStartAsked && CurrentState != null)
            {
                await CurrentState.OnAppStart(_appStartEvt);
                _appStartEvt = null;
                _isAppStartAsked = false;
            }
        }

        /// <summary>
        /// Exit current state window and go to next state window
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public virtual async Task Next(Dictionary<string, object> parameters = null)
        {
            await _nextSemaphore.WaitAsync();
            try
            {
                // Waiting and at once releasing makes Next wait for any GoToState already holding
                // the semaphore, without keeping it; GoToState below takes it again.
                try
                {
                    await _semaphore.WaitAsync();
                }
                finally
                {
                    _semaphore.Release();
                }

                if (CurrentState != null)
                {
                    // A null successor keeps the current state and skips OnExit.
                    var nextState = await CurrentState.Next(parameters);

                    if (nextState != null)
                    {
                        // The old state's OnExit runs before the new state's OnEnter inside
                        // GoToState.
                        await CurrentState.OnExit();

                        await GoToState(nextState, parameters);
                    }
                    else
                    {
                        Logger.Debug("LifeCycleStateManager.Next({1}) Do not change state : CurrentState={0}, Next()=null",
                            CurrentState.GetType(), parameters);
                    }
                }
                else
                {
                    Logger.Debug("LifeCycleStateManager.Next({0}) Do not change state : CurrentState=null", parameters);
                }
            }
            finally
            {
                _nextSemaphore.Release();
            }
        }

        /// <summary>
        /// exit the currentState to go to the next wanted state
        /// </summary>
        /// <param name="stateType"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public virtual async Task GoToState(Type stateType, Dictionary<string, object> parameters = null)
        {
            try
            {
                await _semaphore.WaitAsync();
                ILifeCycleState nextState = null;

                var shouldGoToNextState = true;
                // Walks the chain of states until one accepts OnEnter. Example: in GoToState(A),
                // A.OnEnter returns false and A.Next returns B, whose OnEnter returns true. The
                // parameters gain the ignored flag, the loop ends on B, and CurrentState becomes
                // B.
                while (stateType != null && shouldGoToNextState)
                {
                    nextState = GetStateFromType(stateType);
                    shouldGoToNextState = !await nextState.OnEnter();

                    Logger.Debug("LifeCycleStateManager.GoToState : CurrentState={0}, New={1}, IsIgnored={2}",
                        CurrentState?.GetType(), nextState?.GetType(), !shouldGoToNextState);

                    if (shouldGoToNextState)
                    {
                        if (parameters == null)
                        {
                            parameters = new Dictionary<string, object>();
                        }

                        if (!parameters.ContainsKey(PREVISOUS_STATE_IGNORED_KEY))
                        {
                            parameters.Add(PREVISOUS_STATE_IGNORED_KEY, true);
                        }

                        // A null successor from a declining state ends the loop with stateType
                        // null.
                        stateType = await nextState.Next(parameters);
                    }
                }

                // Set only when the chain ended on an accepting state; if it ran out with null,
                // CurrentState stays as before.
                if (stateType != null)
                {
                    CurrentState = nextState;
                }
            }
            catch (Exception e)
            {
                // Logs and rethrows, so an unregistered type or a failing state callback reaches
                // the caller, while finally still frees the semaphore.
                Logger.Error("LifeCycleStateManager.GoToState ERROR message={0}", e.Message, e);
                throw;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// async void so it matches the lifecycle event signature; it cannot be awaited, so code
        /// that needs completion can await OnAppStartAsync instead.
        /// </summary>
        public virtual async void OnAppStart(EventArgs evt)
        {
            await OnAppStartAsync(evt);
        }

        public virtual async Task OnAppStartAsync(EventArgs evt)
        {
            try
            {
                await _semaphore.WaitAsync();
            }
            finally
            {
                _semaphore.Release();
            }

            Logger.Debug("LifeCycleStateManager.OnAppStart : CurrentState={0}", CurrentState);
            if (CurrentState != null)
            {
                await CurrentState.OnAppStart(evt);
            }
            else
            {
                // With no current state yet, the event is stored for Start instead of being
                // dropped; only the latest such event is kept.
                _isAppStartAsked = true;
                _appStartEvt = evt;
            }
        }

        public virtual async void OnAppResume(long sleepTime, EventArgs evt)
        {
            await OnAppResumeAsync(sleepTime, evt);
        }

        public virtual async Task OnAppResumeAsync(long sleepTime, EventArgs evt)
        {
            try
            {
                await _semaphore.WaitAsync();
            }
            finally
            {
                _semaphore.Release();
            }

            Logger.Debug("LifeCycleStateManager.OnAppResume : CurrentState={0}, sleepTime={1}", CurrentState, sleepTime);
            // Unlike start, a resume arriving with no current state is not stored.
            if (CurrentState != null)
            {
                await CurrentState.OnAppResume(sleepTime, evt);
            }
        }

        public virtual async void OnAppSleep(long sleepTime)
        {
            await OnAppSleepAsync(sleepTime);
        }

        public virtual async Task OnAppSleepAsync(long sleepTime)
        {
            try
            {
                await _semaphore.WaitAsync();
            }
            finally
            {
                _semaphore.Release();
            }

            Logger.Debug("LifeCycleStateManager.OnAppSleep : CurrentState={0}, sleepTime={1}", CurrentState, sleepTime);
            // A sleep with no current state is likewise dropped.
            if (CurrentState != null)
            {
                await CurrentState.OnAppSleep(sleepTime);
            }
        }

        /// <summary>
        /// Throws rather than returning null, so GoToState never calls OnEnter on a missing state.
        /// </summary>
        private ILifeCycleState GetStateFromType(Type stateType)
        {
            if (States.ContainsKey(stateType))
            {
                return States[stateType];
            }
            else
            {
                Logger.Error(CANNOT_GO_TO_UNREGISTER_STATE_ERROR_MESSAGE);
                throw new InvalidOperationException(CANNOT_GO_TO_UNREGISTER_STATE_ERROR_MESSAGE);
            }
        }

        /// <summary>
        /// Builds a new list from the registered keys on each read; changing it does not affect
        /// States.
        /// </summary>
        public List<Type> AllStateType
        {
            get
            {
                var lstType = new List<Type>();

                foreach (var state in States)
                {
                    lstType.Add(state.Key);
                }

                return lstType;
            }
        }
    }
}
