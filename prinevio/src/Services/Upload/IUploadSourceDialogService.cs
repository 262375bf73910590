/*
 * Controls the upload source dialog. ShowActionView takes the add-file action plus an optional
 * previous file and async callback, both null by default.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Pages.Upload.SelectionList;
using SeldeTo.GED;

namespace prinevio.Sources.Services.Upload
{
    public interface IUploadSourceDialogService
    {
        void Init(bool forceReresh = false);
        Task Dismiss();
        Task ShowActionView(UploadAddFileAction addFileAction, IUploadableFile oldFile = null, Func<Task> callback = null);
        bool IsShowing { get; }
    }
}
