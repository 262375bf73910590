/*
 * Holds lifecycle states keyed by their runtime type and forwards the application's start, resume
 * and sleep events to the current one. The constructor subscribes to those three events on
 * IApplicationLifeCycle, and Dispose removes the same handlers. Callers must Register every state
 * and then Init with a registered type before any event arrives, because the handlers call
 * CurrentState without a null check. GoToState then moves between states, calling OnExit on the
 * old state before OnEnter on the new one.
 */
using System;
using System.Collections.Generic;
using Serilog;
using SeldeTo.Core.Services.LifeCycle;
using SeldeTo.Core.Services.LifeCycle.StateManager;

namespace SeldeTo.Core.Services.LifeCycle.StateManager.Impl
{
    public class ApplicationLifeCycleStateManager : IApplicationLifeCycleStateManager, IDisposable
    {
        public const string ALREADY_REGISTERED_ERROR_MESSAGE = "Class {0} is already registered for ApplicationLifeCycleStateManager.Register.";
        public const string CANNOT_BE_NULL_ERROR_MESSAGE = "Class cannot be null for ApplicationLifeCycleStateManager.Register";
        public const string CANNOT_GO_TO_UNREGISTER_STATE_ERROR_MESSAGE = "Cannot go to an unregister ApplicationLifeCycle State";
        public const string CANNOT_INIT_WITH_UNREGISTER_STATE_ERROR_MESSAGE = "Cannot init state manager with an unregister ApplicationLifeCycle State";

        private readonly IApplicationLifeCycle _applicationLifeCycle;

        /// <summary>
        /// Logger
        /// </summary>
        private ILogger Logger = Log
            .ForContext<ApplicationLifeCycleStateManager>();

        /// <summary>
        /// Keyed by each state's exact runtime type, so lookups by a base class or interface type
        /// never match.
        /// </summary>
        public readonly Dictionary<Type, IApplicationLifeCycleState> States = new Dictionary<Type, IApplicationLifeCycleState>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ApplicationLifeCycleStateManager(IApplicationLifeCycle applicationLifeCycle)
        {
            _applicationLifeCycle = applicationLifeCycle;
            _applicationLifeCycle.OnAppStart += OnAppStart;
            _applicationLifeCycle.OnAppResume += OnAppResume;
            _applicationLifeCycle.OnAppSleep += OnAppSleep;
        }

        /// <summary>
        /// Current state
        /// </summary>
        public IApplicationLifeCycleState CurrentState { get; set; }

        public void Dispose()
        {
            _applicationLifeCycle.OnAppStart -= OnAppStart;
            _applicationLifeCycle.OnAppResume -= OnAppResume;
            _applicationLifeCycle.OnAppSleep -= OnAppSleep;
        }

        /// <summary>
        /// Register a state controller
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public void Register(IApplicationLifeCycleState state)
        {
            // A null state is logged and then throws InvalidOperationException rather than an
            // argument exception.
            if (state != null)
            {
                var type = state.GetType();

                // Only one instance per concrete class is allowed, so a second instance of the
                // same class throws, while a subclass counts as a distinct key.
                if (States.ContainsKey(type))
                {
                    Logger.Error("{0}", string.Format(ALREADY_REGISTERED_ERROR_MESSAGE, type));
                    throw new InvalidOperationException(string.Format(ALREADY_REGISTERED_ERROR_MESSAGE, type));
                }

                States.Add(type, state);
                Logger.Verbose("Register ApplicationLifeCycleState : {0}", type);
            }
            else
            {
                Logger.Error(CANNOT_BE_NULL_ERROR_MESSAGE);
                throw new InvalidOperationException(CANNOT_BE_NULL_ERROR_MESSAGE);
            }
        }

