/*
 * Handles the document-type step for the allocation-request context. On entry it skips itself when
 * the context data already holds a document type code; otherwise it counts the step and shows its
 * page. Next always leads to UploadIntroductionFlowState, and End clears temporary storage before
 * returning to the launcher.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Storage;

namespace prinevio.Sources.Services.Upload.FlowStates
{
    /// <summary>
    /// <see cref="UploadFlowStateBase" /> implementation
    /// </summary>
    public class UploadAllocationRequestDocTypeFlowState : UploadFlowStateBase
    {
        private readonly ITempStorageService _tempStorageService;

        public UploadAllocationRequestDocTypeFlowState(ILoginNavigationService navigationService, IUploadFlowStateManager manager, ITempStorageService tempStorageService)
            : base(navigationService, manager)
        {
            _tempStorageService = tempStorageService;
        }

        /// <inheritdoc />
        public override async Task End()
        {
            _tempStorageService.Clean();
            await Manager.BackToLauncher();
        }

        /// <inheritdoc />
        public override Task<Type> Next()
        {
            return Task.FromResult(typeof(UploadIntroductionFlowState));
        }

        /// <inheritdoc />
        public override async Task OnBack()
        {
            // Undoes the increment made in OnEnter, so CurrentStep still matches the page left
            // visible after going back.
            Manager.Context.CurrentStep--;
            await NavigationService.GoBack("UploadAllocationRequestDocTypePage", true);
        }

        /// <inheritdoc />
        public override async Task<bool> OnEnter()
        {
            // The as cast gives null when the conversion data holds another context type, so the
            // check below fails and the page is shown.
            UploadAllocationRequestContextData contextData = Manager.Context?.ConversionData?.ContextData as UploadAllocationRequestContextData;

            if (!string.IsNullOrWhiteSpace(contextData?.DocumentType?.Value?.Code))
            {
                // When skipped, NumberOfStep shrinks by one (for example 6 to 5) and false is
                // returned without navigating or touching CurrentStep.
                Manager.Context.NumberOfStep--;
                return false;
            }

            Manager.Context.CurrentStep++;
            // After the selection page sets CurrentStep to 1, this becomes 2 and navigation is
            // animated; starting from 0 it becomes 1 and is not.
            bool animated = Manager.Context.CurrentStep > 1;
            await NavigationService.NavigateTo("UploadAllocationRequestDocTypePage", animated, false);

            return true;
        }

        /// <inheritdoc />
        public override Task OnExit()
        {
            return Task.FromResult(0);
        }
    }
}
