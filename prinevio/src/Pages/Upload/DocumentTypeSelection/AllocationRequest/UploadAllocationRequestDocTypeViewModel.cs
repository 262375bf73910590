/*
 * Drives the upload-flow step where the user picks a document type for an allocation request. Init
 * reads the shared flow context from UploadFlowStateManager, binds its DocumentType field and sets
 * up the loading view, and the commands and DocumentTypeList rely on that context afterwards. The
 * validate command moves to the next step only when the context data is valid, cancel ends the
 * flow and back returns to the previous step, each first reported to the tracker. Change events
 * from the bound field are relayed so the error message and HasValue refresh.
 */
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.Dto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Upload.DocumentTypeSelection.AllocationRequest
{
    public class UploadAllocationRequestDocTypeViewModel : UploadViewModelBase
    {
        private ExclusiveCommand _validateContextCommand;
        private ExclusiveCommand _cancelCommand;
        private readonly IUploadModel _uploadModel;
        private readonly UploadAllocationRequestDocTypePageTracker _tracker;
        private UploadAllocationRequestContextData _contextData;
        private ValidableField<UploadContextDocumentTypeDto> _documentTypeCode;
        private ILoadingViewViewModel _loadingVm;

        public UploadAllocationRequestDocTypeViewModel(ISessionManager session,
            ILoginNavigationService navigationService,
            IUploadModel uploadModel,
            UploadAllocationRequestDocTypePageTracker tracker,
            IUploadFlowStateManager uploadFlowStateManager) : base(session, navigationService, uploadFlowStateManager)
        {
            _uploadModel = uploadModel;
            _tracker = tracker;
        }

        public override string Title => AppResources.UploadAllocationRequestDocTypeTitle;

        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return UploadFlowStateManager.GoToPrevious();
        }

        public void Init() {
            // The flow's context data must be an UploadAllocationRequestContextData, since its
            // DocumentType is read right away.
            _contextData = UploadFlowStateManager.Context.ConversionData.ContextData as UploadAllocationRequestContextData;
            DocumentType = _contextData.DocumentType;

            // Steps 0 and 1 start the loading view in LOADING, while step 2 or later starts it
            // already LOADED.
            var state = UploadFlowStateManager.Context.CurrentStep <= 1 ? LoadingState.LOADING : LoadingState.LOADED;
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction, 500, state);
        }

        /// <summary>
        /// Completes at once with LOADED, so the loading view has no real data to fetch.
        /// </summary>
        public Func<Task<LoadingViewNextState>> LoadDataAction => () => Task.FromResult(new LoadingViewNextState(LoadingState.LOADED));

        public IList<UploadContextDescriptionDto> ContextList => _uploadModel.ContextList;

        public override void OnChildAppearing()
        {
            _tracker.PageLaunched(this);
        }

        public ExclusiveCommand CancelCommand =>
            _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(async () =>
            {
                _tracker.CancelButtonClicked(this);
                await UploadFlowStateManager.End();
            }, "default"));

        public ExclusiveCommand ValidateContextCommand =>
            _validateContextCommand ?? (_validateContextCommand = new ExclusiveCommand(async () =>
            {
                // Validate runs first so IsValid reflects current input; when the data is invalid
                // the page stays and nothing is tracked.
                _contextData.Validate();
                if (_contextData.IsValid)
                {
                    _tracker.NextButtonClicked(this);
                    await UploadFlowStateManager.GoToNext();
                }
            }, "default"));

        /// <summary>
        /// Null until a context list exists and a context has been chosen; after that it holds the
        /// chosen context's document types.
        /// </summary>
        public IList<UploadContextDocumentTypeDto> DocumentTypeList =>
            ContextList == null || _contextData.Context?.Value == null ? null : _contextData.Context.Value.DocumentsTypes;

        public ValidableField<UploadContextDocumentTypeDto> DocumentType
        {
            get => _documentTypeCode;
            set
            {
                // Detaching from the old field before attaching to the new one stops a replaced
                // field from still raising this page's notifications and avoids a double
                // subscription.
                if (DocumentType != null)
                {
                    DocumentType.PropertyChanged -= HandleDocumentTypeValidation;
                }

                _documentTypeCode = value;

                if (DocumentType != null)
                {
                    DocumentType.PropertyChanged += HandleDocumentTypeValidation;
                }

                RaisePropertyChanged(() => DocumentType);
                RaisePropertyChanged(() => DocumentTypeErrorMessage);
            }
        }

        public void HandleDocumentTypeValidation(object sender, PropertyChangedEventArgs e)
        {
            // nameof yields just the member names "ErrorMessage" and "Value", and changes to other
            // properties are ignored.
            if (e.PropertyName == nameof(DocumentType.ErrorMessage))
            {
                RaisePropertyChanged(() => DocumentTypeErrorMessage);
            }
            else if (e.PropertyName == nameof(DocumentType.Value))
            {
                RaisePropertyChanged(() => HasValue);
            }
        }

        public string DocumentTypeErrorMessage => DocumentType == null ? string.Empty : DocumentType.ErrorMessage;

        /// <summary>
        /// A value whose Code is empty or whitespace, such as "  ", counts as no selection.
        /// </summary>
        public bool HasValue => DocumentType != null && DocumentType.Value != null && !string.IsNullOrWhiteSpace(DocumentType.Value.Code);

        public string UploadAllocationRequestDocTypeSubTitle => AppResources.UploadAllocationRequestDocTypeSubTitle;

        public ILoadingViewViewModel LoadingContext
        {
            get => _loadingVm;
            set
            {
                // Assigning the same instance raises no notification.
                if (_loadingVm != value)
                {
                    _loadingVm = value;
                    RaisePropertyChanged(() => LoadingContext);
                }
            }
        }
    }
}
