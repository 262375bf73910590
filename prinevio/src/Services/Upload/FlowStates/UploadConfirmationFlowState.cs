/*
 * Final step of the upload flow. Entering counts the step, shows the confirmation page and asks
 * the manager to drop earlier upload pages, while going back throws. End runs InternalEnd under a
 * modal loading action, which does several things in order: it clears the upload data and
 * temporary storage, announces a list refresh, wraps navigation to the list page in the context's
 * optional before and after callbacks, and resets the manager. Next either runs the context's
 * NewSentHandler or restarts the whole flow, and returns null in both cases.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Storage;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.LoggerFacade;

namespace prinevio.Sources.Services.Upload.FlowStates
{
    /// <summary>
    /// <see cref="UploadFlowStateBase" /> implementation
    /// </summary>
    public class UploadConfirmationFlowState : UploadFlowStateBase
    {
        private readonly ILogger Logger = Log.ForContext<UploadConfirmationFlowState>();
        private readonly IModalActionsManager _modalActionsManager;

        private readonly IUploadModel _uploadModel;
        private readonly ITempStorageService _tempStorageService;
        private readonly INavigationRegistry _navigationRegistry;
        private readonly IMessenger _messenger;

        public UploadConfirmationFlowState(
            ILoginNavigationService navigationService,
            IUploadFlowStateManager manager,
            IModalActionsManager modalActionsManager,
            IUploadModel uploadModel,
            ITempStorageService tempStorageService,
            INavigationRegistry navigationRegistry,
            IMessenger messenger
        ) : base(navigationService, manager)
        {
            _modalActionsManager = modalActionsManager;
            _uploadModel = uploadModel;
            _tempStorageService = tempStorageService;
            _navigationRegistry = navigationRegistry;
            _messenger = messenger;
        }

        /// <inheritdoc />
        public override async Task End()
        {
            // The whole InternalEnd sequence runs as one modal action shown with the loading text.
            await _modalActionsManager.ExecuteModalAction(
                InternalEnd,
                AppResources.Loading
            );
        }

        public async Task InternalEnd()
        {
            // The model is cleared before the refresh message goes out, so listeners reload from a
            // model without this upload's data.
            _uploadModel.ClearUploadData();
            SendListNeedsRefresh();
            _tempStorageService.Clean();

            // Both callbacks are optional delegates on the shared context; a null one is simply
            // skipped.
            if (Manager.Context.ActionBeforeEndCompletion != null)
            {
                await Manager.Context.ActionBeforeEndCompletion();
            }

            await NavigationService.NavigateTo("UploadListPage", true);
            // The list page is pushed first, so it is already on top when pages back to the
            // HomePage type are removed.
            await NavigationService.RemovePreviousPagesTo(_navigationRegistry.Resolve("HomePage").PageType, false);

            if (Manager.Context.ActionAfterEndCompletion != null)
            {
                await Manager.Context.ActionAfterEndCompletion();
            }

            // Reset comes last, after both callbacks have been read from Manager.Context and run.
            await Manager.Reset();
        }

        /// <inheritdoc />
        public override async Task<Type> Next()
        {
            // With no handler set, the flow restarts; with a handler, only the handler runs.
            // Either way null is returned as the next state type.
            if (Manager.Context.NewSentHandler == null)
            {
                Type type = await NextWithoutNewSentHandler();

                return type;
            }
            else
            {
                await Manager.Context.NewSentHandler();

                return null;
            }
        }

        public async Task<Type> NextWithoutNewSentHandler()
        {
            // Refresh cached SRE context (Needed as soon as refresh the AuthenticationPage)
            _uploadModel.ClearUploadData();
            SendListNeedsRefresh();

            // Restart all flow
            try
            {
                // Start is given null and the page shown before the flow began; a user
                // cancellation arrives as OperationCanceledException and is only logged.
                await Manager.Start(null, Manager.PageBeforeStart);
            }
            catch (OperationCanceledException)
            {
                Logger.Info("UploadConfirmationFlowState->NextWithoutNewSentHandler : Manager.Start() was cancelled by user");
            }

            return null;
        }

        private void SendListNeedsRefresh()
        {
            _messenger.Send(new UploadDocumentListNeedsRefreshMessage());
        }

        /// <inheritdoc />
        public override Task OnBack()
        {
            throw new InvalidOperationException("Cannot back to UploadConfirmationFlowState");
        }

        /// <inheritdoc />
        public override async Task<bool> OnEnter()
        {
            Manager.Context.CurrentStep++;
            await NavigationService.NavigateTo("UploadConfirmationPage", true, false);
            // Earlier upload pages are removed only after the confirmation page has been pushed.
            await Manager.RemoveUploadPagesInNavigation();
            return true;
        }

        /// <inheritdoc />
        public override Task OnExit()
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Unlike the base class, which reports its own type, this state hands null to the next
        /// state.
        /// </summary>
        public override Type PreviousStateTypeForNextState => null;
    }
}
