/*
 * Preview step of the upload flow, reached after the progress state and followed by confirmation.
 * It counts itself in the shared step counter on entry and on back, and it always clears history.
 * End throws InvalidOperationException, so the flow cannot be ended from here.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Services.Upload.FlowStates
{
    public class UploadPreviewFlowState : UploadFlowStateBase
    {
        public UploadPreviewFlowState(ILoginNavigationService navigationService, IUploadFlowStateManager manager) : base(navigationService, manager)
        { }

        public override Task End() => throw new InvalidOperationException("Cannot back to UploadPreviewFlowState");

        public override Task<Type> Next() => Task.FromResult(typeof(UploadConfirmationFlowState));

        public override async Task OnBack()
        {
            // This decrement mirrors the increment in OnEnter, which keeps the step counter in
            // line with the pages shown.
            Manager.Context.CurrentStep--;
             await NavigationService.GoBack("UploadPreviewPage", true);
        }

        public override async Task<bool> OnEnter()
        {
            Manager.Context.CurrentStep++;
            await NavigationService.NavigateTo("UploadPreviewPage", true);
            return true;
        }

        public override Task OnExit() => Task.FromResult(0);
    }
}
