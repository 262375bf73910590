/*
 * Status update and document type change step, which leads into the introduction state. It uses
 * the same step counting and history rule as the introduction state. End cleans temporary storage
 * before going back to the launcher.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Storage;
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Services.Upload.FlowStates
{
    public class UploadStatusUpdateAndChangeDocTypeFlowState : UploadFlowStateBase
    {
        private readonly ITempStorageService _tempStorageService;

        public UploadStatusUpdateAndChangeDocTypeFlowState(ILoginNavigationService navigationService, IUploadFlowStateManager manager, ITempStorageService tempStorageService) : base(navigationService, manager) =>
            _tempStorageService = tempStorageService;

        public override Task End()
        {
            _tempStorageService.Clean();
            return Manager.BackToLauncher();
        }

        public override Task<Type> Next() => Task.FromResult(typeof(UploadIntroductionFlowState));

        public override async Task OnBack()
        {
            // Undoes the OnEnter increment before navigating back.
            Manager.Context.CurrentStep--;
            await NavigationService.GoBack("UploadStatusUpdateAndChangeDocTypePage", true);
        }

        public override async Task<bool> OnEnter()
        {
            Manager.Context.CurrentStep++;
            // If the counter becomes 1, the page is pushed on top of existing history. If it
            // becomes 2 or more, history is cleared; for example, the introduction state entered
            // next sees 2.
            var clearHistory = Manager.Context.CurrentStep > 1;
            await NavigationService.NavigateTo("UploadStatusUpdateAndChangeDocTypePage", clearHistory);
            return true;
        }

        public override Task OnExit() => Task.FromResult(0);
    }
}