        /// <summary>
        /// Init state manager with a registered state
        /// </summary>
        /// <param name="defaultState"></param>
        /// <returns></returns>
        public void Init(Type defaultState)
        {
            // Init does not call OnExit on a previous state, so calling it again simply replaces
            // CurrentState and enters the new one. A null type makes ContainsKey throw
            // ArgumentNullException.
            if (States.ContainsKey(defaultState))
            {
                Logger.Verbose("Init default state : defaultState={0}", defaultState);
                CurrentState = States[defaultState];
                CurrentState.OnEnter();
            }
            else
            {
                Logger.Error(CANNOT_INIT_WITH_UNREGISTER_STATE_ERROR_MESSAGE);
                throw new InvalidOperationException(CANNOT_INIT_WITH_UNREGISTER_STATE_ERROR_MESSAGE);
            }
        }

        /// <summary>
        /// Go to a new state
        /// </summary>
        /// <param name="currentStateType"></param>
        /// <param name="nextStateType"></param>
        /// <returns></returns>
        public void GoToState(Type currentStateType, Type nextStateType)
        {
            // This guard lets the transition happen only when a state is current, its exact type
            // equals currentStateType, and it differs from nextStateType. Otherwise the call is a
            // logged no-op, for example before Init, when the caller's expected state is stale, or
            // when asking for the state already active.
            if (CurrentState != null && CurrentState.GetType() == currentStateType && CurrentState.GetType() != nextStateType)
            {
                if (States.ContainsKey(nextStateType))
                {
                    Logger.Verbose("Change state : CurrentState={0}, Old={1}, New={2}", CurrentState.GetType(), currentStateType, nextStateType);
                    // If OnExit throws, CurrentState has not yet been replaced, so the manager
                    // stays in the old state.
                    CurrentState.OnExit();
                    CurrentState = States[nextStateType];
                    CurrentState.OnEnter();
                }
                else
                {
                    // This is reached only after the guard passes, so OnExit has not been called
                    // and the current state is left as it was.
                    Logger.Error(CANNOT_GO_TO_UNREGISTER_STATE_ERROR_MESSAGE);
                    throw new InvalidOperationException(CANNOT_GO_TO_UNREGISTER_STATE_ERROR_MESSAGE);
                }
            }
            else
            {
                Logger.Verbose("Do not change state : CurrentState={0}, Old={1}, New={2}", CurrentState?.GetType(), currentStateType, nextStateType);
            }
        }

        #region IApplicationLifeCycleState

        /// <summary>
        /// OnAppStart
        /// </summary>
        /// <returns>void</returns>
        public virtual void OnAppStart()
        {
            Logger.Debug("ApplicationLifeCycleStateManager.OnAppStart : CurrentState={0}", CurrentState);
            // Throws NullReferenceException if the app starts before Init has set a current state,
            // and the same holds for resume and sleep.
            CurrentState.OnAppStart();
        }
        /// <summary>
        /// OnAppResume
        /// </summary>
        /// <param name="sleepTime"></param>
        /// <returns>void</returns>
        public virtual void OnAppResume(long sleepTime)
        {
            Logger.Debug("ApplicationLifeCycleStateManager.OnAppResume : CurrentState={0}, sleepTime={1}", CurrentState, sleepTime);
            CurrentState.OnAppResume(sleepTime);
        }
        /// <summary>
        /// OnAppSleep
        /// </summary>
        /// <param name="sleepTime"></param>
        /// <returns>void</returns>
        public virtual void OnAppSleep(long sleepTime)
        {
            Logger.Debug("ApplicationLifeCycleStateManager.OnAppSleep : CurrentState={0}, sleepTime={1}", CurrentState, sleepTime);
            CurrentState.OnAppSleep(sleepTime);
        }
        #endregion

        #region Properties
        /// <summary>
        /// List of all state type
        /// </summary>
        public List<Type> AllStateType
        {
            get
            {
                // Each read returns a fresh list copied from the dictionary keys, so changing the
                // list does not affect registration. Its order follows dictionary enumeration.
                var stateTypes = new List<Type>();
                foreach (var state in States)
                {
                    stateTypes.Add(state.Key);
                }

                return stateTypes;
            }
        }
        #endregion
    }
}
