/*
 * Runs modal actions over four injected services: the loading indicator, the dialog manager,
 * device settings and navigation. Each ExecuteModalAction overload puts an async delegate between
 * BeginModalAction and EndModalAction. The end call sits in a finally block, so an action that
 * throws still hides the loading screen, and its exception still reaches the caller. Enable,
 * Disable and IsModalViewEnabled pass straight through to the indicator manager. The two
 * help-screen methods await a message dialog first and only then open the app settings or return
 * to the root page.
 */
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice.Settings;
using NormeZo.Dialogs;
using NormeZo.Dialogs.Loading;
using NormeZo.Forms.Extras.Navigations;

namespace SeldeTo.Core.ActionsManager.Impl
{
    /// <summary>
    /// Shows the blocking loading screen through the loading indicator manager, which counts the
    /// begin/end pairs so nested modal actions keep the screen until the last one ends.
    /// </summary>
    public class PeModalActionsManager : IModalActionsManager
    {
        private readonly ILoadingIndicatorManager _loadingIndicatorManager;
        private readonly IDialogManager _dialogManager;
        private readonly IDeviceSettingsService _deviceSettingsService;
        private readonly INavigationService _navigationService;

        public PeModalActionsManager(ILoadingIndicatorManager loadingIndicatorManager, IDialogManager dialogManager,
                                     IDeviceSettingsService deviceSettingsService, INavigationService navigationService)
        {
            _loadingIndicatorManager = loadingIndicatorManager;
            _dialogManager = dialogManager;
            _deviceSettingsService = deviceSettingsService;
            _navigationService = navigationService;
        }

        /// <summary>
        /// The action's result is returned only after the hide request has been sent. A faulted
        /// task rethrows at the await and does not skip the finally block.
        /// </summary>
        public async Task<T> ExecuteModalAction<T>(Func<Task<T>> action, string loadingTitle)
        {
            BeginModalAction(loadingTitle);
            try
            {
                return await action();
            }
            finally
            {
                EndModalAction();
            }
        }

        public async Task ExecuteModalAction(Func<Task> action, string loadingTitle)
        {
            BeginModalAction(loadingTitle);
            try
            {
                await action();
            }
            finally
            {
                EndModalAction();
            }
        }

        /// <summary>
        /// When callers use this directly instead of ExecuteModalAction, they must pair each call
        /// with one EndModalAction themselves. The priority cast relies on both enums having the
        /// same underlying values.
        /// </summary>
        public void BeginModalAction(string title, ModalActionManagerPriority priority = ModalActionManagerPriority.NORMAL)
        {
            // Both enums list LOW, NORMAL and HIGH in the same order.
            _loadingIndicatorManager.RequestShowLoading(title, (LoadingPriority)priority);
        }

        public void EndModalAction()
        {
            _loadingIndicatorManager.RequestHideLoading();
        }

        public void EnableModalView()
        {
            _loadingIndicatorManager.Enable();
        }

        public void DisableModalView()
        {
            _loadingIndicatorManager.Disable();
        }

        public bool IsModalViewEnabled()
        {
            return _loadingIndicatorManager.IsEnabled();
        }

        /// <summary>
        /// The dialog is awaited, so the settings page opens only after the user dismisses the
        /// message with the button that carries buttonText.
        /// </summary>
        public async Task DisplayHelpScreenWithNativeSettingsButton(string message, string buttonText)
        {
            await _dialogManager.ShowMessageAsync(message, null, buttonText);
            _deviceSettingsService.OpenApplicationSettings();
        }

        /// <summary>
        /// The return to the root page starts only after the message is dismissed, so the user
        /// reads it on the current page.
        /// </summary>
        public async Task DisplayHelpScreenWithMainMenuButton(string message)
        {
            await _dialogManager.ShowMessageAsync(message);
            await _navigationService.GoBackToRoot();
        }
    }
}
