/*
 * Lists the upload model's attachments as item view models and reports the user's choice through a
 * callback given to Initialize. Each item gets its own uploaded flag and the same shared upload
 * command. Selecting an item passes that attachment to the callback, and closing passes null. Both
 * commands are created with one shared domain string. After Dispose the callback is cleared, so
 * both commands return null instead of invoking anything.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Upload;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Components.Upload
{
    public class DacAttachmentUploadSelectViewModel : IDisposable
    {
        private const string COMMAND_DOMAIN = "DacAttachmentUploadSelectViewModelDomain";

        private readonly IEnrichedActualizationAttachmentUploadModel _uploadModel;
        private readonly List<DacAttachmentUploadSelectItemViewModel> _attachmentCells;

        private Func<DacAttachmentData, Task> _onSelectionCallback;
        private bool _disposed;

        private ICommand _uploadAttachmentCommand;
        private ICommand _closeCommand;

        public DacAttachmentUploadSelectViewModel(IEnrichedActualizationAttachmentUploadModel uploadModel)
        {
            _uploadModel = uploadModel;
            _attachmentCells = new List<DacAttachmentUploadSelectItemViewModel>();
        }

        /// <summary>
        /// Built once on first access and cached, so every cell holds this same instance; it
        /// returns the callback's task, or null when no callback is set.
        /// </summary>
        public ICommand UploadAttachmentCommand => _uploadAttachmentCommand ?? (_uploadAttachmentCommand = new ExclusiveCommand<DacAttachmentData>(attachment =>
        {
            return _onSelectionCallback?.Invoke(attachment);
        }, COMMAND_DOMAIN));

        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new ExclusiveCommand(() =>
        {
            return _onSelectionCallback?.Invoke(null);
        }, COMMAND_DOMAIN));

        public IEnumerable<DacAttachmentUploadSelectItemViewModel> AttachmentCells => _attachmentCells;

        /// <summary>
        /// Cells are built before the callback is stored, which works because the command reads
        /// _onSelectionCallback only when it runs. Calling Initialize again rebuilds the list.
        /// </summary>
        public void Initialize(Func<DacAttachmentData, Task> onSelectionCallback)
        {
            UpdateAttachmentCells();
            _onSelectionCallback = onSelectionCallback;
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _onSelectionCallback = null;
                }

                _disposed = true;
            }
        }

        #endregion

        private void UpdateAttachmentCells()
        {
            _attachmentCells.Clear();

            // A null attachment collection leaves the list empty rather than throwing.
            if (_uploadModel.Attachments != null)
            {
                foreach (var attachment in _uploadModel.Attachments)
                {
                    // IsUploaded is read once, at build time, so each cell's flag reflects the
                    // state when Initialize ran.
                    _attachmentCells.Add(new DacAttachmentUploadSelectItemViewModel(
                        attachment,
                        _uploadModel.IsUploaded(attachment),
                        UploadAttachmentCommand)
                    );
                }
            }
        }
    }
}
