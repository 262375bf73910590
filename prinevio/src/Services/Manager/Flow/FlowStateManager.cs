/*
 * Runs a state machine over registered IFlowState objects, one instance per concrete type, all
 * sharing a Context of T that is rebuilt on each Reset. Start and GoToState enter a state,
 * skipping any whose OnEnter returns false by following its Next. GoToNext and GoToPrevious move
 * on from Current. _semaphore serializes GoToState, while _navigationSemaphore serializes GoToNext
 * and GoToPrevious, which also wait for any GoToState in progress. States must be registered
 * before any navigation, or the lookup throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.Manager.Flow
{
    public class FlowStateManager<T, N> : IFlowStateManager<T>
        where T : FlowStateData, new()
        where N : INavigationService
    {
        #region Properties and Fileds

        public N NavigationService { get; private set; }

        /// <summary>
        /// Replaced with a new T when the manager is built and on every Reset, so a reference held
        /// from before a Reset still points to the old object.
        /// </summary>
        public T Context { get; set; }

        public IFlowState<T> Current { get; private set; }

        private readonly ILogger Logger = Log.ForContext<FlowStateManager<T, N>>();
        /// <summary>
        /// Keyed by runtime type, so two instances of the same class cannot both be registered.
        /// </summary>
        private readonly Dictionary<Type, IFlowState<T>> States = new Dictionary<Type, IFlowState<T>>();

        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Held for the whole of GoToNext and GoToPrevious; GoToState takes only _semaphore, so
        /// GoToNext can call it while holding this one.
        /// </summary>
        private readonly SemaphoreSlim _navigationSemaphore = new SemaphoreSlim(1, 1);

        public const string ALREADY_REGISTERED_ERROR_MESSAGE = "Class {0} is already registered for FlowStateManager.Register.";
        public const string CANNOT_BE_NULL_ERROR_MESSAGE = "Class cannot be null for FlowStateManager.Register";
        public const string CANNOT_GO_TO_UNREGISTER_STATE_ERROR_MESSAGE = "Cannot go to an unregister FlowState State";

        #endregion

        #region Constructor

        public FlowStateManager(N navigationService)
        {
            NavigationService = navigationService;
            Context = new T();
        }

        #endregion

        #region Public Methods

        public void Register(IFlowState<T> state)
        {
            if (state != null)
            {
                Type stateType = state.GetType();
                // A duplicate type or a null state is logged and then thrown as
                // InvalidOperationException, leaving the registry unchanged.
                if (States.ContainsKey(stateType))
                {
                    Logger.Error("{0}", String.Format(ALREADY_REGISTERED_ERROR_MESSAGE, stateType));
                    throw new InvalidOperationException(String.Format(ALREADY_REGISTERED_ERROR_MESSAGE, stateType));
                }
                States.Add(stateType, state);
                Logger.Verbose("Register FlowState : {0}", stateType);
            }
            else
            {
                Logger.Error(CANNOT_BE_NULL_ERROR_MESSAGE);
                throw new InvalidOperationException(CANNOT_BE_NULL_ERROR_MESSAGE);
            }
        }

        public virtual async Task Start(Type startState)
        {
            await GoToState(startState);
        }

        /// <summary>
        /// Current gets End and then, through Reset, OnExit, before being cleared.
        /// </summary>
        public virtual async Task End()
        {
            if (Current != null)
            {
                await Current.End();
            }
            await Reset();
        }

        public virtual async Task Reset()
        {
            if (Current != null)
            {
                await Current.OnExit();
            }
            // Cleared only after OnExit completes; if OnExit throws, Current and Context stay as
            // they were.
            Current = null;
            Context = new T();
        }

        public virtual async Task GoToNext()
        {
            await _navigationSemaphore.WaitAsync();
            try
            {
                // Waits for a running GoToState, such as the one Start began, before Current is read.
                await _semaphore.WaitAsync();
                _semaphore.Release();
                if (Current != null)
                {
                    Type nextState = await Current.Next();
                    // A null result leaves Current in place, and OnExit is not called.
                    if (nextState != null)
                    {
                        // The old state's OnExit finishes before the new state's OnEnter starts.
                        await Current.OnExit();
                        await GoToState(nextState);
                    }
                }
            }
            finally
            {
                _navigationSemaphore.Release();
            }
        }

        public virtual async Task GoToState(Type stateType)
        {
            try
            {
                await _semaphore.WaitAsync();
                bool isNotIgnoredState = true;
                IFlowState<T> nextState;
                // Skipped states never become Current and get no OnExit. For example, if A.OnEnter
                // returns false and A.Next gives B, and B.OnEnter returns true, then Current
                // becomes B. A skipped state must return a registered type from Next, since a null
                // type fails the dictionary lookup.
                do 
                {
                    nextState = GetStateFromType(stateType);
                    isNotIgnoredState = await nextState.OnEnter();
                    if (!isNotIgnoredState) 
                    {
                        stateType = await nextState.Next();
                    }
                } while(!isNotIgnoredState);
                // The new state's previous type comes from the outgoing state's
                // PreviousStateTypeForNextState, not from its type. With no Current, as at Start,
                // it is null, so GoToPrevious from the first state leaves the page.
                nextState.PreviousStateType = Current?.PreviousStateTypeForNextState;
                Current = nextState;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public virtual async Task GoToPrevious()
        {
            await _navigationSemaphore.WaitAsync();
            try
            {
                // Waits for a running GoToState, such as the one Start began, before Current is read.
                await _semaphore.WaitAsync();
                _semaphore.Release();
                if (Current != null)
                {
                    var previousStateType = Current.PreviousStateType;
                    if (previousStateType != null)
                    {
                        await Current.OnExit();
                        // Moves back without GoToState, so no states are skipped. The state gets
                        // OnBack instead of OnEnter and keeps the PreviousStateType it had when it
                        // was first entered.
                        Current = GetStateFromType(previousStateType);
                        await Current.OnBack();
                    }
                    else
                    {
                        // With no previous state, the page is navigated back and then the flow is
                        // reset, which calls OnExit on Current and clears it.
                        await NavigationService.GoBack(true);
                        await Reset();
                    }
                }
            }
            finally
            {
                _navigationSemaphore.Release();
            }
        }

        IFlowState<T> GetStateFromType(Type stateType)
        {
            if (States.ContainsKey(stateType))
            {
                return States[stateType];
            }
            Logger.Error(CANNOT_GO_TO_UNREGISTER_STATE_ERROR_MESSAGE);
            throw new InvalidOperationException(CANNOT_GO_TO_UNREGISTER_STATE_ERROR_MESSAGE);
        }

        /// <summary>
        /// Returns a new list on each call, so changing it does not affect the registry; the order
        /// follows dictionary enumeration.
        /// </summary>
        public List<Type> AllStateType
        {
            get
            {
                List<Type> allStatetype = new List<Type>();
                foreach (var state in States)
                {
                    allStatetype.Add(state.Key);
                }
                return allStatetype;
            }
        }

        #endregion
    }
}
