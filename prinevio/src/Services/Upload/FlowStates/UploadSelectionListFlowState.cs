/*
 * Selection list step of the upload flow, followed by the progress state. Entering it increments
 * the shared step counter and shows the list page with history cleared. End clears temporary
 * storage and returns to the launcher.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Storage;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Services.Upload.FlowStates
{
    public class UploadSelectionListFlowState : UploadFlowStateBase
    {
        private readonly ITempStorageService _tempStorageService;

        public UploadSelectionListFlowState(ILoginNavigationService navigationService, IUploadFlowStateManager manager, ITempStorageService tempStorageService) : base(navigationService, manager)
        {
            _tempStorageService = tempStorageService;
        }

        public override Task End()
        {
            _tempStorageService.Clean();
            return Manager.BackToLauncher();
        }

        public override Task<Type> Next() => Task.FromResult(typeof(UploadProgressFlowState));

        public override async Task OnBack()
        {
            // When going back while the progress page is current, the counter is left as is,
            // because the progress state never incremented it. From any other page the step is
            // undone.
            if (NavigationService.Current.PageKey != "UploadProgressPage" )
            {
                Manager.Context.CurrentStep--;
            }
            await NavigationService.GoBack("UploadSelectionListPage", true);
        }

        public override async Task<bool> OnEnter()
        {
            Manager.Context.CurrentStep++;
            await NavigationService.NavigateTo("UploadSelectionListPage", true);
            return true;
        }

        public override Task OnExit() => Task.FromResult(0);
    }
}
