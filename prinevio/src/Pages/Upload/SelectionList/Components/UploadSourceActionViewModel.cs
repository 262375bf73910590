/*
 * View model for a dialog that offers camera, gallery and file-picker sources for adding a file to
 * an upload list. Each source command asks the fluent permissions service to run a handler with
 * the listed permissions. The handler records a tracker event, gets a file from the upload media
 * service, and passes it to AddFileToList, which forwards it with OldFile and Callback to the
 * AddFileAction delegate. Initialize has to be called before a source command is used, or no file
 * is ever added. The three availability flags are computed once, at construction, from the
 * platform name and OS version.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using SeldeTo.GED;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Media;
using prinevio.Sources.Services.Upload;
using prinevio.Sources.Services.Upload.Media;
using NormeZo.CrossDevice.Info;
using NormeZo.Dialogs.Toast;
using NormeZo.LoggerFacade;
using NormeZo.Permissions;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Upload.SelectionList.Components
{
    public class UploadSourceActionViewModel: PeViewModelBase
    {
        const string COMMAND_DOMAIN = "domainUploadSourceActionViewModel";

        /// <summary>
        /// Each command is created on the first read of its property and cached here, so later
        /// reads return the same instance.
        /// </summary>
        ExclusiveCommand _cameraCommand;
        ExclusiveCommand _photosCommand;
        ExclusiveCommand _filesCommand;
        ExclusiveCommand _cancelCommand;
        
        readonly IUploadMediaService _uploadMediaService;
        readonly IToastService _toastService;
        readonly UploadSourceActionPageTracker _tracker;
        readonly IDeviceInformationsService _deviceInfoService;
        readonly IFluentPermissionsService _devicePermissionsService;
        readonly IPeMediaService _peMediaService;
        readonly IUploadSourceDialogService _uploadSourceDialog;
        
        /// <summary>
        /// Set by Initialize; while this or its Action is null, a picked or captured file is
        /// silently dropped.
        /// </summary>
        public UploadAddFileAction AddFileAction { get; set; } = default;
        public IUploadableFile OldFile { get; set; } = default;
        public Func<Task> Callback { get; set; } = default;
        
        readonly ILogger Logger = Log.ForContext<UploadSourceActionViewModel>();
        
        public UploadSourceActionViewModel(ISessionManager session,
            ILoginNavigationService navigationService,
            IUploadMediaService uploadMediaService,
            IToastService toastService,
            IFluentPermissionsService devicePermissionsService,
            IPeMediaService peMediaService,
            UploadSourceActionPageTracker tracker,
            IDeviceInformationsService deviceInfoService,
            IUploadSourceDialogService uploadSourceDialog)
            : base(session, navigationService)
        {
            _uploadMediaService = uploadMediaService;
            _toastService = toastService;
            _devicePermissionsService = devicePermissionsService;
            _peMediaService = peMediaService;
            _tracker = tracker;
            _deviceInfoService = deviceInfoService;
            _uploadSourceDialog = uploadSourceDialog;
            // InitFeatures reads _deviceInfoService and _uploadMediaService, so it must stay after
            // those assignments.
            InitFeatures();
        }
        
        public string Title => AppResources.UploadSourceActionTitle;
        
        
        public ExclusiveCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(async () => 
        {
            await Close();
        }, COMMAND_DOMAIN));

        Task Close() => _uploadSourceDialog.Dismiss();

        public void Initialize(UploadAddFileAction addFileAction, IUploadableFile oldFile, Func<Task> callback)
        {
            AddFileAction = addFileAction;
            OldFile = oldFile;
            Callback = callback;
        }
        
        public ExclusiveCommand CameraCommand => _cameraCommand ?? (_cameraCommand = new ExclusiveCommand(async () =>
        {
            await _devicePermissionsService
                .Do(TakePhoto)
                .With(Permission.Camera, Permission.Storage)
                .Execute();
        }, COMMAND_DOMAIN));
        
        async Task TakePhoto()
        {
            // The dialog is dismissed before the camera opens, whereas PickPhoto and PickFile
            // dismiss it only after the pick finishes.
            await Close();

            IUploadableFile newFile = default;
            try
            {
                _tracker.PhotoTaken(this);
                newFile = await _uploadMediaService.TakePhotoAsync();
                await AddFileToList(newFile);
            }
            catch (Exception e)
            {
                // Any exception, from the tracker, the capture or the add action, is logged at
                // Info as an access failure and swallowed; the user sees no message.
                Logger.Info("UploadSourceActionViewModel->TakePhoto : Camera access unauthorized : {0}", e);
            }
        }

        public ExclusiveCommand PhotosCommand => _photosCommand ?? (_photosCommand = new ExclusiveCommand( async () =>
        {
            // The required permission comes from _peMediaService instead of being fixed here,
            // unlike the camera and files commands.
            await _devicePermissionsService
                .Do(PickPhoto)
                .With(_peMediaService.PermissionNeededToPickPhoto())
                .Execute();
        }, COMMAND_DOMAIN));
        
        async Task PickPhoto()
        {
            IUploadableFile newFile = default;
            try
            {
                _tracker.PhotoPicked(this);
                newFile = await _uploadMediaService.PickPhotoAsync();
                await AddFileToList(newFile);
            }
            catch (Exception e)
            {
                Logger.Info("UploadSourceActionViewModel->PickPhoto : Gallery access unauthorized : {0}", e);
            }

            // Runs whether the pick succeeded or threw, because the catch above swallows the
            // exception.
            await Close();
        }

        /// <summary>
        /// Lets PickFile tell a user cancel, which stays silent, apart from a failure, which shows
        /// a toast.
        /// </summary>
        enum PickFileResult
        {
            Success,
            CanceledByUser,
            UnsupportedFormat
        }

        public ExclusiveCommand FilesCommand => _filesCommand ?? (_filesCommand = new ExclusiveCommand(async () =>
        {
            await _devicePermissionsService
                .Do(PickFile)
                .With(Permission.Storage)
                .Execute();
        }, COMMAND_DOMAIN));
        
        async Task PickFile()
        {
            PickFileResult pickFileResult = await PickFileWithResult();

            // Only UnsupportedFormat shows a toast; CanceledByUser and Success close the dialog
            // without a message.
            if (pickFileResult == PickFileResult.UnsupportedFormat)
            {
                _toastService.Show(AppResources.UploadSourceActionUnsupportedFormatMessage, 3);
            }
            
            await Close();
        }
        
        async Task<PickFileResult> PickFileWithResult()
        {
            try
            {
                _tracker.FilePicked(this);
                IUploadableFile newFile = await _uploadMediaService.PickFileAsync();
                await AddFileToList(newFile);
                return PickFileResult.Success;
            }
            catch (OperationCanceledException)
            {
                // Cancellation is identified solely by OperationCanceledException coming out of
                // the picker or the add action.
                Logger.Debug("UploadSourceActionViewModel->FilesCommand : user canceled file import");
                return PickFileResult.CanceledByUser;
            }
            catch (Exception e)
            {
                // Every other exception, including one thrown by the tracker or by AddFileAction,
                // is reported as UnsupportedFormat, so the toast text may not match the real
                // cause.
                Logger.Debug("UploadSourceActionViewModel->FilesCommand : error in file import : {0}", e.Message, e);
                return PickFileResult.UnsupportedFormat;
            }
        }

        public bool IsCameraActionAvailable { get; private set; }
        public bool IsGalleryActionAvailable { get; private set; }
        public bool IsFilesActionAvailable { get; private set; }
        
        async Task AddFileToList(IUploadableFile newFile)
        {
            // A null file, for example from a picker that returns nothing, is ignored without an
            // error.
            if ( !(newFile is null)
                 && !(AddFileAction is null)
                 && !(AddFileAction.Action is null))
            {
                // Awaited, so in PickPhoto and PickFile the dialog closes only after the add
                // action and its callback handling complete.
                await AddFileAction.Action(OldFile, newFile, Callback);
            }
        }

        void InitFeatures()
        {
            var platformName = _deviceInfoService.GetPlatformName();
            // The fallback branch below overrides this value with true.
            IsFilesActionAvailable = _uploadMediaService.IsFilePickerAvailable;
            
            // string.Equals is ordinal and case-sensitive, so a name such as "ios" falls through
            // to the final else branch.
            if (platformName.Equals("iOS"))
            {
                IsCameraActionAvailable = true;
                IsGalleryActionAvailable = false;
                
                try
                {
                    // Version needs at least major.minor: "8.1" gives Major 8 and enables the
                    // gallery, "7.1.2" disables it, and a bare "9" throws, so the catch leaves the
                    // gallery disabled.
                    var version = new Version(_deviceInfoService.GetVersion());
                    IsGalleryActionAvailable = version.Major >= 8;
                }
                catch
                {
                    // ignore
                }
            }
            else if (platformName.Equals("Android"))
            {
                IsCameraActionAvailable = true;
                IsGalleryActionAvailable = true;
            }
            else 
            {
                // On any other platform all three sources are enabled, ignoring the file-picker
                // availability read above.
                IsCameraActionAvailable = true;
                IsFilesActionAvailable = true;
                IsGalleryActionAvailable = true;
            }
        }
    }
}
