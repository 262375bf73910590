/*
 * Lets an upload view model ask its page to open the add-file action view. The request passes the
 * action, an optional previous file and an optional async callback, and the last two default to
 * null.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Domains.Storage;
using prinevio.Sources.Pages.Upload.SelectionList;

namespace prinevio.Sources.Pages.Upload
{
    public delegate void ShouldOpenActionViewEventHandler(
        UploadAddFileAction addFileAction, 
        IFileEx oldFile = null, 
        Func<System.Threading.Tasks.Task> callback = null);

    public interface IUploadViewModelWithActionView : IPePageViewModel
    {
        event ShouldOpenActionViewEventHandler OnShouldOpenActionView;
    }
}
