/*
 * Drives the upload step where the user names a document and gathers the files to convert. Init
 * pulls the conversion data from the upload flow state manager and binds the name and file fields,
 * whose error-message changes are tracked and re-raised for the UI. Files arrive either from the
 * add-file action view or from an UploadFilesListChangedMessage, and both paths end in
 * UpdateFilesList, which refreshes count, label, validation and total size. Submit, go back and
 * cancel each report to the tracker and then move the flow forward, back or to its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.GED;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.Media;
using NormeZo.Dialogs;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Formaters;
using Log = NormeZo.LoggerFacade.Log;

namespace prinevio.Sources.Pages.Upload.SelectionList
{
    public class UploadSelectionListViewModel : UploadViewModelBase
    {
        private static ILogger Logger = Log.ForContext<UploadSelectionListViewModel>();

        private readonly IDialogManager _dialogManager;
        private readonly IMessenger _messenger;
        private readonly UploadSelectionListPageTracker _tracker;
        private readonly IUploadMediaService _uploadMediaService;
        private readonly IUploadSourceDialogService _uploadSourceDialog;

        public UploadConversionData ConversionData { get; private set; }
        /// <summary>
        /// Read through ConversionData on every access rather than cached, and null whenever
        /// ConversionData is null.
        /// </summary>
        private UploadSelectionFilesData SelectionFilesData => ConversionData?.SelectionFilesData;

        private ExclusiveCommand _submitCommand;
        private ExclusiveCommand<IUploadableFile> _showImageCommand;
        private ExclusiveCommand _cancelCommand;
        private ExclusiveCommand _addFileCommand;
        private ExclusiveCommand _hideFileRestrictionInfoCommand;

        /// <summary>
        /// Copied from ConversionData in Init and written back to it by SubmitCommand, only once
        /// validation passes.
        /// </summary>
        private string DocumentId { get; set; }

        /// <summary>
        /// Starts true; HideFileRestrictionInfoCommand sets it false, and nothing in this class
        /// sets it back.
        /// </summary>
        private bool _fileRestrictionInfoIsVisible = true;
        private ValidableField<string> _documentName;
        private ValidableField<IList<IUploadableFile>> _files;
        /// <summary>
        /// Holds the summed file sizes divided by 1024 twice, as computed by ComputeMediaFilesSize;
        /// Init resets it to 0.
        /// </summary>
        private double _filesSize;

        public UploadSelectionListViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            UploadSelectionListPageTracker tracker,
            IMessenger messenger,
            IDialogManager dialogManager,
            IUploadFlowStateManager uploadFlowStateManager,
            IUploadMediaService uploadMediaService,
            IUploadSourceDialogService uploadSourceDialog)
            : base(session, navigationService, uploadFlowStateManager)
        {
            _tracker = tracker;

            _messenger = messenger;
            _dialogManager = dialogManager;
            _uploadMediaService = uploadMediaService;
            _uploadSourceDialog = uploadSourceDialog;

            // The handler replaces the list held by Files, so it depends on Init having assigned
            // Files first. It raises Files and FilesErrorMessage itself, then UpdateFilesList
            // raises Files again along with the count, label and size.
            _messenger.Register<UploadFilesListChangedMessage>(this, msg =>
            {
                Files.Value = msg.Files;

                RaisePropertyChanged(() => Files);
                RaisePropertyChanged(() => FilesErrorMessage);
                
                UpdateFilesList();
            });
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            // The launch is reported every time the page appears, before the source dialog is
            // initialised.
            SendEvent();

            _uploadSourceDialog.Init(true);
        }

        public override string Title => AppResources.UploadSelectionListTitle;

        protected void SendEvent()
        {   _tracker.PageLaunched(this); }

        public override void Cleanup()
        {
            // Unregistering from the messenger and detaching both field handlers stops the message
            // and the fields from calling into this view model after cleanup. The null checks
            // cover a view model whose Init never ran.
            _messenger.Unregister(this);

            if (DocumentName != null)
            {
                DocumentName.PropertyChanged -= HandleDocumentNameValidation;
            }

            if (Files != null)
            {
                Files.PropertyChanged -= HandleFilesValidation;
            }

            base.Cleanup();
        }

        public override Task GoBack()
        {
            // The tracker event is sent before navigating, so it is recorded even if the
            // navigation task fails.
            _tracker.GoBackClicked(this);

            return UploadFlowStateManager.GoToPrevious();
        }

        public void Init()
        {
            ConversionData = UploadFlowStateManager.Context.ConversionData;
            _filesSize = 0;

            DocumentId = ConversionData?.DocumentId;

            // Name format validation is on only when the context allows editing the name; a null
            // ContextData turns it off through HasDocumentNameEditable.
            SelectionFilesData.IsNameFormatValidationEnabled = HasDocumentNameEditable;

            DocumentName = SelectionFilesData.Name;
            // Document name must have default value after come back in selection page
            if (DocumentName != null && string.IsNullOrWhiteSpace(DocumentName.Value))
            {
                DocumentName.Value = ConversionData.ContextData.DefaultDocumentName;
            }

            // Assigning through the property setter attaches the validation handler and raises
            // Files and FilesErrorMessage.
            Files = SelectionFilesData.Files;
        }

        public bool HasDocumentNameEditable => ConversionData?.ContextData != null && ConversionData.ContextData.HasDocumentNameEditable;

        public ValidableField<string> DocumentName
        {
            get => _documentName;
            set
            {
                // Detaching from the previous field keeps its later ErrorMessage changes from
                // still reaching the handler, and being tracked, after a new field replaces it.
                if (DocumentName != null)
                {
                    DocumentName.PropertyChanged -= HandleDocumentNameValidation;
                }

                _documentName = value;

                if (DocumentName != null)
                {
                    DocumentName.PropertyChanged += HandleDocumentNameValidation;
                }

                RaisePropertyChanged(() => DocumentName);
                RaisePropertyChanged(() => DocumentNameErrorMessage);
            }
        }

        public ValidableField<IList<IUploadableFile>> Files
        {
            get => _files;
            set
            {
                if (Files != null)
                {
                    Files.PropertyChanged -= HandleFilesValidation;
                }

                _files = value;

                if (Files != null)
                {
                    Files.PropertyChanged += HandleFilesValidation;
                }

                RaisePropertyChanged(() => Files);
                RaisePropertyChanged(() => FilesErrorMessage);
            }
        }

        public void HandleDocumentNameValidation(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only changes to the field's ErrorMessage property count. Any raised ErrorMessage
            // change sends a tracker event and refreshes the bound text, whatever the new value
            // is.
            if (e.PropertyName == "ErrorMessage")
            {
                _tracker.DocumentNameErrorPresented(this);
                RaisePropertyChanged(() => DocumentNameErrorMessage);
            }
        }

        public void HandleFilesValidation(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ErrorMessage")
            {
                _tracker.FileErrorPresented(this);
                RaisePropertyChanged(() => FilesErrorMessage);
            }
        }

        public string DocumentNameErrorMessage => DocumentName == null ? string.Empty : DocumentName.ErrorMessage;

        public string FilesErrorMessage => Files == null ? string.Empty : Files.ErrorMessage;

        public string SubtitleText => ConversionData.ContextData.SelectionListSubtitle;

        /// <summary>
        /// The count is 0 when Files or its Value is null. For example, three files put "3" into
        /// the label.
        /// </summary>
        public string FilesCount => ParameterizedStringFormater.Format(AppResources.UploadSelectionListFilesCountLabel, 
                                                                       (Files == null || Files.Value == null ? 0 : Files.Value.Count).ToString());

        public void ComputeMediaFilesSize()
        {
            if (Files == null || Files.Value == null)
                return;
            float size = 0;
            foreach(var f in Files.Value)
            {
                size = size + f.Size;
            }
            // For example, files of 1,048,576 and 2,621,440 sum to 3,670,016, which divides to
            // 3.5. The sum is accumulated in a float.
            _filesSize = size / 1024f / 1024f;

            RaisePropertyChanged(() => FilesSize);
        }

        public string FilesSize
        {
            get
            {
                // Truncates rather than rounds to two decimals: 1.23789 becomes 123.789, then 123,
                // then 1.23. It shows 0 when there is no list, even if a size was computed
                // earlier.
                double fileSize = (Files == null ||  Files.Value == null) ? 0 : (Math.Truncate(100 * _filesSize) / 100);
                return string.Format(AppResources.UploadSelectionListFilesSizetLabel, fileSize);
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards, like the other cached commands below.
        /// </summary>
        public ExclusiveCommand SubmitCommand => _submitCommand ?? (_submitCommand = new ExclusiveCommand(async () =>
        {
            // Validation runs on every press. Only a valid selection writes DocumentId back,
            // tracks the click and advances the flow.
            SelectionFilesData.Validate();

            if (SelectionFilesData.IsValid)
            {
                ConversionData.DocumentId = DocumentId;

                _tracker.NextButtonClicked(this);

                await UploadFlowStateManager.GoToNext();
            }
        }));
        
        public ExclusiveCommand AddFileCommand => _addFileCommand ?? (_addFileCommand = new ExclusiveCommand(async () =>
        {
            // With exactly one file, the user must confirm adding another page before the source
            // view opens; with none or several files it opens directly. The popup's OK callback
            // tracks and opens the view, while its cancel callback only tracks.
            if (Files != null && Files.Value != null && Files.Value.Count == 1)
            {
                _dialogManager.ShowMessage(AppResources.UploadSelectionListAddPagePopupMessage,
                                           AppResources.UploadSelectionListAddPagePopupTitle,
                                           AppResources.UploadSelectionListAddPagePopupOkButton,
                                           AppResources.UploadSelectionListAddPagePopupCancelButton,
                                           async () =>
                                           {
                                               _tracker.AddPagePopupOkButtonClicked(this);
                                               await OpenActionView();
                                           },
                                           () =>
                                           {
                                               _tracker.AddPagePopupCancelButton(this);
                                           });
            }
            else
            {
                await OpenActionView();
            }
        }));

        private async Task OpenActionView()
        {
            // The action's callback appends a non-null new file to the current list in place and
            // refreshes through UpdateFilesList. Only then does it await the optional follow-up
            // callback. A null new file changes nothing.
            await _uploadSourceDialog.ShowActionView(new UploadAddFileAction(async (oldFile, newFile, callback) =>
            {
                if (newFile != null)
                {
                    Files.Value.Add(newFile);
                    UpdateFilesList();

                    if (callback != null)
                    {
                        await callback();
                    }
                }
            }));
        }

        public ExclusiveCommand HideFileRestrictionInfoCommand=> _hideFileRestrictionInfoCommand ?? (_hideFileRestrictionInfoCommand = new ExclusiveCommand(() =>
        {
            _fileRestrictionInfoIsVisible = false;
            RaisePropertyChanged(() => FileRestrictionInfoIsVisible);
        }));

        public bool FileRestrictionInfoIsVisible => _fileRestrictionInfoIsVisible;

        public ExclusiveCommand<IUploadableFile> ShowCommand => _showImageCommand ?? (_showImageCommand = new ExclusiveCommand<IUploadableFile>(async file =>
        {
            // Files.Value.Count is read for the log line, so this command expects the list to be
            // set.
            Logger.Debug("ShowCommand : file={0} (count={1})", file, Files.Value.Count);
            
            // The preview page receives the whole file list along with the selected file.
            await NavigationService.NavigateTo("UploadFilePreviewPage", true, false, Files.Value, file);
        }));
        
        public ExclusiveCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(async () =>
        {
            // Confirmation is asked only when at least one file is selected. A null Files or Value
            // counts as empty, because the lifted comparison with null yields false.
            if (Files?.Value?.Count > 0)
            {
                bool confirmCancel = await _dialogManager.ShowMessageAsync(AppResources.UploadAbordSelectionFilePopupMessage,
                                               AppResources.UploadAbordSelectionFilePopupTitle,
                                               AppResources.UploadAbordSelectionFilePopupOkButton,
                                               AppResources.UploadAbordSelectionFilePopupCancelButton);
                if (confirmCancel)
                {
                    await Cancel();
                }
            }
            else
            {
                await Cancel();
            }
        }));

        public async Task Cancel()
        {
            if (UploadFlowStateManager.Context?.ConversionData != null)
            {
                // Replacing the selection data with a new empty instance discards the chosen name
                // and files before the flow ends.
                UploadFlowStateManager.Context.ConversionData.SelectionFilesData = new UploadSelectionFilesData();
            }

            _tracker.CancelButtonClicked(this);
            
            await UploadFlowStateManager.End();
        }

        private void UpdateFilesList()
        {
            RaisePropertyChanged(() => Files);
            RaisePropertyChanged(() => FilesCount);
            RaisePropertyChanged(() => AddFileButtonText);

            // An empty or missing list is not validated here. The size is recomputed last, which
            // raises FilesSize.
            if (SelectionFilesData.Files?.Value?.Count > 0)
                SelectionFilesData.Files.Validate();

            ComputeMediaFilesSize();
        }

        public string AddFileButtonText
        {
            get
            {
                if (_uploadMediaService.IsFilePickerAvailable)
                {
                    // The add-file label appears only when a file picker is available and no file
                    // is selected yet. Otherwise, with one or more files or without a picker, the
                    // add-page label is used.
                    if (Files?.Value == null || Files.Value.Count < 1)
                    {
                        return AppResources.UploadSelectionListAddFileLabel;
                    }
                }

                return AppResources.UploadSelectionListAddPageLabel;
            }
        }

        // ACTION VIEW :

        public System.Windows.Input.ICommand ActionViewCloseCommand => new ExclusiveCommand(_uploadSourceDialog.Dismiss);

        /// <summary>
        /// Reads the upload source dialog's showing state from the service on each access.
        /// </summary>
        public bool HasActionViews => _uploadSourceDialog.IsShowing;
    }
}
