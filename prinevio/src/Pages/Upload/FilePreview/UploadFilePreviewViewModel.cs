/*
 * Backs the upload file preview screen. It holds the list of files to upload and the one currently
 * shown, and lets the user delete or replace that file. Showing the page records a launch through
 * the tracker and initialises the upload source dialog service. Delete opens a confirmation dialog
 * whose buttons remove the file and select a neighbour, open the source dialog to replace it, or
 * cancel. After a delete or a replace, NotifyFilesChanged raises both property changes and
 * broadcasts the list through the messenger.
 */
using GalaSoft.MvvmLight.Messaging;
using SeldeTo.GED;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Messaging;
using NormeZo.Dialogs;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using prinevio.Sources.Pages.Upload.SelectionList;
using prinevio.Sources.Services.Upload;

namespace prinevio.Sources.Pages.Upload.FilePreview
{
    public class UploadFilePreviewViewModel : PeViewModelBase
    {
        private readonly UploadFilePreviewPageTracker _tracker;
        private readonly IDialogManager _dialogManager;
        private readonly IMessenger _messenger;
        private readonly IUploadSourceDialogService _uploadSourceDialog;

        /// <summary>
        /// Created on the first read of DeleteFileCommand and reused afterwards.
        /// </summary>
        private ExclusiveCommand _deleteFileCommand;
        private IObservableList<IUploadableFile> _files;
        private IUploadableFile _file;

        public UploadFilePreviewViewModel(
            ISessionManager session, 
            ILoginNavigationService navigationService, 
            UploadFilePreviewPageTracker tracker, 
            IDialogManager dialogManager, 
            IMessenger messenger,
            IUploadSourceDialogService uploadSourceDialog) 
            : base(session, navigationService)
        {
            _tracker = tracker;
            _dialogManager = dialogManager;
            _messenger = messenger;
            _uploadSourceDialog = uploadSourceDialog;
        }

        /// <summary>
        /// Each time the page appears, base runs first, then the launch is recorded, then the
        /// source dialog service is initialised with false.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            SendEvent();
            _uploadSourceDialog.Init(false);
        }
        
        protected void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// Both operands are interface-typed, so the comparison is by reference. Assigning the same
        /// list raises nothing, and in-place changes to the list go unnoticed here, which is why
        /// deletion and replacement call NotifyFilesChanged.
        /// </summary>
        public IObservableList<IUploadableFile> Files
        {
            get => _files;

            set
            {
                if (Files != value)
                {
                    _files = value;
                    RaisePropertyChanged(() => Files);
                }
            }
        }

        /// <summary>
        /// Uses the same reference check as Files. The delete path writes _file directly, bypassing
        /// this setter, and relies on NotifyFilesChanged to announce the new value.
        /// </summary>
        public IUploadableFile File
        {
            get => _file;

            set
            {
                if (File != value)
                {
                    _file = value;
                    RaisePropertyChanged(() => File);
                }
            }
        }

        /// <summary>
        /// Does nothing when no file is shown. Otherwise it awaits a three-button dialog whose
        /// message names the current file.
        /// </summary>
        public ExclusiveCommand DeleteFileCommand => _deleteFileCommand ?? (_deleteFileCommand = new ExclusiveCommand(async () =>
                                                         {
                                                             if (File != null)
                                                             {

                                                                 var dialogConfig = new DialogConfig(
                                                                             AppResources.UploadDeleteFileConfirmationPopupTitle,
                                                                             string.Format(
                                                                                 AppResources.UploadDeleteFileConfirmationPopupMessage,
                                                                                 File.Name))
                                                                         .WithOkButton(AppResources.UploadDeleteFileConfirmationPopupOkButton,
                                                                                 async () =>
                                                                                 {
                                                                                     _tracker.FileDeleted(this);

                                                                                     // The index and the first/last flags are captured
                                                                                     // before Remove, because they can't be recovered
                                                                                     // once the file is gone.
                                                                                     var indexOfCurrent = Files.IndexOf(File);
                                                                                     var lastFile = File == Files.Last();
                                                                                     var firstFile = File == Files.First();
                                                                                     var removingLastFile = Files.Count == 1;

                                                                                     Files.Remove(File);

                                                                                     // The order of checks matters. A single file is both
                                                                                     // first and last, so the case that empties the list
                                                                                     // is tested first and navigates back instead of
                                                                                     // selecting a neighbour.
                                                                                     if (removingLastFile)
                                                                                     {
                                                                                         await GoBack();
                                                                                     }
                                                                                     else if (lastFile)
                                                                                     {
                                                                                         // Deleting the tail: [A, B, C] showing C becomes [A,
                                                                                         // B] showing B.
                                                                                         _file = Files.Last();
                                                                                     }
                                                                                     else if (firstFile)
                                                                                     {
                                                                                         _file = Files.First();
                                                                                     }
                                                                                     else
                                                                                     {
                                                                                         // After removal, the element that followed the
                                                                                         // deleted one moves into its index. For example,
                                                                                         // with [A, B, C] and B shown at index 1, removing B
                                                                                         // gives [A, C], and Files[1] is C.
                                                                                         _file = Files[indexOfCurrent];
                                                                                     }
                                                                                     
                                                                                     // Runs on every branch, including after GoBack.
                                                                                     NotifyFilesChanged();
                                                                                 })
                                                                         .WithOtherButton(AppResources.UploadDeleteFileConfirmationPopupReplaceButton,
                                                                                 async () => { await _uploadSourceDialog.ShowActionView(ReplaceFileAction, File); })
                                                                         .WithCancelButton(AppResources.UploadDeleteFileConfirmationPopupCancelButton, null);

                                                                 await _dialogManager.ShowMessageAsync(dialogConfig);
                                                             }
                                                         }
                                                      ));

        /// <summary>
        /// Needed because Files is changed in place and _file may have been set without its setter.
        /// The message is built from the current Files.
        /// </summary>
        private void NotifyFilesChanged()
        {
            RaisePropertyChanged(() => Files);
            RaisePropertyChanged(() => File);
            _messenger.Send(new UploadFilesListChangedMessage(Files));
        }

        /// <summary>
        /// A new UploadAddFileAction is built on each read. The delegate acts only when both files
        /// are non-null; otherwise nothing changes and the callback is not invoked.
        /// </summary>
        private UploadAddFileAction ReplaceFileAction => new UploadAddFileAction(
                                                          async (oldFile, newFile, callback) =>
                                                          {
                                                              if (oldFile != null && newFile != null)
                                                              {
                                                                  _tracker.FileReplaced(this);

                                                                  // Removing and reinserting at the saved index keeps
                                                                  // the file's position: replacing B with D in [A, B,
                                                                  // C] yields [A, D, C].
                                                                  var indexOfOld = Files.IndexOf(oldFile);
                                                                  Files.Remove(oldFile);
                                                                  Files.Insert(indexOfOld, newFile);
                                                                  File = newFile;
                                                                  NotifyFilesChanged();

                                                                  // When given, the callback is awaited only after the
                                                                  // list and selection have been updated and
                                                                  // announced.
                                                                  if (callback != null)
                                                                  {
                                                                      await callback.Invoke();
                                                                  }
                                                              }
                                                          }
                                                      );


        /// <summary>
        /// A new command is created on each read, and it calls Dismiss on the source dialog
        /// service.
        /// </summary>
        public ICommand ActionViewCloseCommand => new ExclusiveCommand(_uploadSourceDialog.Dismiss);

        /// <summary>
        /// Read live from the dialog service; this class raises no change notification for it.
        /// </summary>
        public bool HasActionViews => _uploadSourceDialog.IsShowing;
    }
}
