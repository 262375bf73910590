/*
 * Introduction step of the upload flow. Entering it advances the shared step counter and shows the
 * introduction page. Next leads to the selection list state, and End clears temporary storage
 * before returning to the launcher.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Storage;
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Services.Upload.FlowStates
{
    public class UploadIntroductionFlowState : UploadFlowStateBase
    {
        private readonly ITempStorageService _tempStorageService;

        public UploadIntroductionFlowState(ILoginNavigationService navigationService, IUploadFlowStateManager manager, ITempStorageService tempStorageService) : base(navigationService, manager) =>
            _tempStorageService = tempStorageService;

        public override Task End()
        {
            _tempStorageService.Clean();
            return Manager.BackToLauncher();
        }

        public override Task<Type> Next() => Task.FromResult(typeof(UploadSelectionListFlowState));

        public override async Task OnBack()
        {
            Manager.Context.CurrentStep--;
            await NavigationService.GoBack("UploadIntroductionPage", true);
        }

        public override async Task<bool> OnEnter()
        {
            Manager.Context.CurrentStep++;
            // History is kept only when this turns out to be step 1. Entered after the status
            // update state, the counter goes from 1 to 2 and history is cleared.
            var clearHistory = Manager.Context.CurrentStep > 1;
            await NavigationService.NavigateTo("UploadIntroductionPage", clearHistory);
            return true;
        }

        public override Task OnExit() => Task.FromResult(0);
    }
}
