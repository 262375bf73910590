/*
 * Shows the upload context loading page and then hands over to UploadContextSelectionFlowState,
 * leaving the step counters untouched. Going back is treated as ending: temporary storage is
 * cleared and control returns to the launcher.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Storage;

namespace prinevio.Sources.Services.Upload.FlowStates
{
    /// <summary>
    /// <see cref="UploadFlowStateBase" /> implementation
    /// </summary>
    public class UploadContextLoadingFlowState : UploadFlowStateBase
    {
        private readonly ITempStorageService _tempStorageService;

        public UploadContextLoadingFlowState(ILoginNavigationService navigationService, IUploadFlowStateManager manager, ITempStorageService tempStorageService)
            : base(navigationService, manager)
        {
            _tempStorageService = tempStorageService;
        }

        /// <inheritdoc />
        public override Task End()
        {
            _tempStorageService.Clean();
            return Manager.BackToLauncher();
        }

        /// <inheritdoc />
        public override Task<Type> Next()
        {
            return Task.FromResult(typeof(UploadContextSelectionFlowState));
        }

        /// <inheritdoc />
        public override Task OnBack()
        {
            // Back delegates to End, so it cleans temporary storage and leaves the flow instead of
            // popping a page.
            return End();
        }

        /// <inheritdoc />
        public override async Task<bool> OnEnter()
        {
            await NavigationService.NavigateTo("UploadContextLoadingPage", true, false);

            return true;
        }

        /// <inheritdoc />
        public override Task OnExit()
        {
            return Task.FromResult(0);
        }
    }
}
