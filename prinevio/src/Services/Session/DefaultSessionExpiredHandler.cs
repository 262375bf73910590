/*
 * Runs the session-expired flow on the main thread. HandleSessionExpired only queues
 * HandleSessionExpiredAsync through DeviceProxy and returns before the flow runs. Under a
 * semaphore, the flow can dismiss all dynamic views and send the login navigation back to its
 * root, then it shows the session-expired message. Overlapping calls wait their turn and then run
 * the flow again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Dialogs;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.UIComponents.Views.DynamicViews;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Res;

namespace prinevio.Sources.Services.Session
{
    public class DefaultSessionExpiredHandler : ISessionExpiredHandler
    {
        private readonly IDialogManager _dialogManager;
        private readonly IDynamicViewAnimatorManager _dynamicViewAnimatorManager;
        private bool _isHandling;
        /// <summary>
        /// When true, which is the default, every dynamic view is dismissed and the login stack is
        /// returned to its root before the message appears.
        /// </summary>
        public bool RedirectsToRoot { get; set; } = true;

        private readonly SemaphoreSlim _mutex = new SemaphoreSlim(1, 1);

        public DefaultSessionExpiredHandler(IDialogManager dialogManager, IDynamicViewAnimatorManager dynamicViewAnimatorManager)
        {
            _dialogManager = dialogManager;
            _dynamicViewAnimatorManager = dynamicViewAnimatorManager;
        }

        async Task HandleSessionExpiredAsync(INavigationService loginNavService)
        {
            try
            {
                await _mutex.WaitAsync();
                if (!_isHandling)
                {
                    // Stays true from here until the message dialog's task completes.
                    _isHandling = true;

                    if (RedirectsToRoot)
                    {
                        await _dynamicViewAnimatorManager.ViewManager.DismissAll();
                        await loginNavService.GoBackToRoot(true);
                    }

                    await _dialogManager.ShowMessageAsync(AppResources.PopupStatusUpdateSessionExpiredMessage, AppResources.AppTitle, AppResources.ButtonOK, 1000);

                    _isHandling = false;
                }
            }
            finally
            {
                _mutex.Release();
            }

        }

        public void HandleSessionExpired(ILoginNavigationService loginNavService)
        {
            DeviceProxy.BeginInvokeOnMainThread(async () =>
            {
                await HandleSessionExpiredAsync(loginNavService);
            });
        }
    }
}
