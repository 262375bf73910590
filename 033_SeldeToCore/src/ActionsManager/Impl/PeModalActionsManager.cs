using System;
using System.Threading.Tasks;
using NormeZo.Dialogs.Loading;

namespace SeldeTo.Core.ActionsManager.Impl
{
    /// <summary>
    /// Shows the blocking loading screen through the loading indicator manager, which counts the
    /// begin/end pairs so nested modal actions keep the screen until the last one ends.
    /// </summary>
    public class PeModalActionsManager : IModalActionsManager
    {
        private readonly ILoadingIndicatorManager _loadingIndicatorManager;

        public PeModalActionsManager(ILoadingIndicatorManager loadingIndicatorManager)
        {
            _loadingIndicatorManager = loadingIndicatorManager;
        }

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
    }
}
