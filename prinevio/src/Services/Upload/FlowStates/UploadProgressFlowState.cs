/*
 * Progress step between the selection list and the preview. It shows its page without touching the
 * step counter. Both End and OnBack throw InvalidOperationException, so the flow cannot leave this
 * step backwards.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Services.Upload.FlowStates
{
    public class UploadProgressFlowState : UploadFlowStateBase
    {
        public UploadProgressFlowState(ILoginNavigationService navigationService, IUploadFlowStateManager manager) : base(navigationService, manager)
        { }

        public override Task End() => throw new InvalidOperationException("Cannot back to UploadProgressFlowState");

        public override Task<Type> Next() => Task.FromResult(typeof(UploadPreviewFlowState));

        public override Task OnBack() => throw new InvalidOperationException("Cannot back to UploadProgressFlowState");

        public override async Task<bool> OnEnter()
        {
            await NavigationService.NavigateTo("UploadProgressPage", true);
            return true;
        }

        public override Task OnExit() => Task.FromResult(0);

        /// <summary>
        /// Reports the state before this one, not this state, as the previous state for whatever
        /// comes next.
        /// </summary>
        public override Type PreviousStateTypeForNextState => PreviousStateType;
    }
}
