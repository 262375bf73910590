/*
 * Wraps another upload manager and lets an upload start only when the app configuration allows it.
 * Subscriptions to WillBeginUploadProcess are forwarded to the wrapped manager, so handlers are
 * attached there. When configuration is unavailable or upload is closed, a dialog saying upload is
 * unavailable is shown instead.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.Configuration;
using NormeZo.Dialogs;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.EnrichedActualization.Upload
{
    public class EnrichedActualizationConfigDrivenAttachmentUploadManager : IEnrichedActualizationAttachmentUploadManager
    {
        private readonly IEnrichedActualizationAttachmentUploadManager _delegate;
        private readonly IAppConfigurationManager _configurationManager;
        private readonly IDialogManager _dialogManager;

        public event EventHandler<UploadProcessEventArgs> WillBeginUploadProcess
        {
            add
            {
                _delegate.WillBeginUploadProcess += value;
            }
            remove
            {
                _delegate.WillBeginUploadProcess -= value;
            }
        }

        public EnrichedActualizationConfigDrivenAttachmentUploadManager(IEnrichedActualizationAttachmentUploadManager uploadManager, IAppConfigurationManager configurationManager, IDialogManager dialogManager)
        {
            _delegate = uploadManager;
            _configurationManager = configurationManager;
            _dialogManager = dialogManager;
        }

        public Task BeginUploadProcess()
        {
            // Because of the short-circuit, IsUploadOpen is read only after
            // IsConfigurationAvailable returns true.
            if (_configurationManager.IsConfigurationAvailable() && _configurationManager.IsUploadOpen)
            {
                return _delegate.BeginUploadProcess();
            }
            else
            {
                // On this path no upload starts, and callers receive the dialog's task instead of
                // an upload task.
                return _dialogManager.ShowMessageAsync(AppResources.DacAttachmentUploadUnavailablePopupMessage, AppResources.DacAttachmentUploadUnavailablePopupTitle, AppResources.DacAttachmentUploadUnavailablePopupOkButton, 1000);
            }
        }
    }
}
