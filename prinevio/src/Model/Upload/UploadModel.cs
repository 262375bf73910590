/*
 * Central upload model. It holds the sent and archived document lists, keeps a flag for documents
 * whose status has changed, and runs a file conversion in steps. UploadFilesAndStartConversion
 * stores the conversion data and the service-assigned id. WhenConversionDone, SaveConversion and
 * GetConvertedDocument all need that id and throw InvalidOperationException without it. Periodic
 * refresh goes through a state manager that gets this instance as its controller; it reads
 * GetDriverStatus and calls UpdateData. Every service call that depends on the session is skipped
 * when the session is invalid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Internal;
using prinevio.Sources.Model.Paging;
using prinevio.Sources.Model.Upload.Constants;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Model.Upload.Exceptions;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.Dto;
using prinevio.Sources.Model.Session;
using NormeZo.LoggerFacade;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Messaging;
using NormeZo.Time.NodaTime;
using NormeZo.Utils;

namespace prinevio.Sources.Model.Upload
{
    public class UploadModel : PeUpdatableModelBase<ModelStatus>, IUpdatableModelController<ModelStatus>, IUploadModel
    {
        private static readonly ILogger Logger = Log.ForContext<UploadModel>();

        private readonly IUploadService _uploadService;
        private readonly IMessenger _messenger;
        private readonly IAppConfigurationManager _configurationManager;
        private readonly UpdatableModelStateManager _stateManager;
        private readonly ISessionManager _session;

        #region Properties
        public IUploadSentModel SentModel { get; private set; }
        public IUploadArchivedModel ArchivedModel { get; private set; }

        public List<UploadContextDescriptionDto> ContextList { get; private set; }

        /// <summary>
        /// Shared state of the conversion steps. Null means no conversion was started; a set object
        /// with a null Id means the start call has not succeeded.
        /// </summary>
        internal UploadConversionData CurrentUploadConversionData { get; set; }

        bool _hasDocumentWithNewStatus;
        /// <summary>
        /// Raises a change notification only when the value actually changes, so repeated refreshes
        /// that return the same answer stay silent.
        /// </summary>
        public bool HasDocumentWithNewStatus
        {
            get => _hasDocumentWithNewStatus;
            set
            {
                if (_hasDocumentWithNewStatus != value)
                {
                    _hasDocumentWithNewStatus = value;
                    OnPropertyChanged(nameof(HasDocumentWithNewStatus));
                }
            }
        }

        private bool HasCredentials => _session.IsSessionValid();
        #endregion

        public UploadModel(IAppConfigurationManager configurationManager, IUploadSentModel sentModel, IUploadArchivedModel archivedModel, IUploadService uploadService, IMessenger messenger, ISessionManager session)
        {
            _configurationManager = configurationManager;
            ArchivedModel = archivedModel;
            _uploadService = uploadService;
            _messenger = messenger;
            _session = session;
            SentModel = sentModel;
            // Each reload of the sent list triggers a new check of the new-status flag (see
            // HandleOnSentModelPropertyChanged).
            SentModel.PropertyChanged += HandleOnSentModelPropertyChanged;
            // Created last, once the configuration and service fields are set, because it receives
            // this instance as its controller.
            _stateManager = new UpdatableModelStateManager(this, configurationManager);
        }

        #region Context data management

        public async Task UpdateContexts()
        {
            // The list is cleared before the request, so readers never see a stale list while it
            // loads. If the service throws, ContextList stays null and no notification is raised.
            ContextList = null;
            List<UploadContextDescriptionDto> updatedContextList = await _uploadService.ContextList(UploadContextCodes.ApplicationSupportedContextCodes);
            ContextList = updatedContextList;
            OnPropertyChanged(nameof(ContextList));
        }
        #endregion

        #region Data update
        internal override Task AsyncUpdate() => _stateManager.Update();

        /// <summary>
        /// The upload switch takes precedence. With upload closed the result is DISABLED whatever
        /// the unread-count switch says. With upload open but unread counts closed it is DEGRADED,
        /// and OK only when both are open.
        /// </summary>
        public UpdatableModelDriverStatus GetDriverStatus()
        {
            if (!_configurationManager.IsUploadOpen)
            {
                return  UpdatableModelDriverStatus.DISABLED;
            }
            if (!_configurationManager.IsUnreadDocumentsCountOpen)
            {
                return UpdatableModelDriverStatus.DEGRADED;
            }
            return UpdatableModelDriverStatus.OK;
        }

        /// <summary>
        /// Only the OK status queries the service. Every other status resets the flag to false
        /// without a call.
        /// </summary>
        public async Task UpdateData(ModelStatus nextStatus)
        {
            if (nextStatus == ModelStatus.OK)
            {
                await UpdateHasDocumentWithNewStatus();
            }
            else
            {
                HasDocumentWithNewStatus = false;
            }
        }

        /// <summary>
        /// Explicit implementation that lets the controller interface read and write the inherited
        /// Status, including a setter.
        /// </summary>
        ModelStatus IUpdatableModelController<ModelStatus>.Status
        {
            get => Status;
            set => Status = value;
        }
        #endregion

        #region Data management

        public void ClearUploadData()
        {
            CurrentUploadConversionData = null;
        }

        public void CancelUpdateList()
        {
            SentModel.Cancel();
            ArchivedModel.Cancel();
        }

        /// <summary>
        /// Reacts only to DataList changes. The check runs on the thread pool and is not awaited,
        /// so the handler returns at once. Anything that escapes it is logged here, because no
        /// caller would observe the exception.
        /// </summary>
        void HandleOnSentModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(SentModel.DataList)))
            {
                Task.Run(async () =>
                {
                    try
                    {
                        await UpdateHasDocumentWithNewStatus();
                    }
                    catch(Exception ex)
                    {
                        Logger.Error("UploadModel->HandleOnSentModelPropertyChanged : UpdateHasDocumentWithNewStatus failed : {0}", ex);
                    }
                }).DoNotAwait();
            }
        }

        #endregion

        #region Upload operation
        /// <summary>
        /// The caller's data object becomes the current conversion, and the service id is written
        /// into that same object. On any failure, cancellation included, the current conversion is
        /// reset to null before rethrowing, so the later steps report that no conversion is in
        /// progress.
        /// </summary>
        public async Task UploadFilesAndStartConversion(UploadConversionData data, CancellationToken cancellationToken)
        {
            UploadConversionDto serviceResult = null;

            CurrentUploadConversionData = data;

            try
            {
                serviceResult = await _uploadService.ConvertFiles(data.SelectionFilesData.Files.Value, cancellationToken);
                CurrentUploadConversionData.Id = serviceResult.Id;
            }
            catch (Exception)
            {
                CurrentUploadConversionData = null;
                throw;
            }
        }

        /// <summary>
        /// Polls the conversion status until a done code returns normally or an error code throws
        /// with that status. A null response also throws. Between polls it waits
        /// ConversionStatusCheckInterval, and the token is not passed to that wait. The time limit
        /// is checked only before each poll. When the loop ends, cancellation is reported before
        /// the timeout.
        /// </summary>
        public async Task WhenConversionDone(CancellationToken cancellationToken)
        {
            if (CurrentUploadConversionData?.Id == null)
            {
                throw new InvalidOperationException("no conversion is in progress");
            }

            DateTime startTime = CurrentClock.UtcNow;
            while (CurrentClock.UtcNow - startTime < UploadConstants.ConversionStatusCheckTimeout
                && !cancellationToken.IsCancellationRequested)
            {
                var statusResult = await _uploadService.ConversionStatus(CurrentUploadConversionData, cancellationToken);

                if (statusResult != null)
                {
                    if (UploadConversionStatusCodes.DoneCodes.Contains(statusResult.Status))
                    {
                        return;
                    }
                    else if (UploadConversionStatusCodes.ErrorCodes.Contains(statusResult.Status))
                    {
                        throw new UploadConversionFailedException("error code: " + statusResult.Status, statusResult.Status);
                    }
                    await CurrentClock.TimeService.AsyncDelay((int)UploadConstants.ConversionStatusCheckInterval.TotalMilliseconds);
                }
                else
                {
                    throw new UploadConversionFailedException("invalid response from service: null");
                }
            }

            if (cancellationToken.IsCancellationRequested)
            {
                throw new TaskCanceledException("upload conversion cancelled");
            }

            throw new TimeoutException("upload conversion timeout");
        }

        public async Task SaveConversion()
        {
            if (CurrentUploadConversionData?.Id == null)
            {
                throw new InvalidOperationException("no conversion is in progress");
            }

            var success = await _uploadService.SaveConversion(CurrentUploadConversionData);
            if (!success)
            {
                throw new UploadSaveConversionFailedException();
            }
        }

        /// <summary>
        /// Not async, so the missing-conversion exception is thrown to the caller at once instead
        /// of being stored in the returned task.
        /// </summary>
        public Task<UploadDto> GetConvertedDocument()
        {
            if (CurrentUploadConversionData?.Id == null)
            {
                throw new InvalidOperationException("no conversion is in progress");
            }

            return _uploadService.GetConvertedDocument(CurrentUploadConversionData.Id);
        }
        #endregion

        /// <summary>
        /// Without a valid session the service is not called and null is returned.
        /// </summary>
        public async Task<UploadDto> GetDocument(string idDocument)
        {
            if (HasCredentials)
            {
                return await _uploadService.GetDocument(idDocument);
            }

            return null;
        }


        /// <summary>
        /// Service failures are swallowed and reported as false, just like a missing session. The
        /// method returns the flag as stored after the update.
        /// </summary>
        public async Task<bool> UpdateHasDocumentWithNewStatus()
        {
            if (HasCredentials)
            {
                try
                {
                    var result = await _uploadService.HasDocumentWithNewStatus();
                    HasDocumentWithNewStatus = result;
                }
                catch (Exception)
                {
                    HasDocumentWithNewStatus = false;
                }
            }
            else
            {
                HasDocumentWithNewStatus = false;
            }
            return HasDocumentWithNewStatus;
        }

        /// <summary>
        /// The archive message goes out only after the service confirms the archive. Without a
        /// session the result is false and nothing is sent.
        /// </summary>
        public async Task<bool> ArchiveDocument(string idDocument)
        {
            if (HasCredentials)
            {
                bool done = await _uploadService.Archive(idDocument);
                if (done)
                {
                    _messenger.Send(new UploadDocumentArchivedMessage(this, idDocument));
                }

                return done;
            }

            return false;
        }
    }
}
