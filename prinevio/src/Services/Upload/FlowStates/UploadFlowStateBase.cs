/*
 * Base for the upload flow states. It keeps the navigation service and flow manager given at
 * construction, which subclasses use to change pages and to update the shared UploadFlowData in
 * Manager.Context.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Manager.Flow;

namespace prinevio.Sources.Services.Upload.FlowStates
{
    /// <summary>
    /// Abstract <see cref="IFlowState{T}" /> implementation
    /// </summary>
    public abstract class UploadFlowStateBase : IFlowState<UploadFlowData>
    {
        protected ILoginNavigationService NavigationService { get; private set; }

        protected IUploadFlowStateManager Manager { get; private set; }

        /// <inheritdoc />
        public Type PreviousStateType { get; set; }

        protected UploadFlowStateBase(ILoginNavigationService navigationService, IUploadFlowStateManager manager)
        {
            Manager = manager;
            NavigationService = navigationService;
        }

        /// <inheritdoc />
        public abstract Task<Type> Next();

        /// <inheritdoc />
        public abstract Task End();

        /// <inheritdoc />
        public abstract Task<bool> OnEnter();

        /// <inheritdoc />
        public abstract Task OnExit();

        /// <inheritdoc />
        public abstract Task OnBack();

        /// <summary>
        /// By default a state reports its own runtime type as the previous state for the next one.
        /// </summary>
        public virtual Type PreviousStateTypeForNextState => GetType();
    }
}
